// Stand-in for UnityEngine.RequireComponent: names a component that its script needs beside it.
using System;

namespace UnityEngine {
	[AttributeUsage (AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute {
		public RequireComponent (Type requiredComponent) {
		}
	}
}
