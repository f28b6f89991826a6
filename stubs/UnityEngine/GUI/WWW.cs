// Stand-in for UnityEngine.WWW (obsolete): downloads a URL in the background through .NET's HttpClient. A coroutine
// that yields it waits until the download ends; offline, on an HTTP error or after a timeout it reports an error.
using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine {
	public sealed class WWW : CustomYieldInstruction, IDisposable {
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds (5) };
		readonly object gate = new object ();
		bool done;
		byte[] data = new byte[0];
		string failure;
		Texture2D image;

		public WWW (string url) {
			this.url = url;
			Task.Run (() => Fetch (url));
		}

		async Task Fetch (string address) {
			byte[] body = new byte[0];
			string problem = null;
			try {
				using (HttpResponseMessage response = await client.GetAsync (address).ConfigureAwait (false)) {
					body = await response.Content.ReadAsByteArrayAsync ().ConfigureAwait (false);
					if (!response.IsSuccessStatusCode)
						problem = (int)response.StatusCode + " " + response.ReasonPhrase;
				}
			} catch (TaskCanceledException) {
				problem = "Request timeout";
			} catch (Exception e) {
				problem = e.Message;
			}
			lock (gate) {
				data = body;
				failure = problem;
				done = true;
			}
		}

		public string url { get; private set; }

		public override bool keepWaiting {
			get { return !isDone; }
		}

		public bool isDone {
			get { lock (gate) return done; }
		}

		// Null while downloading and after a success.
		public string error {
			get { lock (gate) return done ? failure : null; }
		}

		public int bytesDownloaded {
			get { lock (gate) return done ? data.Length : 0; }
		}

		public byte[] bytes {
			get { lock (gate) return done ? data : new byte[0]; }
		}

		// Empty while downloading.
		public string text {
			get { return Encoding.UTF8.GetString (bytes); }
		}

		// An image of the size the downloaded file declares; Unity's 8x8 placeholder while downloading or if it is no image.
		public Texture2D texture {
			get {
				if (!isDone)
					return new Texture2D (8, 8);
				if (image == null)
					image = Texture2D.FromImageBytes (bytes);
				return image;
			}
		}

		public void Dispose () {
		}
	}
}
