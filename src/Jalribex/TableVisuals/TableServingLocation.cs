/*
 * Has no members of its own and exists only as a component type that can be attached.
 */
using UnityEngine;

namespace Pelsara.Jalribex.TableVisuals
{
	public class TableServingLocation : MonoBehaviour
	{
		
	}
}
