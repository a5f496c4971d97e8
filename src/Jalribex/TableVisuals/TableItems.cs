/*
 * Asset-backed enumeration of table items, created from the Database/TableItems menu; it has no
 * members of its own beyond the base Enum.
 */
using System;
using UnityEngine;

using Pelsara.Framework.Enums;

namespace Pelsara.Jalribex.TableVisuals
{
	[CreateAssetMenu( fileName = "TableItems", menuName = "Database/TableItems" )]
	public class TableItems : Pelsara.Framework.Enums.Enum<TableItem>
	{
	}
}
