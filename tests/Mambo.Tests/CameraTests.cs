/*
 * Drives the camera scripts through the engine host frame by frame and checks where the camera
 * ends up. Each test clears the static game flags it reads, builds a player box tagged Player and
 * an orthographic camera carrying CameraFollowAction, moves the player by hand with Walk, and then
 * reads the camera's position or size. The four scenes are a side stop coming into view, a tagged
 * right stop touched by a trigger on the camera, a zoom zone tied to the mountain parallax, and a
 * mine blast shaking a CameraShake camera. Every test ends by requiring a host log with no error
 * or exception lines.
 */
using UnityEngine;
using Xunit;

// Job 17: the camera follows the player, stops at the side stops, zooms in the zones and shakes.
public class CameraTests : EngineTest {
	/// <summary>
	/// The kinematic body lets the physics report the player's 0.3-unit box in contacts without
	/// ever moving it; only the tests move it, through its transform.
	/// </summary>
	static GameObject Player (Vector2 position) {
		GameObject player = new GameObject ("Mambo");
		player.tag = "Player";
		player.transform.position = position;
		player.AddComponent<BoxCollider2D> ().size = new Vector2 (0.3f, 0.3f);
		player.AddComponent<Rigidbody2D> ().isKinematic = true;
		return player;
	}

	/// <summary>
	/// The camera sits at z = -10 so the scene at z = 0 lies in front of it; orthographicSize is
	/// half the view height, so size 1 shows 2 units vertically.
	/// </summary>
	static Camera MainCamera (float size) {
		GameObject go = new GameObject ("Main Camera");
		go.tag = "MainCamera";
		go.transform.position = new Vector3 (0f, 0f, -10f);
		Camera camera = go.AddComponent<Camera> ();
		camera.orthographicSize = size;
		go.AddComponent<CameraFollowAction> ();
		return camera;
	}

	/// <summary>
	/// Each frame moves the player first and then steps the engine, so the camera always reacts to
	/// the new position; 50 frames of 0.04 carry the player 2 units.
	/// </summary>
	static void Walk (GameObject player, Vector2 step, int frames) {
		for (int i = 0; i < frames; i++) {
			player.transform.position += (Vector3)step;
			EngineHost.Frame ();
		}
	}

	[Fact]
	public void TheCameraFollowsThePlayerAndHoldsWhenASideStopComesIntoView () {
		// Static fields keep their values between tests in the same process, so the death flag is
		// cleared before anything reads it.
		PlayerPcAnimationManager._muerte = false;
		GameObject player = null;
		Camera camera = null;
		EngineHost.Build (() => {
			player = Player (Vector2.zero);
			camera = MainCamera (1f);
			GameObject tope = new GameObject ("Tope Lateral");
			tope.transform.position = new Vector3 (4f, 0f, 0f);
			tope.AddComponent<TopeLaterales> ();
		});

		// The player ends at x = 2, and a camera that lags behind it is accepted anywhere from 0.5
		// to 2.
		Walk (player, new Vector2 (0.04f, 0f), 50);
		float followed = camera.transform.position.x;
		Assert.InRange (followed, 0.5f, 2f);

		Walk (player, new Vector2 (0.04f, 0f), 100);
		// Half the view width is the orthographic size times the aspect ratio. With size 1 on a
		// 16:9 screen that is about 1.78, so the held camera must sit between 2.22 and 2.32, with
		// its right edge on the stop at x = 4.
		float halfWidth = camera.orthographicSize * Screen.width / Screen.height;
		Assert.InRange (camera.transform.position.x, 4f - halfWidth, 4f - halfWidth + 0.1f);
		// The player climbs 4 units while the camera stays held in x, but its y must still follow
		// past 3.5.
		Walk (player, new Vector2 (0f, 0.04f), 100);
		Assert.InRange (camera.transform.position.x, 4f - halfWidth, 4f - halfWidth + 0.1f);
		Assert.True (camera.transform.position.y > 3.5f);
		Assert.Empty (EngineHost.log.FindAll (l => l.StartsWith ("Error") || l.StartsWith ("Exception")));
	}

	[Fact]
	public void AtTheRightCameraStopTheCameraHoldsAndFollowsThePlayerBackLeft () {
		PlayerPcAnimationManager._muerte = false;
		// followTotal is static, so the value set here carries into later tests in the same
		// process.
		CameraFollowAction.followTotal = true;
		GameObject player = null;
		Camera camera = null;
		EngineHost.Build (() => {
			player = Player (Vector2.zero);
			camera = MainCamera (1f);
			CameraFollowAction follow = camera.GetComponent<CameraFollowAction> ();
			follow.tope = true;
			follow.topeMaximo = 100f;
			// A 2 by 2 trigger with a kinematic body gives the camera its own view box, which can
			// touch the stop's collider.
			BoxCollider2D vista = camera.gameObject.AddComponent<BoxCollider2D> ();
			vista.size = new Vector2 (2f, 2f);
			vista.isTrigger = true;
			camera.gameObject.AddComponent<Rigidbody2D> ().isKinematic = true;
			GameObject tope = new GameObject ("Tope Camera Right");
			tope.tag = "TopeCameraRight";
			tope.transform.position = new Vector3 (3f, 0f, 0f);
			tope.AddComponent<BoxCollider2D> ().size = new Vector2 (0.2f, 10f);
		});

		Walk (player, new Vector2 (0.04f, 0f), 100);
		Frames (100);
		// The player reaches x = 4 after 100 frames. The view box has a half-width of 1, so a
		// centre near 1.9 puts its right edge on the stop's left face at 2.9. The extra 100 frames
		// let the camera settle there.
		Assert.InRange (camera.transform.position.x, 1.8f, 2f);

		// 150 frames of -0.04 take the player from x = 4 back to -2, and the camera must leave the
		// stop and follow to between -2 and -1.5.
		Walk (player, new Vector2 (-0.04f, 0f), 150);
		Frames (100);
		Assert.InRange (camera.transform.position.x, -2f, -1.5f);
		Assert.Empty (EngineHost.log.FindAll (l => l.StartsWith ("Error") || l.StartsWith ("Exception")));
	}

