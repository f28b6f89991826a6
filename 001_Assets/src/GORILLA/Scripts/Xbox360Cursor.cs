/*
 * Drives an aim cursor from Rewired axes. Outside the Menu scene, Awake collects the Enemy-tagged
 * objects once. While Fire Assist is held, free movement stops, the circle trigger is on, and the
 * cursor glides toward the nearest listed enemy picked in OnTriggerStay2D. The sprite follows
 * SelectWeapon.armaSeleccionada and Rifle2D.RangoGranada. With no gamepad detected, the object
 * deactivates itself.
 */
using Rewired;
using UnityEngine;
using UnityEngine.SceneManagement;


public class XboX360Cursor : MonoBehaviour {

	private float axisH, axisV;
	private Transform rifle;
	private SpriteRenderer SPR;
	public GameObject pauseFondo;
	public Transform target;
	private CircleCollider2D colider;
	private bool seguimineto;
	public GameObject[] enemies;
	/// <summary>
	/// During the nearest-enemy search, almacen holds the best distance found so far and distancia
	/// holds the current one.
	/// </summary>
	private float almacen, distancia;
	private Player playerRewired;
	public int playerId = 0;
	public Sprite fusilAsalto;
	public Sprite[] granadaSprite;
	private Vector3 directionVector;


	public float speed = 5f;
	public float speedApuntar = 4f;

	void Awake(){


		playerRewired = ReInput.players.GetPlayer (playerId);

		if (SceneManager.GetActiveScene ().name != "Menu") {
			RefrescarLista ();
			Invoke ("RefrescarPuntero", 3F);
			rifle = GameObject.FindWithTag ("PlayerWeapon").transform;
			if (!pauseFondo)
				Debug.Log ("Añade Pause Fondo a Puntero xbox360");
		}

		SPR = GetComponent<SpriteRenderer> ();
		colider = GetComponent<CircleCollider2D> ();
		seguimineto = false;

		ComprobarPlataforma ();


	}//[CERRADA]

	void ComprobarPlataforma(){

		if (SceneManager.GetActiveScene ().name != "Menu") {
			pauseFondo.SetActive (false);
			// Copies this component's enabled state onto the sprite renderer.
			SPR.enabled = enabled;
		}

		// With no gamepad, the cursor object always deactivates; the system cursor is shown only
		// in the Menu scene.
		if (DetectJoystickPC.mandoDetectado == false) {
			if (SceneManager.GetActiveScene ().name == "Menu") {
				Cursor.visible = true;
				gameObject.SetActive (false);
			} else {
				Cursor.visible = false;
				gameObject.SetActive (false);
			}
				
		} else {

			Cursor.visible = false;
		}

	}//void-[CERRADA]


	void RefrescarPuntero(){
		// Outside grenade mode the rifle sprite is shown; grenade sprites are set every
		// FixedUpdate.
		if (SelectWeapon.armaSeleccionada != "Granada")
			SPR.sprite = fusilAsalto;


	}//void-[CERDRA]

	void FixedUpdate (){
		// Grenade sprite 1 is shown while RangoGranada is true and sprite 0 otherwise, so
		// granadaSprite needs at least two entries.
		if (SelectWeapon.armaSeleccionada == "Granada") {
			if (Rifle2D.RangoGranada) {
				SPR.sprite = granadaSprite [1];
			} else {
				SPR.sprite = granadaSprite [0];
			}
		}
	}//void-[CERRADA]


	void Update () {

		// Axes are read only while Fire Assist is up, so during assist they keep the values from
		// before the press.
		if (playerRewired.GetButton ("Fire Assist") == false) {
			axisH = playerRewired.GetAxis ("Puntero H");
			axisV = playerRewired.GetAxis ("Puntero V");
		} 

		if (playerRewired.GetButtonDown ("Change Weapon") == true && DetectJoystickPC.mandoDetectado == true) {
			Invoke ("RefrescarPuntero", 0.3F);

		}

		//MOVIMIENTO CURSOR
		if (!seguimineto) {
			// Moves by stick × speed units per second, then clamps in viewport space; for example,
			// viewport x 1.2 becomes 1.0, the screen's right edge.
			directionVector = new Vector3 (axisH, axisV, 0F);

			if (!PlayerPcAnimationManager._muerte) {
				transform.Translate (directionVector * Time.deltaTime * speed);
			}
			Vector3 pos = Camera.main.WorldToViewportPoint (transform.position);

			pos.x = Mathf.Clamp01 (pos.x);
			pos.y = Mathf.Clamp01 (pos.y);

			transform.position = Camera.main.ViewportToWorldPoint (pos);

		} else if (SceneManager.GetActiveScene ().name == "Menu") {
			directionVector = new Vector3 (axisH, axisV, 0F);
			if (!PlayerPcAnimationManager._muerte) {
				transform.Translate (directionVector * Time.deltaTime * speed);
			}
			Vector3 pos = Camera.main.WorldToViewportPoint (transform.position);

			pos.x = Mathf.Clamp01 (pos.x);
			pos.y = Mathf.Clamp01 (pos.y);

			transform.position = Camera.main.ViewportToWorldPoint (pos);

		}else if(rifle && axisH != 0F &&  axisV != 0F){
			// Atan2 gives degrees from +x, and subtracting 90 makes straight up 0; axes (1,1) give
			// 45 − 90 = −45. Both axes must be non-zero.
			rifle.transform.eulerAngles = new Vector3 (0F, 0F, (Mathf.Atan2 (axisV, axisH) * 180) / Mathf.PI - 90);
		}
			

		//enganche

		if (seguimineto && target != null) {
			// Moves at most speedApuntar units per second toward the locked target.
			transform.position = Vector2.MoveTowards (transform.position, target.position, Time.deltaTime * speedApuntar);  //para simular traling collage de los 2D
		}


		if (playerRewired.GetButtonDown ("Fire Assist")) {
			if (SceneManager.GetActiveScene ().name != "Menu") {
				// Clearing target lets OnTriggerStay2D pick a new nearest enemy.
				target = null;
				colider.enabled = true;
				seguimineto = true;
			}
		}
		if (playerRewired.GetButtonUp ("Fire Assist")) {
			if (SceneManager.GetActiveScene ().name != "Menu") {
				// Releasing returns to free movement and turns the trigger off, so no new target
				// is picked.
				seguimineto = false;
				colider.enabled = false;
			}
		}


	}//void-[CERRADA]


	void OnTriggerStay2D (Collider2D other){

		if(other.tag == "Enemy"&& target == null){

			// The search starts at 100 units, so enemies 100 units or farther away are never
			// chosen.
			almacen = 100;					
			distancia = 100;
			for (int n = 0; n < enemies.Length; n++) {
				// For inactive or Finish-tagged entries, distancia is not recomputed and keeps its
				// last value.
				if (enemies [n].activeInHierarchy && enemies [n].tag != "EnemyFinish" && enemies [n].tag != "Finish")
					distancia = Vector2.Distance (enemies [n].transform.position, transform.position);
				else
					Debug.Log ("Hubiera dado error por desaparecido en Puntero enemies[n]");

				if (distancia < almacen && enemies[n].tag !="EnemyFinish") {
					almacen = distancia;
					target = enemies [n].transform;
				}
			}

		}

	}//void-[CERRADA]

	/// <summary>
	/// The list is filled once from Awake, so enemies spawned later are not in it.
	/// </summary>
	void RefrescarLista(){
		if (SceneManager.GetActiveScene ().name != "Menu") {
			enemies = GameObject.FindGameObjectsWithTag ("Enemy");
		}
	}
}//CLASS-[CERRADA]
