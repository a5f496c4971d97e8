using UnityEngine;

namespace Host
{
	/// <summary>
	/// What the main scene file would hold, built in code: the camera, the UI canvas and the game's root.
	/// </summary>
	public class Scene
	{
		public GameObject Camera, Canvas, Game;

		public static Scene Build()
		{
			var scene = new Scene();
			scene.Camera = new GameObject( "Main Camera", typeof( Camera ) ) { tag = "MainCamera" };
			scene.Camera.transform.position = new Vector3( 0f, 1f, -10f );
			// An overlay canvas: it covers the screen, one world unit a pixel.
			scene.Canvas = new GameObject( "Canvas", typeof( RectTransform ), typeof( Canvas ), typeof( CanvasGroup ) );
			scene.Game = new GameObject( "Game" );
			return scene;
		}

		public int CountComponents()
		{
			int count = 0;
			foreach( var root in EngineLoop.SceneRoots() ) count += root.GetComponentsInChildren<Component>( true ).Length;
			return count;
		}
	}
}
