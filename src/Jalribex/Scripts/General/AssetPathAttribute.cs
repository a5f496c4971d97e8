using System;

namespace Pelsara.Jalribex.Scripts.General
{
	/// <summary>
	/// Marks a string field that holds the project path of an asset of the given type, kept as
	/// text so the asset itself is not pulled into the build by the reference.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field)]
	public class AssetPathAttribute : Attribute
	{
		public AssetPathAttribute(Type assetType)
		{
			AssetType = assetType;
		}

		public Type AssetType { get; private set; }
	}
}
