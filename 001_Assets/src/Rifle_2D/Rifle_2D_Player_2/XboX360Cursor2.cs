/*
 * Moves a crosshair with the Rewired Puntero2 axes and keeps it inside the camera view, with an
 * aim-assist mode. While Fire Assist2 is held outside the Menu scene, the trigger collider turns
 * on and free movement stops. The crosshair then glides toward the nearest listed enemy, and the
 * rifle turns to the last stick direction read before the press. Release turns the collider off
 * and restores free movement.
 */
using UnityEngine;
using System.Linq;
using UnityEngine.SceneManagement;
public class XboX360Cursor2 : MonoBehaviour
    {
        // Velocity of the crosshair.
        public float speed = 7.5F;
	   /// <summary>
	   /// World units per second while gliding toward target.
	   /// </summary>
	   public float speedApuntar=15f;
        private float axisH;
        private float axisV;
	private Transform rifle;
	private SpriteRenderer SPR;
	public Transform target;
	CircleCollider2D colider;
	/// <summary>
	/// Assist flag: true between Fire Assist2 down and up, and only set outside the Menu scene.
	/// </summary>
	bool seguimineto;
		public GameObject[] enemies;
		/// <summary>
		/// Best distance so far in the nearest-enemy search. It restarts at 100, so enemies 100
		/// units or farther away are never chosen.
		/// </summary>
		float almacen;
		float distancia;
	private Rewired.Player playerRewired;
	public int playerId = 1; // The Rewired player id of this character
	public Sprite fusilAsalto;
	public Sprite[] granadaSprite;
	Vector3 directionVector;
		/// <summary>
		/// Outside Menu, the enemy list is captured once here, so enemies created later are absent.
		/// The rifle is found by the PlayerWeapon2 tag, and a scene without that tag throws on
		/// .transform.
		/// </summary>
		void Awake(){
			playerRewired = Rewired.ReInput.players.GetPlayer(playerId);
				if(SceneManager.GetActiveScene().name!="Menu"){
					RefrescarLista ();
					rifle = GameObject.FindWithTag("PlayerWeapon2").transform;
				}
				SPR=GetComponent<SpriteRenderer>();
				colider=GetComponent<CircleCollider2D>();
				seguimineto=false;
				ComprobarPlataforma();
		
		}
	/// <summary>
	/// Outside Menu, mirrors this component's own enabled state onto the sprite renderer.
	/// </summary>
	void ComprobarPlataforma(){if(SceneManager.GetActiveScene().name!="Menu"){SPR.enabled=enabled;}}

	/// <summary>
	/// Restores the rifle crosshair sprite unless the grenade is selected.
	/// </summary>
	void RefrescarPuntero(){
		if (SelectWeapon.armaSeleccionada != "Granada")
			SPR.sprite = fusilAsalto;
	}

    // Update is called once per frame
    void Update()
    {
        // Get input from the gamepad.
		if(!playerRewired.GetButton("Fire Assist2")){
        // Axes are read only while Fire Assist2 is up, so during assist they keep their last
        // values.
        axisH = playerRewired.GetAxis("Puntero2 H");
        axisV = playerRewired.GetAxis("Puntero2 V");}
			
		// Refreshes the sprite 0.3 s after the press, and only when DetectJoystickPC reports a
		// gamepad.
		if(playerRewired.GetButtonDown("Change Weapon2")&&DetectJoystickPC.mandoDetectado){
				
			Invoke ("RefrescarPuntero", 0.3f);
			}
		
			if(!seguimineto){
        // Create a vector based on the input values given.
			directionVector = new Vector3(axisH, axisV,0);if(!PlayerPcAnimationManager._muerte){transform.Translate(directionVector *Time.deltaTime* speed);}
			// Viewport x and y run 0..1 across the screen, so clamping pins the crosshair to the
			// edges. z holds depth and passes through unchanged.
			var positionOnScreen = Camera.main.WorldToViewportPoint(transform.position);
		   		positionOnScreen.x=Mathf.Clamp01(positionOnScreen.x);
		   		positionOnScreen.y=Mathf.Clamp01(positionOnScreen.y);
		    	transform.position = Camera.main.ViewportToWorldPoint(positionOnScreen);}
				else if(SceneManager.GetActiveScene().name=="Menu")
				{
					directionVector = new Vector3(axisH, axisV,0);if(!PlayerPcAnimationManager._muerte){transform.Translate(directionVector *Time.deltaTime* speed);}
			var positionOnScreen = Camera.main.WorldToViewportPoint(transform.position);
		   		positionOnScreen.x=Mathf.Clamp01(positionOnScreen.x);
		   		positionOnScreen.y=Mathf.Clamp01(positionOnScreen.y);
		    	transform.position = Camera.main.ViewportToWorldPoint(positionOnScreen);
				}
				else if(rifle!=null && axisH!=0 && axisV!=0){
				// Atan2 gives the stick angle from +x, and subtracting 90 aligns it with the
				// sprite's up axis. Example: stick (0.7, 0.7) gives 45°, so rotation is -45°. Both
				// axes must be non-zero, so a purely horizontal or vertical stick leaves the rifle
				// as it was.
				rifle.transform.eulerAngles=new Vector3(0,0,Mathf.Atan2(axisV,axisH) * Mathf.Rad2Deg-90);
			}
		
			if( seguimineto && target!=null){
				// Moves at most Time.deltaTime*speedApuntar per frame and stops on the target
				// without overshooting.
				transform.position= Vector2.MoveTowards(transform.position,target.position,Time.deltaTime*speedApuntar);
			}
			if(playerRewired.GetButtonDown("Fire Assist2")){
				if(SceneManager.GetActiveScene().name!="Menu"){
				// Clearing target lets OnTriggerStay2D choose a fresh nearest enemy on the next
				// contact.
				target=null;
				colider.enabled=true;			
				seguimineto=true;}
			}
			if(playerRewired.GetButtonUp("Fire Assist2")){
				if(SceneManager.GetActiveScene().name!="Menu"){
				seguimineto=false;
				colider.enabled=false;	}
			}
    }

		/// <summary>
		/// Runs only while the collider is on, during assist. Touching any Enemy while no target is
		/// set scans the whole cached list, not just the touched object.
		/// </summary>
		void OnTriggerStay2D(Collider2D other) {
			if(other.tag=="Enemy" && target==null){
				almacen=100;
				distancia=100;
				for(int n=0;n<enemies.Length;n++){
						if(enemies[n].activeInHierarchy && enemies[n].tag!="EnemyFinish" && enemies[n].tag!="Finish"){
							distancia=Vector2.Distance(enemies[n].transform.position,transform.position);
						}else{Debug.Log("Hubiera dado error por desaparecido en Puntero enemies[n]");}
						// Example: enemies at 12 and 5 units make the second the target. If none
						// is closer than 100, target stays null and the scan repeats on the next
						// stay event.
						if(distancia<almacen&&enemies[n].tag!="EnemyFinish"){

							almacen=distancia;
							target=enemies[n].transform;
						}
					}
				}

				
    }

	/// <summary>
	/// Caches every object tagged Enemy at call time, outside Menu only.
	/// </summary>
	void RefrescarLista(){ 
		if(SceneManager.GetActiveScene().name!="Menu"){
			enemies=GameObject.FindGameObjectsWithTag("Enemy");
		}
	}

}
