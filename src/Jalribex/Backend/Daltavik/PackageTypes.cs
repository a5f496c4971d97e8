/*
 * Adds a Unity asset menu entry for creating an Enum<PackageType> asset.
 */
using Pelsara.Framework.Enums;
using UnityEngine;

namespace Pelsara.Jalribex.Backend.Daltavik
{
	[CreateAssetMenu(fileName = "PackageTypes", menuName = "Database/Package Types")]
	public class PackageTypes : Enum<PackageType>
	{
	}
}
