// Stand-in for Unity (UnityEngine): Camera (state kept, Render draws nothing; screen <-> world as a plain
// orthographic mapping), Canvas, CanvasGroup, Screen.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum RenderMode { ScreenSpaceOverlay, ScreenSpaceCamera, WorldSpace }

	public sealed class Camera : Behaviour
	{
		internal static readonly List<Camera> s_Cameras = new List<Camera>();

		public Camera() { s_Cameras.Add( this ); }

		// The first enabled, active camera tagged MainCamera.
		public static Camera main
		{
			get
			{
				foreach( var c in s_Cameras ) if( c && c.isActiveAndEnabled && c.CompareTag( "MainCamera" ) ) return c;
				return null;
			}
		}
		/// <summary>
		/// This always gives main, whereas Unity gives the camera that is rendering right now, or
		/// null outside rendering.
		/// </summary>
		public static Camera current { get { return main; } }
		public static Camera[] allCameras { get { return s_Cameras.FindAll( c => c && c.isActiveAndEnabled ).ToArray(); } }
		public static int allCamerasCount { get { return allCameras.Length; } }

		public RenderTexture targetTexture { get; set; }
		public int cullingMask { get; set; } = -1;
		public float depth { get; set; }
		public bool orthographic { get; set; }
		public float orthographicSize { get; set; } = 5f;
		public float fieldOfView { get; set; } = 60f;
		public float nearClipPlane { get; set; } = 0.3f;
		public float farClipPlane { get; set; } = 1000f;
		public Color backgroundColor { get; set; } = new Color( 0.19f, 0.3f, 0.47f, 0f );
		public Rect rect { get; set; } = new Rect( 0f, 0f, 1f, 1f );
		public int renderCount { get; private set; }
		/// <summary>
		/// The camera rect is not used for pixelWidth or pixelHeight, whereas Unity's pixel size
		/// covers only the camera's viewport rect.
		/// </summary>
		public int pixelWidth { get { return targetTexture != null ? targetTexture.width : Screen.width; } }
		public int pixelHeight { get { return targetTexture != null ? targetTexture.height : Screen.height; } }
		public float aspect { get { return pixelHeight > 0 ? (float)pixelWidth / pixelHeight : 1f; } }

		public void Render() { renderCount++; }

		// World units per pixel: orthographicSize spans half the screen height.
		float UnitsPerPixel { get { return pixelHeight > 0 ? 2f * orthographicSize / pixelHeight : 0f; } }

		public Vector3 WorldToScreenPoint( Vector3 position )
		{
			Vector3 local = transform.InverseTransformPoint( position );
			float upp = UnitsPerPixel;
			return new Vector3( pixelWidth / 2f + ( upp > 0f ? local.x / upp : 0f ), pixelHeight / 2f + ( upp > 0f ? local.y / upp : 0f ), local.z );
		}
		public Vector3 ScreenToWorldPoint( Vector3 position )
		{
			float upp = UnitsPerPixel;
			return transform.TransformPoint( new Vector3( ( position.x - pixelWidth / 2f ) * upp, ( position.y - pixelHeight / 2f ) * upp, position.z ) );
		}
		public Vector3 WorldToViewportPoint( Vector3 position )
		{
			Vector3 s = WorldToScreenPoint( position );
			return new Vector3( pixelWidth > 0 ? s.x / pixelWidth : 0f, pixelHeight > 0 ? s.y / pixelHeight : 0f, s.z );
		}
		public Vector3 ViewportToWorldPoint( Vector3 position ) { return ScreenToWorldPoint( new Vector3( position.x * pixelWidth, position.y * pixelHeight, position.z ) ); }
		public Vector3 ScreenToViewportPoint( Vector3 position ) { return new Vector3( position.x / pixelWidth, position.y / pixelHeight, position.z ); }
		public Vector3 ViewportToScreenPoint( Vector3 position ) { return new Vector3( position.x * pixelWidth, position.y * pixelHeight, position.z ); }
		public Ray ScreenPointToRay( Vector3 position ) { return new Ray( ScreenToWorldPoint( new Vector3( position.x, position.y, nearClipPlane ) ), transform.forward ); }
		public Ray ViewportPointToRay( Vector3 position ) { return ScreenPointToRay( ViewportToScreenPoint( position ) ); }
	}

	// A root canvas that is not in world space covers the screen: overlay canvases with world units = screen pixels
	// (the centre at (width/2, height/2)), camera canvases planeDistance in front of their camera, scaled to its mapping.
	public sealed class Canvas : Behaviour
	{
		RenderMode m_RenderMode;
		Camera m_WorldCamera;
		float m_ScaleFactor = 1f;

		public RenderMode renderMode { get { return m_RenderMode; } set { m_RenderMode = value; FitToScreen(); } }
		public Camera worldCamera { get { return m_WorldCamera; } set { m_WorldCamera = value; FitToScreen(); } }
		public float scaleFactor { get { return m_ScaleFactor; } set { m_ScaleFactor = value; FitToScreen(); } }
		public float planeDistance { get; set; } = 100f;
		public float referencePixelsPerUnit { get; set; } = 100f;
		public bool pixelPerfect { get; set; }
		public bool overrideSorting { get; set; }
		public int sortingOrder { get; set; }
		public int sortingLayerID { get; set; }
		public string sortingLayerName { get; set; } = "Default";
		public bool isRootCanvas { get { return transform.parent == null || transform.parent.GetComponentInParent<Canvas>( true ) == null; } }
		public Canvas rootCanvas
		{
			get
			{
				Canvas root = this;
				for( var t = transform.parent; t != null; t = t.parent ) { var c = t.GetComponent<Canvas>(); if( c != null ) root = c; }
				return root;
			}
		}
		/// <summary>
		/// This is always the full screen, whereas Unity gives the area the canvas is drawn into.
		/// </summary>
		public Rect pixelRect { get { return new Rect( 0f, 0f, Screen.width, Screen.height ); } }

		// Fits every root canvas to the screen again (after Screen's size changed).
		public static void ForceUpdateCanvases()
		{
			foreach( var c in FindObjectsOfType<Canvas>() ) c.FitToScreen();
		}

		void OnEnable() { FitToScreen(); }

		void FitToScreen()
		{
			if( gameObject == null || !( transform is RectTransform rt ) || !isRootCanvas || m_RenderMode == RenderMode.WorldSpace ) return;
			rt.anchorMin = rt.anchorMax = rt.pivot = new Vector2( 0.5f, 0.5f );
			rt.sizeDelta = new Vector2( Screen.width, Screen.height ) / m_ScaleFactor;
			if( m_RenderMode == RenderMode.ScreenSpaceCamera && m_WorldCamera != null )
			{
				var cam = m_WorldCamera.transform;
				rt.position = cam.position + cam.forward * planeDistance;
				rt.rotation = cam.rotation;
				rt.localScale = Vector3.one * ( 2f * m_WorldCamera.orthographicSize / Mathf.Max( 1, m_WorldCamera.pixelHeight ) * m_ScaleFactor );
			}
			else
			{
				rt.position = new Vector3( Screen.width / 2f, Screen.height / 2f, 0f );
				rt.rotation = Quaternion.identity;
				rt.localScale = Vector3.one * m_ScaleFactor;
			}
		}
	}

	public sealed class CanvasGroup : Behaviour
	{
		public float alpha { get; set; } = 1f;
		public bool interactable { get; set; } = true;
		public bool blocksRaycasts { get; set; } = true;
		public bool ignoreParentGroups { get; set; }
	}

	public static class Screen
	{
		public static int width { get; set; } = 1080;
		public static int height { get; set; } = 1920;
		public static float dpi { get; set; } = 326f;
		public static bool fullScreen { get; set; } = true;
		/// <summary>
		/// This is always the full screen, whereas Unity reports a smaller area on devices with
		/// notches or rounded corners.
		/// </summary>
		public static Rect safeArea { get { return new Rect( 0f, 0f, width, height ); } }
		public static void SetResolution( int w, int h, bool full ) { width = w; height = h; fullScreen = full; }
		internal static void ResetState() { width = 1080; height = 1920; dpi = 326f; }
	}
}
