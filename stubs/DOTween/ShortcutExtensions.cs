// Replacement for DOTween (DG.Tweening): the DO* shortcuts on transforms, UI graphics, canvas groups, materials and sliders, and DOKill/DOComplete by target.
using System;
using DG.Tweening.Core;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
	public static class ShortcutExtensions
	{
		private static Tweener Float( object target, DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration )
		{
			return new ValueTweener<float>( getter, setter, endValue, duration, Mathf.LerpUnclamped, ( a, b ) => a + b ).SetTarget( target );
		}

		private static Tweener Vector2s( object target, DOGetter<Vector2> getter, DOSetter<Vector2> setter, Vector2 endValue, float duration )
		{
			return new ValueTweener<Vector2>( getter, setter, endValue, duration, ( a, b, t ) => a + ( b - a ) * t, ( a, b ) => a + b ).SetTarget( target );
		}

		private static Tweener Vector3s( object target, DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration )
		{
			return new ValueTweener<Vector3>( getter, setter, endValue, duration, Vector3.LerpUnclamped, ( a, b ) => a + b ).SetTarget( target );
		}

		private static Tweener Colors( object target, DOGetter<Color> getter, DOSetter<Color> setter, Color endValue, float duration )
		{
			return new ValueTweener<Color>( getter, setter, endValue, duration, Color.LerpUnclamped, ( a, b ) => a + b ).SetTarget( target );
		}

		private static Tweener Quaternions( object target, DOGetter<Quaternion> getter, DOSetter<Quaternion> setter, Quaternion endValue, float duration )
		{
			return new ValueTweener<Quaternion>( getter, setter, endValue, duration, Quaternion.SlerpUnclamped, ( a, b ) => a * b ).SetTarget( target );
		}

		/// <summary>An euler rotation: Fast turns each axis the short way (within 180 degrees); FastBeyond360 turns by the exact difference.</summary>
		private static Tweener Euler( Transform target, DOGetter<Quaternion> getter, DOSetter<Quaternion> setter, Vector3 endValue, float duration, RotateMode mode )
		{
			return new ValueTweener<Vector3>( () => getter().eulerAngles, v => setter( Quaternion.Euler( v ) ), endValue, duration, Vector3.LerpUnclamped, ( a, b ) => a + b,
				( start, end ) => mode == RotateMode.Fast ? new Vector3( start.x + Mathf.DeltaAngle( start.x, end.x ), start.y + Mathf.DeltaAngle( start.y, end.y ), start.z + Mathf.DeltaAngle( start.z, end.z ) ) : end ).SetTarget( target );
		}

		// ---- Transform ----

		public static Tweener DOMove( this Transform target, Vector3 endValue, float duration, bool snapping = false )
		{
			// Every snapping argument in these shortcuts is ignored in this stub, so values are
			// never rounded, unlike DOTween, which snaps them to whole numbers when snapping is
			// true.
			return Vector3s( target, () => target.position, v => target.position = v, endValue, duration );
		}

		public static Tweener DOMoveY( this Transform target, float endValue, float duration, bool snapping = false )
		{
			return Float( target, () => target.position.y, y => { Vector3 p = target.position; p.y = y; target.position = p; }, endValue, duration );
		}

		public static Tweener DOLocalMove( this Transform target, Vector3 endValue, float duration, bool snapping = false )
		{
			return Vector3s( target, () => target.localPosition, v => target.localPosition = v, endValue, duration );
		}

		public static Tweener DOLocalMoveX( this Transform target, float endValue, float duration, bool snapping = false ) { return LocalAxis( target, 0, endValue, duration ); }
		public static Tweener DOLocalMoveY( this Transform target, float endValue, float duration, bool snapping = false ) { return LocalAxis( target, 1, endValue, duration ); }
		public static Tweener DOLocalMoveZ( this Transform target, float endValue, float duration, bool snapping = false ) { return LocalAxis( target, 2, endValue, duration ); }

		private static Tweener LocalAxis( Transform target, int axis, float endValue, float duration )
		{
			return Float( target, () => target.localPosition[axis], x => { Vector3 p = target.localPosition; p[axis] = x; target.localPosition = p; }, endValue, duration );
		}

		/// <summary>Moves by the given offset, adding each step's change to the position, so other moves running at once add up.</summary>
		public static Tweener DOBlendableMoveBy( this Transform target, Vector3 byValue, float duration, bool snapping = false )
		{
			Vector3 applied = Vector3.zero;
			return Vector3s( target, () => applied, v => { target.position += v - applied; applied = v; }, byValue, duration );
		}

		public static Tweener DOScale( this Transform target, Vector3 endValue, float duration )
		{
			return Vector3s( target, () => target.localScale, v => target.localScale = v, endValue, duration );
		}

		public static Tweener DOScale( this Transform target, float endValue, float duration ) { return target.DOScale( new Vector3( endValue, endValue, endValue ), duration ); }
		public static Tweener DOScaleX( this Transform target, float endValue, float duration ) { return ScaleAxis( target, 0, endValue, duration ); }
		public static Tweener DOScaleY( this Transform target, float endValue, float duration ) { return ScaleAxis( target, 1, endValue, duration ); }

		private static Tweener ScaleAxis( Transform target, int axis, float endValue, float duration )
		{
			return Float( target, () => target.localScale[axis], x => { Vector3 s = target.localScale; s[axis] = x; target.localScale = s; }, endValue, duration );
		}

		public static Tweener DORotate( this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast )
		{
			return Euler( target, () => target.rotation, q => target.rotation = q, endValue, duration, mode );
		}

		public static Tweener DOLocalRotate( this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast )
		{
			return Euler( target, () => target.localRotation, q => target.localRotation = q, endValue, duration, mode );
		}

		public static Tweener DORotateQuaternion( this Transform target, Quaternion endValue, float duration )
		{
			return Quaternions( target, () => target.rotation, q => target.rotation = q, endValue, duration );
		}

		public static Tweener DOLocalRotateQuaternion( this Transform target, Quaternion endValue, float duration )
		{
			return Quaternions( target, () => target.localRotation, q => target.localRotation = q, endValue, duration );
		}

		/// <summary>
		/// Punches the scale towards start + punch and back: vibrato oscillations over the duration, dying out to the
		/// start scale; elasticity (0..1) scales the swings past the start.
		/// </summary>
		public static Tweener DOPunchScale( this Transform target, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1f )
		{
			int swings = Math.Max( 1, vibrato );
			float elastic = Mathf.Clamp01( elasticity );
			return new ValueTweener<Vector3>( () => target.localScale, v => target.localScale = v, punch, duration, ( start, p, t ) =>
			{
				float wave = Mathf.Sin( t * swings * 2f * Mathf.PI );
				return start + p * ( ( 1f - t ) * ( wave < 0f ? wave * elastic : wave ) );
			}, null ) { easeType = Ease.Linear }.SetTarget( target );
		}

		/// <summary>Moves through the waypoints from the current position: straight lines (Linear) or a Catmull-Rom curve through them.</summary>
		public static Tweener DOPath( this Transform target, Vector3[] path, float duration, PathType pathType = PathType.Linear, PathMode pathMode = PathMode.Full3D, int resolution = 10, Color? gizmoColor = null )
		{
			Vector3[] waypoints = (Vector3[])path.Clone();
			return new ValueTweener<Vector3>( () => target.position, v => target.position = v, waypoints.Length > 0 ? waypoints[waypoints.Length - 1] : Vector3.zero, duration,
				( start, end, t ) => PathPoint( start, waypoints, pathType, t ), null ).SetTarget( target );
		}

		private static Vector3 PathPoint( Vector3 start, Vector3[] waypoints, PathType pathType, float t )
		{
			if( waypoints.Length == 0 )
				return start;
			// Each waypoint gets an equal share of the time whatever the segment's length, so the
			// speed changes from segment to segment, and resolution is unused; DOTween instead
			// spreads the time over the path's measured length.
			int segments = waypoints.Length;
			float scaled = Mathf.Clamp01( t ) * segments;
			int i = Math.Min( (int)scaled, segments - 1 );
			float f = scaled - i;
			Vector3 p1 = i == 0 ? start : waypoints[i - 1], p2 = waypoints[i];
			if( pathType == PathType.Linear )
				return Vector3.LerpUnclamped( p1, p2, f );
			Vector3 p0 = i <= 1 ? start : waypoints[i - 2], p3 = i + 1 < segments ? waypoints[i + 1] : p2;
			return 0.5f * ( 2f * p1 + ( p2 - p0 ) * f + ( 2f * p0 - 5f * p1 + 4f * p2 - p3 ) * ( f * f ) + ( 3f * p1 - p0 - 3f * p2 + p3 ) * ( f * f * f ) );
		}

		// ---- RectTransform ----

		public static Tweener DOAnchorPos( this RectTransform target, Vector2 endValue, float duration, bool snapping = false )
		{
			return Vector2s( target, () => target.anchoredPosition, v => target.anchoredPosition = v, endValue, duration );
		}

		public static Tweener DOAnchorPosX( this RectTransform target, float endValue, float duration, bool snapping = false ) { return AnchorAxis( target, 0, endValue, duration ); }
		public static Tweener DOAnchorPosY( this RectTransform target, float endValue, float duration, bool snapping = false ) { return AnchorAxis( target, 1, endValue, duration ); }

		private static Tweener AnchorAxis( RectTransform target, int axis, float endValue, float duration )
		{
			return Float( target, () => target.anchoredPosition[axis], x => { Vector2 p = target.anchoredPosition; p[axis] = x; target.anchoredPosition = p; }, endValue, duration );
		}

		public static Tweener DOAnchorMax( this RectTransform target, Vector2 endValue, float duration, bool snapping = false )
		{
			return Vector2s( target, () => target.anchorMax, v => target.anchorMax = v, endValue, duration );
		}

		public static Tweener DOSizeDelta( this RectTransform target, Vector2 endValue, float duration, bool snapping = false )
		{
			return Vector2s( target, () => target.sizeDelta, v => target.sizeDelta = v, endValue, duration );
		}

		// ---- UI, canvas groups, materials ----

		/// <summary>Tweens the alpha only, so a color change running at once keeps its red, green and blue.</summary>
		public static Tweener DOFade( this Graphic target, float endValue, float duration )
		{
			return Float( target, () => target.color.a, a => { Color c = target.color; c.a = a; target.color = c; }, endValue, duration );
		}

		public static Tweener DOColor( this Graphic target, Color endValue, float duration )
		{
			return Colors( target, () => target.color, c => target.color = c, endValue, duration );
		}

		public static Tweener DOFillAmount( this Image target, float endValue, float duration )
		{
			return Float( target, () => target.fillAmount, f => target.fillAmount = f, Mathf.Clamp01( endValue ), duration );
		}

		public static Tweener DOFade( this CanvasGroup target, float endValue, float duration )
		{
			return Float( target, () => target.alpha, a => target.alpha = a, endValue, duration );
		}

		public static Tweener DOValue( this Slider target, float endValue, float duration, bool snapping = false )
		{
			return Float( target, () => target.value, v => target.value = v, endValue, duration );
		}

		public static Tweener DOFloat( this Material target, float endValue, string property, float duration )
		{
			return Float( target, () => target.GetFloat( property ), v => target.SetFloat( property, v ), endValue, duration );
		}

		public static Tweener DOColor( this Material target, Color endValue, string property, float duration )
		{
			return Colors( target, () => target.GetColor( property ), c => target.SetColor( property, c ), endValue, duration );
		}

		// ---- by target ----

		/// <summary>Kills the tweens running on this target (completing them first with complete); returns how many.</summary>
		public static int DOKill( this Component target, bool complete = false ) { return DOTween.Kill( target, complete ); }
		public static int DOKill( this Material target, bool complete = false ) { return DOTween.Kill( target, complete ); }

		/// <summary>Sends the tweens running on this target to their end; returns how many.</summary>
		public static int DOComplete( this Component target ) { return DOTween.Complete( target ); }
	}
}