	[Fact]
	public void AZoomZoneZoomsInWithTheMountainParallaxAndLeavingItZoomsBack () {
		PlayerPcAnimationManager._muerte = false;
		VariablesGlobales.respawnNivel1 = false;
		GameObject player = null;
		Camera camera = null;
		Transform montaña = null;
		EngineHost.Build (() => {
			// The player box starts at y = 20.5, below the zone, whose 2 by 1 trigger centred at y
			// = 22 spans 21.5 to 22.5.
			player = Player (new Vector2 (0f, 20.5f));
			camera = MainCamera (2.5f);
			GameObject zona = new GameObject ("Zona Zoom");
			zona.transform.position = new Vector3 (0f, 22f, 0f);
			BoxCollider2D box = zona.AddComponent<BoxCollider2D> ();
			box.size = new Vector2 (2f, 1f);
			box.isTrigger = true;
			zona.AddComponent<ZonaZoom> ();
			montaña = new GameObject ("Tramo Montaña").transform;
			SolParallax sol = new GameObject ("Sol").AddComponent<SolParallax> ();
			sol.tramoMontaña = new[] { montaña };
			sol.speedMontaña = new[] { 1f };
			sol.maximo = new[] { 10f };
			sol.minimo = new[] { -10f };
		});
		Input.SetAxis ("Vertical", 1f);

		// After 10 steps of 0.05 the player is at 21.0 with its top edge at 21.15, still outside
		// the zone, so neither the size nor the mountain has changed.
		Walk (player, new Vector2 (0f, 0.05f), 10);
		Assert.Equal (2.5f, camera.orthographicSize);
		Assert.Equal (0f, montaña.position.y);

		// 20 more steps put the player at 22.0, inside the zone. The size must be 2.5 × 0.7 = 1.75
		// to 4 decimals, and the mountain must have moved down.
		Walk (player, new Vector2 (0f, 0.05f), 20);
		Assert.Equal (2.5f * 0.7f, camera.orthographicSize, 4);
		Assert.True (montaña.position.y < 0f);

		// At 23.0 the player's bottom edge is at 22.85, above the zone, so the size is back to
		// 2.5. The 10 extra frames check that the mountain stays where it stopped.
		Walk (player, new Vector2 (0f, 0.05f), 20);
		Assert.Equal (2.5f, camera.orthographicSize);
		float parada = montaña.position.y;
		Frames (10);
		Assert.Equal (parada, montaña.position.y);
		Assert.Empty (EngineHost.log.FindAll (l => l.StartsWith ("Error") || l.StartsWith ("Exception")));
	}

	[Fact]
	public void AMinesBlastShakesTheCameraAndItSettlesBack () {
		PlayerPcAnimationManager._muerte = false;
		VariablesGlobales.easy = false;
		Camera camera = null;
		Mina mina = null;
		EngineHost.Build (() => {
			Player (new Vector2 (0f, -1.2f));
			camera = MainCamera (2.5f);
			camera.gameObject.AddComponent<CameraShake> ().cam = camera;
			mina = SceneryTests.Mine (Vector2.zero);
		});
		// The grenade is made after Build at the default origin, on top of the mine placed at
		// zero; its kinematic body lets its trigger contact be reported.
		GameObject granada = new GameObject ("Granada");
		granada.tag = "Granada";
		granada.AddComponent<BoxCollider2D> ().size = new Vector2 (0.1f, 0.1f);
		granada.AddComponent<Rigidbody2D> ().isKinematic = true;

		Frames (60);
		Assert.Equal (0f, camera.transform.position.x);
		float mayor = 0f;
		bool ladoIzquierdo = false;
		// Over the next 60 frames the loop records the largest sideways offset, and any frame past
		// -0.1 marks that the shake reached the left side.
		for (int i = 0; i < 60; i++) {
			EngineHost.Frame ();
			mayor = Mathf.Max (mayor, Mathf.Abs (camera.transform.position.x));
			ladoIzquierdo |= camera.transform.position.x < -0.1f;
		}
		Assert.InRange (mayor, 0.3f, 0.4f);
		Assert.True (ladoIzquierdo);
		// 30 frames later the camera must be back exactly at x = 0.
		Frames (30);
		Assert.Equal (0f, camera.transform.position.x);
		Assert.Empty (EngineHost.log.FindAll (l => l.StartsWith ("Error") || l.StartsWith ("Exception")));
	}
}
