// Stand-in for UnityEngine.SceneManagement.SceneManager: loads the scenes that the host registered, at the end of the frame.
namespace UnityEngine.SceneManagement {
	public static class SceneManager {
		public static Scene GetActiveScene () {
			return new Scene (EngineHost.activeScene);
		}

		public static void LoadScene (string sceneName) {
			EngineHost.RequestScene (sceneName);
		}

		public static void LoadScene (int sceneBuildIndex) {
			string name = EngineHost.SceneName (sceneBuildIndex);
			if (name == null)
				Debug.LogError ("Scene with build index " + sceneBuildIndex + " couldn't be loaded because it has not been added to the build settings.");
			else
				EngineHost.RequestScene (name);
		}
	}
}
