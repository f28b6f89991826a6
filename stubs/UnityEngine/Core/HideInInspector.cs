// Stand-in for UnityEngine.HideInInspector: hides a public field from the Inspector (still copied by Instantiate).
using System;

namespace UnityEngine {
	[AttributeUsage (AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute {
	}
}
