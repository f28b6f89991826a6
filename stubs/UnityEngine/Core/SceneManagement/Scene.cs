// Stand-in for UnityEngine.SceneManagement.Scene: the name and build index of a loaded scene.
namespace UnityEngine.SceneManagement {
	public struct Scene {
		readonly string sceneName;

		internal Scene (string name) {
			sceneName = name;
		}

		public string name {
			get { return sceneName; }
		}

		public int buildIndex {
			get { return EngineHost.SceneIndex (sceneName); }
		}
	}
}
