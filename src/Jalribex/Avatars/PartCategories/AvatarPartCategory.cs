using Pelsara.Framework.Enums;
using Pelsara.Jalribex.Avatars.Parts;
using UnityEngine;

namespace Pelsara.Jalribex.Avatars.PartCategories
{
	/// <summary>
	/// One kind of avatar part (body, hair, clothing...): the parts that can be picked for it and the
	/// colour settings they can be tinted with. An avatar holds one part per category, in the order
	/// of Values.
	/// </summary>
	public class AvatarPartCategory : EnumItem
	{
		private static AvatarPartCategories values;
		private static AvatarPartCategory body;
		private static AvatarPartCategory clothing;

		[SerializeField] private AvatarParts parts;
		[SerializeField] private AvatarPartColors colors = new AvatarPartColors();

		public AvatarParts Parts { get { return parts; } }
		public AvatarPartColors Colors { get { return colors; } }

		public static AvatarPartCategories Values
		{
			get
			{
				if( values == null )
				{
					values = (AvatarPartCategories)EnumRegistry.GetEnum( "61c96ae9cf0e4679aaa36d08ffa08ebb" );
				}
				return values;
			}
		}

		public static AvatarPartCategory Body
		{
			get
			{
				if( body == null && Values != null )
				{
					body = Values.GetEnumItem( "a82e82ae5951423aad098eac1140fa93" );
				}
				return body;
			}
		}

		public static AvatarPartCategory Clothing
		{
			get
			{
				if( clothing == null && Values != null )
				{
					clothing = Values.GetEnumItem( "4853d646beca46b99c873e6d875966ec" );
				}
				return clothing;
			}
		}
	}
}
