// Stand-in for UnityEngine.Video.VideoPlayer: present so that `using UnityEngine.Video;` resolves; no script calls it.
namespace UnityEngine.Video {
	public sealed class VideoPlayer : Behaviour {
	}
}
