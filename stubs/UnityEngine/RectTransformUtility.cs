// Stand-in for Unity (UnityEngine): RectTransformUtility, screen <-> rectangle conversions. Without a camera (an
// overlay canvas) a world point is the screen pixel; with one, the camera's mapping (Camera.ScreenToWorldPoint).
namespace UnityEngine
{
	public static class RectTransformUtility
	{
		public static Vector2 WorldToScreenPoint( Camera cam, Vector3 worldPoint )
		{
			return cam == null ? new Vector2( worldPoint.x, worldPoint.y ) : (Vector2)cam.WorldToScreenPoint( worldPoint );
		}
		public static Ray ScreenPointToRay( Camera cam, Vector2 screenPos )
		{
			return cam != null ? cam.ScreenPointToRay( screenPos ) : new Ray( new Vector3( screenPos.x, screenPos.y, -100f ), Vector3.forward );
		}
		public static bool ScreenPointToWorldPointInRectangle( RectTransform rect, Vector2 screenPoint, Camera cam, out Vector3 worldPoint )
		{
			worldPoint = cam == null ? new Vector3( screenPoint.x, screenPoint.y, rect.position.z ) : cam.ScreenToWorldPoint( new Vector3( screenPoint.x, screenPoint.y, cam.transform.InverseTransformPoint( rect.position ).z ) );
			// Always true in this stub, unlike Unity, which intersects the screen ray with the
			// rectangle's plane and returns false when it misses.
			return true;
		}
		public static bool ScreenPointToLocalPointInRectangle( RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint )
		{
			ScreenPointToWorldPointInRectangle( rect, screenPoint, cam, out var world );
			localPoint = rect.InverseTransformPoint( world );
			return true;
		}
		public static bool RectangleContainsScreenPoint( RectTransform rect, Vector2 screenPoint ) { return RectangleContainsScreenPoint( rect, screenPoint, null ); }
		public static bool RectangleContainsScreenPoint( RectTransform rect, Vector2 screenPoint, Camera cam )
		{
			ScreenPointToLocalPointInRectangle( rect, screenPoint, cam, out var local );
			return rect.rect.Contains( local );
		}
	}
}
