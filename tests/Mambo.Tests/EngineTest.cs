using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Every test starts from an empty engine: no objects, no scenes, clock at 0, no input, no saved prefs.
public abstract class EngineTest {
	/// <summary>
	/// xUnit builds a new instance for each test, so every test starts from a reset engine.
	/// </summary>
	protected EngineTest () {
		EngineHost.Reset ();
	}

	protected static void Frames (int count) {
		for (int i = 0; i < count; i++)
			EngineHost.Frame ();
	}
}
