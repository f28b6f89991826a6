// Stand-in for UnityEngine.Camera: an orthographic camera whose screen, viewport and world points convert by real maths.
namespace UnityEngine {
	public sealed class Camera : Behaviour {
		// Half the height of the view in world units.
		public float orthographicSize = 5f;

		// The first enabled camera on an active object tagged "MainCamera".
		public static Camera main {
			get {
				foreach (Camera c in (Camera[])FindObjectsOfType (typeof (Camera)))
					if (c.enabled && c.CompareTag ("MainCamera"))
						return c;
				return null;
			}
		}

		float aspect {
			get { return Screen.height == 0 ? 1f : (float)Screen.width / Screen.height; }
		}

		// Viewport: (0,0) bottom-left to (1,1) top-right; z is the distance in front of the camera.
		public Vector3 ViewportToWorldPoint (Vector3 position) {
			float x = (position.x * 2f - 1f) * orthographicSize * aspect;
			float y = (position.y * 2f - 1f) * orthographicSize;
			return transform.position + transform.rotation * new Vector3 (x, y, position.z);
		}

		public Vector3 WorldToViewportPoint (Vector3 position) {
			Vector3 local = Quaternion.Inverse (transform.rotation) * (position - transform.position);
			float halfWidth = orthographicSize * aspect;
			return new Vector3 (
				halfWidth == 0 ? 0.5f : local.x / halfWidth * 0.5f + 0.5f,
				orthographicSize == 0 ? 0.5f : local.y / orthographicSize * 0.5f + 0.5f,
				local.z);
		}

		// Screen: pixels from the bottom-left corner, Screen.width by Screen.height.
		public Vector3 ScreenToWorldPoint (Vector3 position) {
			return ViewportToWorldPoint (new Vector3 (position.x / Screen.width, position.y / Screen.height, position.z));
		}
	}
}
