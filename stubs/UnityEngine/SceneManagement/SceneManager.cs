// Stand-in for Unity (UnityEngine.SceneManagement): the one scene the host builds in code; the files import the namespace only.
namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get { return "Main"; } }
	}

	public static class SceneManager
	{
		public static Scene GetActiveScene() { return new Scene(); }
	}
}
