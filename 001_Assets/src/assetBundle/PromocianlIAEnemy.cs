/*
 * Moves a promotional enemy through states set by bool flags, which `Update` checks in the order
 * surprised, run, patrol. The "Run" message starts a run at speed 0.8 through each waypoint in
 * turn. After the last waypoint, `Sorpresa` marks it surprised, and the next frame shows the
 * marker and schedules `Patrullar` for 5 s later. Patrol walks at 0.2 back to `wayRegreso` and
 * then goes idle. Each frame, `DetectarAnimacion` casts a line toward `objetivo` and sets the
 * facing from the name of the collider it hits.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class PromocianlIAEnemy : MonoBehaviour {


	public bool sorprendido;
	public bool run;
	public bool idle;
	public bool patrulla;

	private Animator animador;
	public GameObject sorprendidoObject;

	public Transform[] waypoint;
	public Transform wayRegreso;

	public float speed;
	private Transform myTransform;
	private int wayPunto = 0;

	private SpriteRenderer SPR;

	private Transform objetivo;







	void Awake(){
		animador = GetComponent <Animator> ();
		SPR = GetComponent <SpriteRenderer> ();
		myTransform = transform;
		if (idle) {
			animador.SetBool ("idle", true);
		}
		// Requires at least one waypoint; `objetivo` drives the facing line cast.
		objetivo = waypoint [0];
	}

	void Update(){

		// The flag is cleared right away, so `Patrullar` is scheduled once per surprise.
		if (sorprendido) {	
			sorprendidoObject.SetActive(true);
			Invoke("Patrullar", 5);
			sorprendido = false;

		}else if (run) {
			
			if (wayPunto < waypoint.Length) {
				// Within 0.05 units counts as arrived. The `IsInvoking` guard stops a second
				// increment being queued before the zero-delay call runs. Example: with 3
				// waypoints, `wayPunto` goes 0, 1, 2, 3, and at 3 `Sorpresa` runs.
				if(Vector2.Distance (myTransform.position,waypoint[wayPunto].position) > 0.05f){
					transform.position = Vector2.MoveTowards (myTransform.position, waypoint[wayPunto].position, Time.deltaTime * speed);
				}else if(!IsInvoking("NuevoWayPunto")){
					Invoke("NuevoWayPunto",0);
				}
			}else{


				// `Sorpresa` clears `run`, so this runs once.
				Sorpresa();

			}
		}else if (patrulla) {

			if(Vector2.Distance (myTransform.position,wayRegreso.position) > 0.05f){
				transform.position = Vector2.MoveTowards (myTransform.position, wayRegreso.position, Time.deltaTime * speed);
			}else{
				Idle();
			}
		}

		DetectarAnimacion ();
	}

	/// <summary>
	/// `objetivo` is not changed past the last index; `ObjetivoNuevo` later points it at
	/// `wayRegreso`.
	/// </summary>
	void NuevoWayPunto(){
		wayPunto++;
		if (wayPunto < waypoint.Length) {
			objetivo = waypoint [wayPunto];
		}
	}

	void Run(){
		animador.SetBool ("idle", false);
		animador.SetBool ("run", true);
		speed = 0.8f;
		run = true;
		sorprendidoObject.SetActive (true);
		Invoke ("ApagarSorprendido", 2);
	}
	void Patrullar(){
		speed = 0.2f;
		animador.SetBool ("idle", false);
		animador.SetBool ("sorprendido", false);
		animador.SetBool ("run", false);
		animador.SetBool ("patrullar", true);
		patrulla = true;
		ApagarSorprendido ();
	}

	void ApagarSorprendido(){
		sorprendidoObject.SetActive (false);
	}

	void Idle(){
		patrulla = false;
		run = false;
		sorprendido = false;
		idle = true;
		animador.SetBool ("sorprendido", false);
		animador.SetBool ("patrullar", false);
		animador.SetBool ("run", false);
		animador.SetBool ("idle", true);
	}
	void Sorpresa(){
		patrulla = false;
		run = false;
		sorprendido = true;
		animador.SetBool ("patrullar", false);
		animador.SetBool ("run", false);
		animador.SetBool ("idle", false);
		animador.SetBool ("sorprendido", true);
		// At the same 5 s as `Patrullar`, the facing target switches to the return point.
		Invoke ("ObjetivoNuevo", 5);
	}
	void ObjetivoNuevo(){
		objetivo = wayRegreso;
	}

	#region Detectar Animaciones

	void DetectarAnimacion(){
		RaycastHit hit;
		// Only colliders named by one of the eight cases change the facing; any other hit, or no
		// hit, leaves it unchanged.
		if (Physics.Linecast (myTransform.position, objetivo.position, out hit)){
			
			switch (hit.collider.name) {

			case "Down":
				down_Run();
				break;
			case "Left":
				left_Run();
				break;
			case "Right 1":
				right1_Run();
				break;
			case "Left 1":
				left1_Run();
				break;
			case "Up":
				up_Run();
				break;
			case "Up 1":
				up1_Run();
				break;
			case "Right":
				right_Run();
				break;
			case "Down 1":
				down1_Run();
				break;
			default:
				break;
			}
		}
	}

	/// <summary>
	/// The right-side names use "rotacion" 0–4 unflipped: Up 0, Up 1 1, Right 2, Right 1 3, Down 4.
	/// The left-side names flip X and reuse 1–3.
	/// </summary>
	void up_Run(){
		if (SPR.flipX) {
			SPR.flipX = false;
		}
		animador.SetFloat ("rotacion", 0);
	}
	void left1_Run(){
		SPR.flipX = true;
		animador.SetFloat ("rotacion", 1);
	}
	void left_Run(){
		SPR.flipX = true;
		animador.SetFloat ("rotacion", 2);
	}
	void down1_Run(){
		SPR.flipX = true;
		animador.SetFloat ("rotacion", 3);
	}
	void up1_Run(){
		if (SPR.flipX) {
			SPR.flipX = false;
		}
		animador.SetFloat ("rotacion", 1);
	}
	void right_Run(){
		if (SPR.flipX) {
			SPR.flipX = false;
		}
		animador.SetFloat ("rotacion", 2);
	}
	void right1_Run(){
		if (SPR.flipX) {
			SPR.flipX = false;
		}
		animador.SetFloat ("rotacion", 3);
	}
	void down_Run(){
		if (SPR.flipX) {
			SPR.flipX = false;
		}
		animador.SetFloat ("rotacion", 4);
	}




	#endregion
}
