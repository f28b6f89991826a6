/*
 * Each frame, points this transform at the puntero object. On a Fire2 press it spawns a bullet at
 * a muzzle chosen by Player2PCManager's idle value, plus a casing and a shot sound. Firing needs:
 * the cooldown passed, PlayerPcAnimationManager reporting control and no death, the AK 47
 * selected, the parent Animator's caida false, the startup lock cleared and
 * VariablesGlobales.cocodrilo false. Each shot also drives the HUD face: AnimarHud shows the
 * aggressive face and Update restores the normal face 0.6 s later.
 */
using UnityEngine;

public class Rifle2DPlayer2 : MonoBehaviour
{
    Animator animadorPlayer;
	public float velocidad=300f;
    public GameObject bulletPrefabs;
	/// <summary>
	/// Minimum seconds between shots, compared against contador.
	/// </summary>
	public float tiempoEspera=0.3f;
    /// <summary>
    /// Seconds since the last shot. It grows every frame and resets to 0 only when a shot is fired.
    /// </summary>
    private float contador;
	public float horizontalSpeed = 2F;
	int valorInt;
	/// <summary>
	/// While true, firing is blocked. Awake sets it and VengaFalse clears it two seconds later.
	/// </summary>
	bool venga;
	public Transform puntero;
	public float Speed360 = 10F;
	/// <summary>
	/// Static, so all instances share one value and the last writer wins. It holds the puntero's
	/// world position, rewritten each frame by MirarPuntero and passed to every bullet through
	/// RunBullet.
	/// </summary>
	[HideInInspector]public static Vector2 mouseScreenPosition2;
	private Rewired.Player playerRewired;
	/// <summary>
	/// Muzzle points indexed by idle value minus one: value 1 uses element 0, value 32 uses element
	/// 31.
	/// </summary>
	public Transform[] tranformBullet;
	public int playerId = 1; // The Rewired player id of this character
	/// <summary>
	/// True once the normal face has been sent after the last AnimarHud, so Update does not resend
	/// it every frame.
	/// </summary>
	bool normalHecho;
	public GameObject mamboCara;
	/// <summary>
	/// Time.timeSinceLevelLoad when AnimarHud last ran. It starts at 0, so the normal face is sent
	/// once, 0.6 s into the level.
	/// </summary>
	float tiempoHud;
	public GameObject casquillo;
	public AudioSource disparoAudio;

	void Awake(){
		playerRewired = Rewired.ReInput.players.GetPlayer(playerId);
		normalHecho = false;
		// Searches this object first, then its parents. Every fire attempt reads the caida bool
		// from this Animator.
		animadorPlayer = GetComponentInParent<Animator> ();
		 	venga=true;
			// Startup lock: shots stay blocked for the first two seconds after Awake.
			Invoke ("VengaFalse",2);
	// A missing face object is only reported in the log here.
	if (mamboCara == null) {
				Debug.Log ("Debes de agregar Mambo Cara a Rifle2D script");
		}
	}

	/// <summary>
	/// Aiming runs first so mouseScreenPosition2 is current before a bullet spawned in the same
	/// frame receives it.
	/// </summary>
	void Update()
    {
		
		MirarPuntero();
         // With tiempoEspera 0.3, a press 0.2 s after a shot is ignored and one at 0.31 s can
         // fire.
         contador += Time.deltaTime;
		// On the macOS standalone player, a legacy Input Fire2 press that passes every gate fires
		// here. If any part of this condition fails, control drops to the else branch, which polls
		// Rewired.
		if (Application.platform == RuntimePlatform.OSXPlayer && Input.GetButtonDown("Fire2") && contador >tiempoEspera && !PlayerPcAnimationManager._muerte && PlayerPcAnimationManager.controlJugador){if(SelectWeapon.armaSeleccionada=="AK 47"){
						if(!animadorPlayer.GetBool("caida")){if(!venga){if(!VariablesGlobales.cocodrilo){      
                    InstanciarBala();
                     // InstanciarBala has just queued AnimarHud at 0.001 s, so this check finds it
                     // pending and adds no second call.
                     if(!IsInvoking("AnimarHud")){
							Invoke ("AnimarHud",0.2f);
						} contador = 0;}}}}}else if(contador>tiempoEspera)
			{
			// Same gates as the macOS path, checked one by one, with the Rewired player's Fire2 as
			// the trigger.
			if (!PlayerPcAnimationManager._muerte){if(PlayerPcAnimationManager.controlJugador){if(playerRewired.GetButtonDown("Fire2")){if(SelectWeapon.armaSeleccionada=="AK 47"){
						if(!animadorPlayer.GetBool("caida")){if(!venga){if(!VariablesGlobales.cocodrilo){      
								InstanciarBala();
								if(!IsInvoking("AnimarHud")){
							Invoke ("AnimarHud",0.2f);
						}
							// Restarting the cooldown only after a real shot means a blocked press
							// costs nothing.
							contador = 0;}}}}}}}}
		// Sends the normal face once 0.6 s have passed since the last AnimarHud. Example:
		// AnimarHud at 10.0 s sends normal on the first frame after 10.6 s, then normalHecho
		// blocks repeats until the next shot.
		if(!PlayerPcAnimationManager._muerte){if(PlayerPcAnimationManager.controlJugador){if(mamboCara.activeInHierarchy){if(Time.timeSinceLevelLoad-tiempoHud>0.6f && !normalHecho){
			mamboCara.SendMessage("ManagerCara","normal");
					normalHecho = true;
				}}}}
		
    }

