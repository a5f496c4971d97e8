/*
 * Database asset listing the available Table entries.
 */
using Pelsara.Framework.Enums;

using UnityEngine;

namespace Pelsara.Jalribex.TableVisuals
{
	[CreateAssetMenu(fileName = "Tables", menuName = "Database/Tables")]
	public class Tables : Enum<Table>
	{
	}
}
