// Stand-in for UnityEngine.Texture2D: an image of a given size (no pixels are kept; WWW builds one from a downloaded file's header).
namespace UnityEngine {
	public class Texture2D : Texture {
		public Texture2D (int width, int height) {
			pixelWidth = width;
			pixelHeight = height;
		}

		// The size written in a PNG, JPEG or GIF header; anything else gives Unity's 8x8 "missing image" texture.
		internal static Texture2D FromImageBytes (byte[] data) {
			int w, h;
			if (ReadSize (data, out w, out h))
				return new Texture2D (w, h);
			return new Texture2D (8, 8);
		}

		static bool ReadSize (byte[] d, out int w, out int h) {
			w = h = 0;
			if (d == null)
				return false;
			if (d.Length >= 24 && d[0] == 0x89 && d[1] == (byte)'P' && d[2] == (byte)'N' && d[3] == (byte)'G') {
				w = BigEndian (d, 16, 4);
				h = BigEndian (d, 20, 4);
				return w > 0 && h > 0;
			}
			if (d.Length >= 10 && d[0] == (byte)'G' && d[1] == (byte)'I' && d[2] == (byte)'F') {
				w = d[6] | d[7] << 8;
				h = d[8] | d[9] << 8;
				return w > 0 && h > 0;
			}
			if (d.Length >= 4 && d[0] == 0xFF && d[1] == 0xD8) {
				int i = 2;
				while (i + 9 < d.Length) {
					if (d[i] != 0xFF) {
						i++;
						continue;
					}
					int marker = d[i + 1];
					if (marker == 0xFF) {
						i++;
						continue;
					}
					bool frame = marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC;
					if (frame) {
						h = BigEndian (d, i + 5, 2);
						w = BigEndian (d, i + 7, 2);
						return w > 0 && h > 0;
					}
					if (marker == 0xD8 || marker == 0x01 || (marker >= 0xD0 && marker <= 0xD7)) {
						i += 2;
						continue;
					}
					i += 2 + BigEndian (d, i + 2, 2);
				}
			}
			return false;
		}

		static int BigEndian (byte[] d, int at, int count) {
			int v = 0;
			for (int k = 0; k < count; k++)
				v = v << 8 | d[at + k];
			return v;
		}
	}
}
