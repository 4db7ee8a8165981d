// Stand-in for the Unity engine (UnityEngine.SceneManagement): LoadScene loads at the end of the frame.
namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(string sceneName) => Application.LoadLevel(sceneName);
	}
}
