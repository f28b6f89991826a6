// Stand-in for UnityEngine.Application: the platform and language come from this machine; OpenURL prints the address; Quit ends the host's loop.
using System;
using System.Globalization;
using System.Runtime.InteropServices;

namespace UnityEngine {
	public static class Application {
		public static RuntimePlatform platform {
			get {
				if (RuntimeInformation.IsOSPlatform (OSPlatform.Windows))
					return RuntimePlatform.WindowsPlayer;
				if (RuntimeInformation.IsOSPlatform (OSPlatform.OSX))
					return RuntimePlatform.OSXPlayer;
				return RuntimePlatform.LinuxPlayer;
			}
		}

		public static SystemLanguage systemLanguage {
			get {
				string language = CultureInfo.CurrentUICulture.EnglishName.Split (' ')[0];
				return Enum.TryParse (language, out SystemLanguage found) ? found : SystemLanguage.Unknown;
			}
		}

		public static void OpenURL (string url) {
			Debug.Log ("OpenURL: " + url);
		}

		public static void Quit () {
			EngineHost.quitRequested = true;
		}
	}
}
