using System;
using UnityEngine;

// The "Nivel 1" scene: the player with his rifle and weapons, the camera, the HUD and level clock, one soldier and
// the pause menu.
public static class EscenaNivel1 {
	public static void Construir () {
		GameObject camara = new GameObject ("Main Camera", typeof (Camera), typeof (DetectJoystickPC));
		camara.tag = "MainCamera";
	}

	public static void Jugar (Action<string, float> paso) {
	}

	public static string Estado () {
		return "";
	}
}
