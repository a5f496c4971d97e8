// Stand-in for Unity (UnityEngine.SceneManagement): the one scene the host builds in code (GameObject.scene gives it; a prefab is in no scene).
namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		private readonly bool loaded;

		internal Scene( bool loaded ) { this.loaded = loaded; }

		/// <summary>True for the active scene, false for the default Scene (a prefab's).</summary>
		public bool IsValid() { return loaded; }
	}

	public static class SceneManager
	{
		public static Scene GetActiveScene() { return new Scene( true ); }
	}
}