	/// <summary>
	/// Turns this transform so its local up axis points at puntero. If puntero sits exactly on this
	/// transform, the direction is zero and normalized returns a zero vector.
	/// </summary>
	void MirarPuntero(){
		Vector2 mouseScreenPosition = (Vector2)puntero.position;
		mouseScreenPosition2 = mouseScreenPosition;
		Vector2 direction=mouseScreenPosition-(Vector2)transform.position;
		transform.up =direction.normalized;
		
	}

	/// <summary>
	/// Switches the face to aggressive, stamps the time and re-arms the one-shot restore in Update.
	/// </summary>
	void AnimarHud(){
		mamboCara.SendMessage("ManagerCara","agresiva");
		tiempoHud=Time.timeSinceLevelLoad;
		normalHecho = false;
	}

	/// <summary>
	/// Spawns one bullet, one casing and the shot sound. The idle value n, cast to int, picks the
	/// muzzle: for 1..32 the bullet spawns at tranformBullet[n-1] with z forced to 0 and identity
	/// rotation, then gets the shared aim point via RunBullet. Any other value spawns no bullet but
	/// still creates the casing and plays the sound.
	/// </summary>
	void InstanciarBala(){
		if (PlayerPcAnimationManager.controlJugador) {
			// Queued almost at once so the face reacts to this shot. The IsInvoking guard stops
			// calls stacking under rapid fire.
			if (!IsInvoking ("AnimarHud")) {
					Invoke ("AnimarHud", 0.001f);
			}
			// A fractional value truncates toward zero: 3.9 selects case 3 and tranformBullet[2].
			int numIdle2 = (int)Player2PCManager._valorAnimacionIdle2;
			
	
			// Case n reads tranformBullet[n-1], so the array needs at least n elements for every
			// idle value that can occur.
			switch (numIdle2) {
			case 1:
				GameObject par = (GameObject)Instantiate (bulletPrefabs, new Vector3 (tranformBullet [0].position.x, tranformBullet [0].position.y, 0), Quaternion.identity);
				par.SendMessage ("RunBullet", Rifle2DPlayer2.mouseScreenPosition2);
				break;
			case 2:
				GameObject par2 = (GameObject)Instantiate (bulletPrefabs, new Vector3 (tranformBullet [1].position.x, tranformBullet [1].position.y, 0), Quaternion.identity);
				par2.SendMessage ("RunBullet", Rifle2DPlayer2.mouseScreenPosition2);
				break;
			case 3:
				GameObject par3 = (GameObject)Instantiate (bulletPrefabs, new Vector3 (tranformBullet [2].position.x, tranformBullet [2].position.y, 0), Quaternion.identity);
				par3.SendMessage ("RunBullet", Rifle2DPlayer2.mouseScreenPosition2);
				break;
			case 4:
				GameObject par4 = (GameObject)Instantiate (bulletPrefabs, new Vector3 (tranformBullet [3].position.x, tranformBullet [3].position.y, 0), Quaternion.identity);
				par4.SendMessage ("RunBullet", Rifle2DPlayer2.mouseScreenPosition2);
				break;
			case 5:
				GameObject par5 = (GameObject)Instantiate (bulletPrefabs, new Vector3 (tranformBullet [4].position.x, tranformBullet [4].position.y, 0), Quaternion.identity);
				par5.SendMessage ("RunBullet", Rifle2DPlayer2.mouseScreenPosition2);
				break;
			case 6:
				GameObject par6 = (GameObject)Instantiate (bulletPrefabs, new Vector3 (tranformBullet [5].position.x, tranformBullet [5].position.y, 0), Quaternion.identity);
				par6.SendMessage ("RunBullet", Rifle2DPlayer2.mouseScreenPosition2);
				break;
			case 7:
				GameObject par7 = (GameObject)Instantiate (bulletPrefabs, new Vector3 (tranformBullet [6].position.x, tranformBullet [6].position.y, 0), Quaternion.identity);
				par7.SendMessage ("RunBullet", Rifle2DPlayer2.mouseScreenPosition2);
				break;
			case 8:
				GameObject par8 = (GameObject)Instantiate (bulletPrefabs, new Vector3 (tranformBullet [7].position.x, tranformBullet [7].position.y, 0), Quaternion.identity);
				par8.SendMessage ("RunBullet", Rifle2DPlayer2.mouseScreenPosition2);
				break;
			case 9:
				GameObject par9 = (GameObject)Instantiate (bulletPrefabs, new Vector3 (tranformBullet [8].position.x, tranformBullet [8].position.y, 0), Quaternion.identity);
				par9.SendMessage ("RunBullet", Rifle2DPlayer2.mouseScreenPosition2);
				break;
			case 10:
				GameObject par10 = (GameObject)Instantiate (bulletPrefabs, new Vector3 (tranformBullet [9].position.x, tranformBullet [9].position.y, 0), Quaternion.identity);
				par10.SendMessage ("RunBullet", Rifle2DPlayer2.mouseScreenPosition2);
				break;
			case 11:
				GameObject par11 = (GameObject)Instantiate (bulletPrefabs, new Vector3 (tranformBullet [10].position.x, tranformBullet [10].position.y, 0), Quaternion.identity);
				par11.SendMessage ("RunBullet", Rifle2DPlayer2.mouseScreenPosition2);
				break;
			case 12:
				GameObject par12 = (GameObject)Instantiate (bulletPrefabs, new Vector3 (tranformBullet [11].position.x, tranformBullet [11].position.y, 0), Quaternion.identity);
				par12.SendMessage ("RunBullet", Rifle2DPlayer2.mouseScreenPosition2);
				break;
			case 13:
				GameObject par13 = (GameObject)Instantiate (bulletPrefabs, new Vector3 (tranformBullet [12].position.x, tranformBullet [12].position.y, 0), Quaternion.identity);
				par13.SendMessage ("RunBullet", Rifle2DPlayer2.mouseScreenPosition2);
				break;
			case 14:
				GameObject par14 = (GameObject)Instantiate (bulletPrefabs, new Vector3 (tranformBullet [13].position.x, tranformBullet [13].position.y, 0), Quaternion.identity);
				par14.SendMessage ("RunBullet", Rifle2DPlayer2.mouseScreenPosition2);
				break;
			case 15:
				GameObject par15 = (GameObject)Instantiate (bulletPrefabs, new Vector3 (tranformBullet [14].position.x, tranformBullet [14].position.y, 0), Quaternion.identity);
				par15.SendMessage ("RunBullet", Rifle2DPlayer2.mouseScreenPosition2);
				break;
			case 16:
				GameObject par16 = (GameObject)Instantiate (bulletPrefabs, new Vector3 (tranformBullet [15].position.x, tranformBullet [15].position.y, 0), Quaternion.identity);
				par16.SendMessage ("RunBullet", Rifle2DPlayer2.mouseScreenPosition2);
				break;
			case 17:
				GameObject par17 = (GameObject)Instantiate (bulletPrefabs, new Vector3 (tranformBullet [16].position.x, tranformBullet [16].position.y, 0), Quaternion.identity);
				par17.SendMessage ("RunBullet", Rifle2DPlayer2.mouseScreenPosition2);
				break;
			case 18:
				GameObject par18 = (GameObject)Instantiate (bulletPrefabs, new Vector3 (tranformBullet [17].position.x, tranformBullet [17].position.y, 0), Quaternion.identity);
				par18.SendMessage ("RunBullet", Rifle2DPlayer2.mouseScreenPosition2);
				break;
			case 19:
				GameObject par19 = (GameObject)Instantiate (bulletPrefabs, new Vector3 (tranformBullet [18].position.x, tranformBullet [18].position.y, 0), Quaternion.identity);
				par19.SendMessage ("RunBullet", Rifle2DPlayer2.mouseScreenPosition2);
				break;
			case 20:
				GameObject par20 = (GameObject)Instantiate (bulletPrefabs, new Vector3 (tranformBullet [19].position.x, tranformBullet [19].position.y, 0), Quaternion.identity);
				par20.SendMessage ("RunBullet", Rifle2DPlayer2.mouseScreenPosition2);
				break;
			case 21:
				GameObject par21 = (GameObject)Instantiate (bulletPrefabs, new Vector3 (tranformBullet [20].position.x, tranformBullet [20].position.y, 0), Quaternion.identity);
				par21.SendMessage ("RunBullet", Rifle2DPlayer2.mouseScreenPosition2);
				break;
			case 22:
				GameObject par22 = (GameObject)Instantiate (bulletPrefabs, new Vector3 (tranformBullet [21].position.x, tranformBullet [21].position.y, 0), Quaternion.identity);
				par22.SendMessage ("RunBullet", Rifle2DPlayer2.mouseScreenPosition2);
				break;
			case 23:
				GameObject par23 = (GameObject)Instantiate (bulletPrefabs, new Vector3 (tranformBullet [22].position.x, tranformBullet [22].position.y, 0), Quaternion.identity);
				par23.SendMessage ("RunBullet", Rifle2DPlayer2.mouseScreenPosition2);
				break;
			case 24:
				GameObject par24 = (GameObject)Instantiate (bulletPrefabs, new Vector3 (tranformBullet [23].position.x, tranformBullet [23].position.y, 0), Quaternion.identity);
				par24.SendMessage ("RunBullet", Rifle2DPlayer2.mouseScreenPosition2);
				break;
			case 25:
				GameObject par25 = (GameObject)Instantiate (bulletPrefabs, new Vector3 (tranformBullet [24].position.x, tranformBullet [24].position.y, 0), Quaternion.identity);
				par25.SendMessage ("RunBullet", Rifle2DPlayer2.mouseScreenPosition2);
				break;
			case 26:
				GameObject par26 = (GameObject)Instantiate (bulletPrefabs, new Vector3 (tranformBullet [25].position.x, tranformBullet [25].position.y, 0), Quaternion.identity);
				par26.SendMessage ("RunBullet", Rifle2DPlayer2.mouseScreenPosition2);
				break;
			case 27:
				GameObject par27 = (GameObject)Instantiate (bulletPrefabs, new Vector3 (tranformBullet [26].position.x, tranformBullet [26].position.y, 0), Quaternion.identity);
				par27.SendMessage ("RunBullet", Rifle2DPlayer2.mouseScreenPosition2);
				break;
			case 28:
				GameObject par28 = (GameObject)Instantiate (bulletPrefabs, new Vector3 (tranformBullet [27].position.x, tranformBullet [27].position.y, 0), Quaternion.identity);
				par28.SendMessage ("RunBullet", Rifle2DPlayer2.mouseScreenPosition2);
				break;
			case 29:
				GameObject par29 = (GameObject)Instantiate (bulletPrefabs, new Vector3 (tranformBullet [28].position.x, tranformBullet [28].position.y, 0), Quaternion.identity);
				par29.SendMessage ("RunBullet", Rifle2DPlayer2.mouseScreenPosition2);
				break;
			case 30:
				GameObject par30 = (GameObject)Instantiate (bulletPrefabs, new Vector3 (tranformBullet [29].position.x, tranformBullet [29].position.y, 0), Quaternion.identity);
				par30.SendMessage ("RunBullet", Rifle2DPlayer2.mouseScreenPosition2);
				break;
			case 31:
				GameObject par31 = (GameObject)Instantiate (bulletPrefabs, new Vector3 (tranformBullet [30].position.x, tranformBullet [30].position.y, 0), Quaternion.identity);
				par31.SendMessage ("RunBullet", Rifle2DPlayer2.mouseScreenPosition2);
				break;
			case 32:
				GameObject par32 = (GameObject)Instantiate (bulletPrefabs, new Vector3 (tranformBullet [31].position.x, tranformBullet [31].position.y, 0), Quaternion.identity);
				par32.SendMessage ("RunBullet", Rifle2DPlayer2.mouseScreenPosition2);
				break;


				}

			// The casing uses the prefab's own transform and receives the raw idle value, not a
			// position, through RunBullet.
			GameObject casquil = Instantiate (casquillo);
			casquil.SendMessage ("RunBullet", numIdle2);


			// Skips only the sound if the death flag is set; the bullet and casing already exist.
			if (!PlayerPcAnimationManager._muerte) {
				disparoAudio.Play ();
			}
		}
		}


	/// <summary>
	/// Sets the firing lock again; reachable by name through Invoke or SendMessage.
	/// </summary>
	void VengaTrue(){
				venga=true;
	}
	/// <summary>
	/// Target of the two-second Invoke in Awake; clears the startup lock.
	/// </summary>
	void VengaFalse(){
				venga=false;
	}
}
