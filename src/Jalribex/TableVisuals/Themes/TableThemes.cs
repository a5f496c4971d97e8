/*
 * Asset-backed enumeration of table themes, created from the Database/TableThemes menu, with no
 * members of its own.
 */
using UnityEngine;
using System;

using Pelsara.Framework.Enums;

namespace Pelsara.Jalribex.TableVisuals.Themes
{
	[CreateAssetMenu( fileName = "TableThemes", menuName = "Database/TableThemes" )]
	public class TableThemes : Pelsara.Framework.Enums.Enum<TableTheme>
	{
	}
}
