// Stand-in for UnityEngine.AnimatorOverrideController: a controller that runs another one with some clips replaced by name.
using System.Collections.Generic;

namespace UnityEngine {
	public class AnimatorOverrideController : RuntimeAnimatorController {
		readonly Dictionary<string, AnimationClip> overrides = new Dictionary<string, AnimationClip> ();

		public AnimatorOverrideController () {
		}

		// The controller whose clips are overridden.
		public RuntimeAnimatorController runtimeAnimatorController { get; set; }

		// The clip that replaces the original clip of that name (null: none set).
		public AnimationClip this[string name] {
			get {
				AnimationClip clip;
				// Unity gives the original clip, not null.
				return overrides.TryGetValue (name, out clip) ? clip : null;
			}
			set { overrides[name] = value; }
		}
	}
}
