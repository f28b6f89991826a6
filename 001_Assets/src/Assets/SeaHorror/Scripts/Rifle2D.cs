/*
 * Aims the player's weapon at the mouse or at a gamepad-driven pointer, fires rifle bullets with a
 * cooldown, and throws grenades, TNT or rockets according to the weapon name held in
 * SelectWeapon.armaSeleccionada. Update turns the object toward the aim point stored in the static
 * mouseScreenPosition, FixedUpdate decides from the aim point whether a grenade target is in
 * range, and OnGUI draws the matching crosshair. Fire presses are read from the legacy Input on
 * Android and in the Windows editor and from the Rewired player elsewhere. Static flags shared by
 * all instances (_clickDisparoActive, _lanzaGranada, RangoGranada, granadasActivas) gate shooting
 * and throwing, and the HUD face is driven by SendMessage calls to mamboCara.
 */
using UnityEngine;
using System.Collections;
using Rewired;

public class Rifle2D : MonoBehaviour {
    /// <summary>
    /// Overwritten at the start of every InstanciarBala from one of the two level-3 prefabs below,
    /// so a value assigned anywhere else does not last until the next shot.
    /// </summary>
    private GameObject bulletPrefabs;
    public GameObject bulletNivel3PrefabsSiColision;
    public GameObject bulletNivel3PrefabsNoColision;
	public GameObject granadaPrefabs;
    public GameObject tntPrefabs;
	public GameObject bazokaPrefabs;
    /// <summary>
    /// Seconds since the last rifle shot. It grows each Update and resets to 0 on a shot, so with
    /// tiempoEspera at 0.3 a shot needs more than 0.3 s since the previous one.
    /// </summary>
    private float contador;
    public float velocidad = 300f;
    public float tiempoEspera = 0.3f;
    /// <summary>
    /// True while a throw is in progress. It is set on a throw and cleared by lanzarGranada, and
    /// while it is set any new grenade, TNT or rocket throw is refused.
    /// </summary>
    public static bool _lanzaGranada;
    /// <summary>
    /// _clickDisparoActive must be true for any shot or throw, and _punteroOff hides the OnGUI
    /// crosshair. Both are static, so every instance shares them, and Awake resets them.
    /// </summary>
    public static bool _clickDisparoActive,_punteroOff;
    private Animator animadorPlayer;
    private SpriteRenderer spriteRenderer;
    public Sprite[] sprite;
    private Sprite _sprite;
    /// <summary>
    /// Floored idle-animation value and the sprite index derived from it, both maintained by
    /// ValorGranada.
    /// </summary>
    private int valorInt;
    private int valorGranada;
    public GameObject objetivoGranada;
    /// <summary>
    /// Blocks rifle fire while true. Awake sets it and schedules VengaFalse 2 s later, so the rifle
    /// cannot fire during its first two seconds.
    /// </summary>
    private bool venga;
    public float horizontalSpeed = 2f;
    public Texture2D cursorTexture;
    /// <summary>
    /// Index 0 is drawn while the aim point is out of grenade range and index 1 while it is in
    /// range, so the array needs at least two entries.
    /// </summary>
    public Texture2D[] granadaTexture;
    Texture2D _granadaTexture;
    public Transform puntero;
    /// <summary>
    /// Muzzle points indexed by the idle-animation value minus one. InstanciarBala reads indices 0
    /// to 31, so all 32 entries are needed to cover every case.
    /// </summary>
    public Transform[] tranformBullet;
    /// <summary>
    /// Holds a world-space aim point. It is set each Update, either directly or through
    /// MirarPuntero, and every spawned bullet receives it as its RunBullet argument.
    /// </summary>
    public static Vector2 mouseScreenPosition;
    public int CrosshairSizeX = 50;
    public int CrosshairSizeY = 50;
    private bool bulletNoColision;
    /// <summary>
    /// Records that the face has already been set back to normal since the last AnimarHud.
    /// tiempoHud holds the level time of that call.
    /// </summary>
    private bool normalHecho;
    public GameObject mamboCara;
    private float tiempoHud;
    public float native_width = 1920;
    public float native_height = 1080;
    public float Speed360 = 10.0f;
    private Player playerRewired;
    public int playerId;
    public float granadaRate = 4.5f;
    /// <summary>
    /// Recomputed every FixedUpdate: true when the aim point is closer than granadaRate. A grenade
    /// throw is allowed only while it is true.
    /// </summary>
    public static bool RangoGranada;
    AudioSource errorGranada;
    /// <summary>
    /// Static switch that is checked only for the Granada weapon. The Tnt and Bazoka branches
    /// ignore it.
    /// </summary>
    public static bool granadasActivas = true;


    void Awake() {
        // Rewired player whose Fire button is read on every platform except Android and the
        // Windows editor.
        playerRewired = ReInput.players.GetPlayer(playerId);

        Rifle2D._clickDisparoActive = true;
        Rifle2D._lanzaGranada = false;
        normalHecho = false;
        // The Animator and SpriteRenderer come from this object or a parent. ValorGranada writes
        // the idle sprite into that renderer.
        animadorPlayer = gameObject.GetComponentInParent<Animator>();
        spriteRenderer = transform.GetComponentInParent<SpriteRenderer>();
        venga = true;
        Invoke("VengaFalse", 2);
        bulletNoColision = false;
        _punteroOff = false;
        if (mamboCara == null)
        {
            Debug.Log("Debes de agregar Mambo Cara a Rifle2D script");
        }
        // Starts with the out-of-range crosshair until FixedUpdate compares distances.
        _granadaTexture = granadaTexture[0];
        // This AudioSource plays when a grenade throw is refused because the target is out of
        // range.
        errorGranada = GetComponent<AudioSource>();
    }
    /// <summary>
    /// Keeps the normal collision bullet prefab while a power-up replaces it.
    /// </summary>
    private GameObject almacen;
    /// <summary>
    /// Static, so a power-up on one instance changes the casing prefab used by every instance.
    /// </summary>
    private static bool puBulllet;
    public GameObject BulletPu;
    public GameObject casquillo;
    public GameObject casquilloPu;
    void Update()
    {
        // Aim only follows input while the player has control. Otherwise the last direction and
        // mouseScreenPosition are kept.
        if (PlayerPcAnimationManager.controlJugador)
        {
            if (!DetectJoystickPC.mandoDetectado)
            {
                // Converts the screen pointer to world space. Assigning the Vector3 result to a
                // Vector2 drops z, and setting transform.up turns the object's local y axis toward
                // the point.
                mouseScreenPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);

                Vector2 direction = mouseScreenPosition - (Vector2)transform.position;
                transform.up = direction.normalized;
            }
            else
            {
                MirarPuntero();
            }
        }
        // Throws are checked before the rifle. lanzamientoGranada acts only for the Granada, Tnt
        // and Bazoka weapons, while the rifle needs AK 47, so one Fire press triggers at most one
        // of them.
        lanzamientoGranada();

        ValorGranada();
        contador += Time.deltaTime;
        // Android and the Windows editor read the legacy Input Fire button; every other platform
        // reads the Rewired player.
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.WindowsEditor)
        {
            // Requires the cooldown to have passed, a living player with control, AK 47 selected,
            // no caida animation, the start-up block over and VariablesGlobales.cocodrilo false.
            if (Input.GetButtonDown("Fire") && Rifle2D._clickDisparoActive && contador > tiempoEspera && !PlayerPcAnimationManager._muerte && PlayerPcAnimationManager.controlJugador && SelectWeapon.armaSeleccionada == "AK 47" && !animadorPlayer.GetBool("caida") && !venga && !VariablesGlobales.cocodrilo)
            {
                InstanciarBala();
                // When InstanciarBala fires it has already scheduled AnimarHud at 0.001 s, so this
                // 0.2 s call is normally skipped.
                if(!IsInvoking("AnimarHud"))
                    Invoke("AnimarHud", 0.2f);
                // contador keeps growing between shots, so the first press after a pause fires at
                // once.
                contador = 0;
            } 
        }
        else
        {
            // Same conditions as the branch above, with the button read from Rewired.
            if (contador > tiempoEspera && !PlayerPcAnimationManager._muerte && PlayerPcAnimationManager.controlJugador &&
                   playerRewired.GetButtonDown("Fire") && Rifle2D._clickDisparoActive && SelectWeapon.armaSeleccionada == "AK 47"
                   && !animadorPlayer.GetBool("caida") && !venga && !VariablesGlobales.cocodrilo)
            {
                InstanciarBala();
                if (!IsInvoking("AnimarHud"))
                    Invoke("AnimarHud", 0.2f);
                contador = 0;
            }
        }

        // Sets the face back to normal once, 0.6 s after the last AnimarHud; normalHecho stops the
        // message from being sent every frame. Example: AnimarHud at 10.0 s resets the face on the
        // first frame after 10.6 s.
        if (!PlayerPcAnimationManager._muerte && PlayerPcAnimationManager.controlJugador && mamboCara.activeInHierarchy && Time.timeSinceLevelLoad - tiempoHud > 0.6f && !normalHecho)
        {
            mamboCara.SendMessage("ManagerCara", "normal");
            normalHecho = true;
        }
    }
    void FixedUpdate()
    {
        // Mouse mode measures range to mouseScreenPosition, and gamepad mode measures it to the
        // puntero transform. Example with granadaRate 4.5: a target 3 units away sets RangoGranada
        // and the in-range texture, while one 5 units away clears both.
        if (!DetectJoystickPC.mandoDetectado)
        {
            if (Vector2.Distance(transform.position, mouseScreenPosition) < granadaRate)
            {
                _granadaTexture = granadaTexture[1];
                RangoGranada = true;
            }
            else
            {
                RangoGranada = false;
                _granadaTexture = granadaTexture[0];
            }
        }
        else if(DetectJoystickPC.mandoDetectado)
        {
            if (Vector2.Distance(transform.position, puntero.position) < granadaRate)
            {
                _granadaTexture = granadaTexture[1];
                RangoGranada = true;
            }
            else
            {
                RangoGranada = false;
                _granadaTexture = granadaTexture[0];
            }
        }
    }
    /// <summary>
    /// Gamepad aiming: copies the pointer's position into the shared aim point so bullets target
    /// it, then turns toward it.
    /// </summary>
    private void MirarPuntero()
    {
        mouseScreenPosition = puntero.position;
        Vector2 direction = mouseScreenPosition - (Vector2)transform.position;
        transform.up = direction.normalized;
    }

    /// <summary>
    /// Handles Fire for thrown weapons. Granada needs granadasActivas and RangoGranada, and an
    /// out-of-range press plays errorGranada unless the sound is already playing. Tnt and Bazoka
    /// have no range check; they send ControlJugadorOff to the parent and set the face to agresiva
    /// directly. Every branch refuses a press while _lanzaGranada is true.
    /// </summary>
    private void lanzamientoGranada()
    {
        if (SelectWeapon.armaSeleccionada == "Granada" && PlayerPcAnimationManager.controlJugador && Rifle2D.granadasActivas)
        {

            if (Rifle2D._clickDisparoActive)
            {
                if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.WindowsEditor)
                {
                    if (Input.GetButtonDown("Fire") && !animadorPlayer.GetBool("caida") && !Rifle2D._lanzaGranada)
                    {
                        if (RangoGranada)
                        {
                            // The coroutine runs synchronously up to its first yield, so it still
                            // sees _lanzaGranada as false and spawns the grenade. Setting the flag
                            // before this call would make aniLanzarGranada throw nothing.
                            StartCoroutine(aniLanzarGranada());
                            Rifle2D._lanzaGranada = true;
                            if (!IsInvoking("AnimarHud"))
                                Invoke("AnimarHud", 0.2f);
                        }
                        else if(!errorGranada.isPlaying)
                        {
                            errorGranada.Play();
                        }
                    }
                }
                else
                {
                    if (playerRewired.GetButtonDown("Fire") && !animadorPlayer.GetBool("caida") && !Rifle2D._lanzaGranada)
                    {
                        if (RangoGranada)
                        {
                            StartCoroutine(aniLanzarGranada());
                            Rifle2D._lanzaGranada = true;
                            if (!IsInvoking("AnimarHud"))
                                Invoke("AnimarHud", 0.2f);
                        }
                        else if (!errorGranada.isPlaying)
                        {
                            errorGranada.Play();
                        }
                    }
                }
            }
        }
		else if (SelectWeapon.armaSeleccionada == "Tnt" && PlayerPcAnimationManager.controlJugador) {
			
			if (Rifle2D._clickDisparoActive){
				if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.WindowsEditor) {
					if (Input.GetButtonDown ("Fire") && !animadorPlayer.GetBool ("caida") && !Rifle2D._lanzaGranada) {

						transform.parent.gameObject.SendMessage("ControlJugadorOff");

						StartCoroutine (aniLanzarGranada ());
                        mamboCara.SendMessage("ManagerCara", "agresiva");
						Rifle2D._lanzaGranada = true;
					}
				}else{
                    if (playerRewired.GetButtonDown("Fire") && !animadorPlayer.GetBool("caida") && !Rifle2D._lanzaGranada)
                    {
                        transform.parent.gameObject.SendMessage("ControlJugadorOff");

						StartCoroutine (aniLanzarGranada ());
                        mamboCara.SendMessage("ManagerCara","agresiva");
						Rifle2D._lanzaGranada = true;
					}
				}
			}
		}

		else if (SelectWeapon.armaSeleccionada == "Bazoka" && PlayerPcAnimationManager.controlJugador &&  Rifle2D._clickDisparoActive){

            if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.WindowsEditor)
            {
                if (Input.GetButtonDown ("Fire") && !animadorPlayer.GetBool ("caida") && !Rifle2D._lanzaGranada) {
                    transform.parent.gameObject.SendMessage("ControlJugadorOff");

                    StartCoroutine (aniLanzarGranada ());
                    mamboCara.SendMessage("ManagerCara", "agresiva");
                    Rifle2D._lanzaGranada = true;
                }
            }else{
                if (playerRewired.GetButtonDown("Fire") && !animadorPlayer.GetBool("caida") && !Rifle2D._lanzaGranada)
                {
                    transform.parent.gameObject.SendMessage("ControlJugadorOff");

                    StartCoroutine (aniLanzarGranada ());
                    mamboCara.SendMessage("ManagerCara", "agresiva");
                    Rifle2D._lanzaGranada = true;
                }
            }
		}
    }

	/// <summary>
	/// Plays the throw animation and spawns the projectile for the selected weapon, then starts the
	/// lanzarGranada reset and takes one from the matching ManagerWeapon counter. The grenade
	/// spawns immediately at the parent's position, while TNT and rockets spawn through Invoke 0.3
	/// s later. The animator flags reset after a 0.05 s wait, and the counter is decremented after
	/// that wait.
	/// </summary>
	IEnumerator aniLanzarGranada(){

		if (SelectWeapon.armaSeleccionada == "Granada") {
            
			if (!Rifle2D._lanzaGranada) {
				animadorPlayer.SetBool ("lanzarGranada", true);
				GameObject granada = Instantiate (granadaPrefabs);
				granada.transform.position = new Vector2 (transform.parent.position.x, transform.parent.position.y);
				yield return new WaitForSeconds (0.05f);
				animadorPlayer.SetBool ("idle", true);
				animadorPlayer.SetBool ("lanzarGranada", false);
				animadorPlayer.SetBool ("run", false);
				StartCoroutine (lanzarGranada ());
				ManagerWeapon.contadorGranadas --;
			}
		}
		else if (SelectWeapon.armaSeleccionada == "Tnt") {
            animadorPlayer.SetBool ("tntActivar", true);
            // Invoke runs independently of this coroutine, so the TNT still appears 0.3 s later
            // even though the animation flags reset after 0.05 s.
            Invoke("InstanciarTnt",0.3f);
			yield return new WaitForSeconds (0.05f);
			animadorPlayer.SetBool ("idle", true);
			animadorPlayer.SetBool ("tntActivar",false);
			animadorPlayer.SetBool ("run", false);

			StartCoroutine (lanzarGranada ());
			ManagerWeapon.contadorTnt --;
		}

		//Lanza cohete
		else if (SelectWeapon.armaSeleccionada == "Bazoka") {
			animadorPlayer.SetBool ("bazokaActivar", true);
			Invoke("InstanciarBazoka",0.3f);
			yield return new WaitForSeconds (0.05f);
			animadorPlayer.SetBool ("idle", true);
			animadorPlayer.SetBool ("bazokaActivar",false);
			animadorPlayer.SetBool ("run", false);

			StartCoroutine (lanzarGranada ());
			ManagerWeapon.contadorBazoka --;
		}
	}
    /// <summary>
    /// Spawns the TNT 0.35 units above the parent's position, with no rotation.
    /// </summary>
    void InstanciarTnt()
    {
        Instantiate(tntPrefabs, new Vector2(transform.parent.position.x, transform.parent.position.y + 0.35f), Quaternion.identity);

    }

	void InstanciarBazoka(){
        Instantiate(bazokaPrefabs, new Vector2(transform.parent.position.x, transform.parent.position.y), Quaternion.identity);
	}

    /// <summary>
    /// Clears the shared throw lock. Because this coroutine starts after the 0.05 s wait in
    /// aniLanzarGranada, throws end up at least about 1.55 s apart.
    /// </summary>
    IEnumerator lanzarGranada()
    {
        yield return new WaitForSeconds(1.5f);
        Rifle2D._lanzaGranada = false;
    }


    /// <summary>
    /// Maps the idle value to a sprite index, two values per sprite: valorInt 1-2 give 0, 3-4 give
    /// 1, and so on up to 31-32, which give 15. valorInt is refreshed only after the mapping, so
    /// each frame uses the previous frame's value. Example: _valorAnimacionIdle 5.7 floors to 5,
    /// and on the next frame 5 - 1 = 4 selects sprite[2]. Values outside 1-32 leave the index
    /// unchanged, and the sprite is not written while the standby flag is set.
    /// </summary>
    void ValorGranada()
    {
        if (valorInt - 1 == 0 || valorInt - 1 == 1) { valorGranada = 0; }
        if (valorInt - 1 == 2 || valorInt - 1 == 3) { valorGranada = 1; }
        if (valorInt - 1 == 4 || valorInt - 1 == 5) { valorGranada = 2; }
        if (valorInt - 1 == 6 || valorInt - 1 == 7) { valorGranada = 3; }
        if (valorInt - 1 == 8 || valorInt - 1 == 9) { valorGranada = 4; }
        if (valorInt - 1 == 10 || valorInt - 1 == 11) { valorGranada = 5; }
        if (valorInt - 1 == 12 || valorInt - 1 == 13) { valorGranada = 6; }
        if (valorInt - 1 == 14 || valorInt - 1 == 15) { valorGranada = 7; }
        if (valorInt - 1 == 16 || valorInt - 1 == 17) { valorGranada = 8; }
        if (valorInt - 1 == 18 || valorInt - 1 == 19) { valorGranada = 9; }
        if (valorInt - 1 == 20 || valorInt - 1 == 21) { valorGranada = 10; }
        if (valorInt - 1 == 22 || valorInt - 1 == 23) { valorGranada = 11; }
        if (valorInt - 1 == 24 || valorInt - 1 == 25) { valorGranada = 12; }
        if (valorInt - 1 == 26 || valorInt - 1 == 27) { valorGranada = 13; }
        if (valorInt - 1 == 28 || valorInt - 1 == 29) { valorGranada = 14; }
        if (valorInt - 1 == 30 || valorInt - 1 == 31) { valorGranada = 15; }

        valorInt = Mathf.FloorToInt(PlayerPcAnimationManager._valorAnimacionIdle);
        _sprite = sprite[valorGranada];
        if(!animadorPlayer.GetBool("standby"))
        spriteRenderer.sprite = _sprite;
    }

    /// <summary>
    /// Selects the no-collision bullet for later shots; the change is read at the next
    /// InstanciarBala.
    /// </summary>
    void CambiarTipoBullet(bool tipo)
    {
        if (tipo)
        {
            bulletNoColision = true;
        }
        else
        {
            bulletNoColision = false;
        }
    }

    /// <summary>
    /// Sets the face to agresiva and records the time, so Update sets it back to normal 0.6 s
    /// later.
    /// </summary>
    void AnimarHud()
    {
        mamboCara.SendMessage("ManagerCara", "agresiva");
        tiempoHud = Time.timeSinceLevelLoad;
        normalHecho = false;
    }
    /// <summary>
    /// Draws the crosshair only in mouse mode while _punteroOff is false, using the range-dependent
    /// grenade texture when Granada is selected.
    /// </summary>
    void OnGUI()
    {
        // Compute a fixed screen scaling factor
        if (!DetectJoystickPC.mandoDetectado && !_punteroOff)
        {
            // Scales the GUI from the reference resolution to the screen. Example: a 1280x720
            // screen gives rx = ry = 0.667, so a 50x50 crosshair draws at about 33x33 pixels.
            float rx = Screen.width / native_width;
            float ry = Screen.height / native_height;
            GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(rx, ry, 1));

            if(SelectWeapon.armaSeleccionada == "Granada")
            {
                // The rectangle is offset by half of cursorTexture's size but sized by
                // CrosshairSizeX and CrosshairSizeY.
                GUI.DrawTexture(new Rect(Event.current.mousePosition.x - cursorTexture.width / 2,
                                     Event.current.mousePosition.y - cursorTexture.height / 2,
                                     CrosshairSizeX, CrosshairSizeY), _granadaTexture);
            }
                else
            {
                GUI.DrawTexture(new Rect(Event.current.mousePosition.x - cursorTexture.width / 2,
                                 Event.current.mousePosition.y - cursorTexture.height / 2,
                                 CrosshairSizeX, CrosshairSizeY), cursorTexture);
            }
        }
    }

    /// <summary>
    /// Spawns one bullet at the muzzle point matching the idle value and aims it at
    /// mouseScreenPosition through RunBullet, then spawns a casing and plays the shot sound. The
    /// cast truncates: a value of 7.9 gives case 7 and tranformBullet[6]. Values outside 1-32 spawn
    /// no bullet, but the casing and sound still follow.
    /// </summary>
    void InstanciarBala()
    {
        // The prefab is chosen fresh on every shot, so CambiarTipoBullet and the power-up swap
        // take effect on the next shot.
        if (bulletNoColision)
        {
            bulletPrefabs = bulletNivel3PrefabsNoColision;
        }
        else
        {
            bulletPrefabs = bulletNivel3PrefabsSiColision;
        }

        if (PlayerPcAnimationManager.controlJugador && Rifle2D._clickDisparoActive)
        {
            if (!IsInvoking("AnimarHud"))
                Invoke("AnimarHud", 0.001f);
            int opcionArma = (int)PlayerPcAnimationManager._valorAnimacionIdle;
            switch (opcionArma)
            {
                case 1: GameObject bala1 = (GameObject)Instantiate(bulletPrefabs, new Vector3(tranformBullet[0].position.x, tranformBullet[0].position.y, 0.0f), Quaternion.identity);
                    bala1.SendMessage("RunBullet", Rifle2D.mouseScreenPosition);
                    break;
                case 2: GameObject bala2 = (GameObject)Instantiate(bulletPrefabs, new Vector3(tranformBullet[1].position.x, tranformBullet[1].position.y, 0.0f), Quaternion.identity);
                    bala2.SendMessage("RunBullet", Rifle2D.mouseScreenPosition);
                    break;
                case 3: GameObject bala3 = (GameObject)Instantiate(bulletPrefabs, new Vector3(tranformBullet[2].position.x, tranformBullet[2].position.y, 0.0f), Quaternion.identity);
                    bala3.SendMessage("RunBullet", Rifle2D.mouseScreenPosition);
                    break;
                case 4: GameObject bala4 = (GameObject)Instantiate(bulletPrefabs, new Vector3(tranformBullet[3].position.x, tranformBullet[3].position.y, 0.0f), Quaternion.identity);
                    bala4.SendMessage("RunBullet", Rifle2D.mouseScreenPosition);
                    break;
                case 5: GameObject bala5 = (GameObject)Instantiate(bulletPrefabs, new Vector3(tranformBullet[4].position.x, tranformBullet[4].position.y, 0.0f), Quaternion.identity);
                    bala5.SendMessage("RunBullet", Rifle2D.mouseScreenPosition);
                    break;
                case 6: GameObject bala6 = (GameObject)Instantiate(bulletPrefabs, new Vector3(tranformBullet[5].position.x, tranformBullet[5].position.y, 0.0f), Quaternion.identity);
                    bala6.SendMessage("RunBullet", Rifle2D.mouseScreenPosition);
                    break;
                case 7: GameObject bala7 = (GameObject)Instantiate(bulletPrefabs, new Vector3(tranformBullet[6].position.x, tranformBullet[6].position.y, 0.0f), Quaternion.identity);
                    bala7.SendMessage("RunBullet", Rifle2D.mouseScreenPosition);
                    break;
                case 8: GameObject bala8 = (GameObject)Instantiate(bulletPrefabs, new Vector3(tranformBullet[7].position.x, tranformBullet[7].position.y, 0.0f), Quaternion.identity);
                    bala8.SendMessage("RunBullet", Rifle2D.mouseScreenPosition);
                    break;
                case 9: GameObject bala9 = (GameObject)Instantiate(bulletPrefabs, new Vector3(tranformBullet[8].position.x, tranformBullet[8].position.y, 0.0f), Quaternion.identity);
                    bala9.SendMessage("RunBullet", Rifle2D.mouseScreenPosition);
                    break;
                case 10: GameObject bala10 = (GameObject)Instantiate(bulletPrefabs, new Vector3(tranformBullet[9].position.x, tranformBullet[9].position.y, 0.0f), Quaternion.identity);
                    bala10.SendMessage("RunBullet", Rifle2D.mouseScreenPosition);
                    break;
                case 11: GameObject bala11 = (GameObject)Instantiate(bulletPrefabs, new Vector3(tranformBullet[10].position.x, tranformBullet[10].position.y, 0.0f), Quaternion.identity);
                    bala11.SendMessage("RunBullet", Rifle2D.mouseScreenPosition);
                    break;
                case 12: GameObject bala12 = (GameObject)Instantiate(bulletPrefabs, new Vector3(tranformBullet[11].position.x, tranformBullet[11].position.y, 0.0f), Quaternion.identity);
                    bala12.SendMessage("RunBullet", Rifle2D.mouseScreenPosition);
                    break;
                case 13: GameObject bala13 = (GameObject)Instantiate(bulletPrefabs, new Vector3(tranformBullet[12].position.x, tranformBullet[12].position.y, 0.0f), Quaternion.identity);
                    bala13.SendMessage("RunBullet", Rifle2D.mouseScreenPosition);
                    break;
                case 14: GameObject bala14 = (GameObject)Instantiate(bulletPrefabs, new Vector3(tranformBullet[13].position.x, tranformBullet[13].position.y, 0.0f), Quaternion.identity);
                    bala14.SendMessage("RunBullet", Rifle2D.mouseScreenPosition);
                    break;
                case 15: GameObject bala15 = (GameObject)Instantiate(bulletPrefabs, new Vector3(tranformBullet[14].position.x, tranformBullet[14].position.y, 0.0f), Quaternion.identity);
                    bala15.SendMessage("RunBullet", Rifle2D.mouseScreenPosition);
                    break;
                case 16: GameObject bala16 = (GameObject)Instantiate(bulletPrefabs, new Vector3(tranformBullet[15].position.x, tranformBullet[15].position.y, 0.0f), Quaternion.identity);
                    bala16.SendMessage("RunBullet", Rifle2D.mouseScreenPosition);
                    break;
                case 17: GameObject bala17 = (GameObject)Instantiate(bulletPrefabs, new Vector3(tranformBullet[16].position.x, tranformBullet[16].position.y, 0.0f), Quaternion.identity);
                    bala17.SendMessage("RunBullet", Rifle2D.mouseScreenPosition);
                    break;
                case 18: GameObject bala18 = (GameObject)Instantiate(bulletPrefabs, new Vector3(tranformBullet[17].position.x, tranformBullet[17].position.y, 0.0f), Quaternion.identity);
                    bala18.SendMessage("RunBullet", Rifle2D.mouseScreenPosition);
                    break;
                case 19: GameObject bala19 = (GameObject)Instantiate(bulletPrefabs, new Vector3(tranformBullet[18].position.x, tranformBullet[18].position.y, 0.0f), Quaternion.identity);
                    bala19.SendMessage("RunBullet", Rifle2D.mouseScreenPosition);
                    break;
                case 20: GameObject bala20 = (GameObject)Instantiate(bulletPrefabs, new Vector3(tranformBullet[19].position.x, tranformBullet[19].position.y, 0.0f), Quaternion.identity);
                    bala20.SendMessage("RunBullet", Rifle2D.mouseScreenPosition);
                    break;
                case 21: GameObject bala21 = (GameObject)Instantiate(bulletPrefabs, new Vector3(tranformBullet[20].position.x, tranformBullet[20].position.y, 0.0f), Quaternion.identity);
                    bala21.SendMessage("RunBullet", Rifle2D.mouseScreenPosition);
                    break;
                case 22: GameObject bala22 = (GameObject)Instantiate(bulletPrefabs, new Vector3(tranformBullet[21].position.x, tranformBullet[21].position.y, 0.0f), Quaternion.identity);
                    bala22.SendMessage("RunBullet", Rifle2D.mouseScreenPosition);
                    break;
                case 23: GameObject bala23 = (GameObject)Instantiate(bulletPrefabs, new Vector3(tranformBullet[22].position.x, tranformBullet[22].position.y, 0.0f), Quaternion.identity);
                    bala23.SendMessage("RunBullet", Rifle2D.mouseScreenPosition);
                    break;
                case 24: GameObject bala24 = (GameObject)Instantiate(bulletPrefabs, new Vector3(tranformBullet[23].position.x, tranformBullet[23].position.y, 0.0f), Quaternion.identity);
                    bala24.SendMessage("RunBullet", Rifle2D.mouseScreenPosition);
                    break;
                case 25: GameObject bala25 = (GameObject)Instantiate(bulletPrefabs, new Vector3(tranformBullet[24].position.x, tranformBullet[24].position.y, 0.0f), Quaternion.identity);
                    bala25.SendMessage("RunBullet", Rifle2D.mouseScreenPosition);
                    break;
                case 26: GameObject bala26 = (GameObject)Instantiate(bulletPrefabs, new Vector3(tranformBullet[25].position.x, tranformBullet[25].position.y, 0.0f), Quaternion.identity);
                    bala26.SendMessage("RunBullet", Rifle2D.mouseScreenPosition);
                    break;
                case 27: GameObject bala27 = (GameObject)Instantiate(bulletPrefabs, new Vector3(tranformBullet[26].position.x, tranformBullet[26].position.y, 0.0f), Quaternion.identity);
                    bala27.SendMessage("RunBullet", Rifle2D.mouseScreenPosition);
                    break;
                case 28: GameObject bala28 = (GameObject)Instantiate(bulletPrefabs, new Vector3(tranformBullet[27].position.x, tranformBullet[27].position.y, 0.0f), Quaternion.identity);
                    bala28.SendMessage("RunBullet", Rifle2D.mouseScreenPosition);
                    break;
                case 29: GameObject bala29 = (GameObject)Instantiate(bulletPrefabs, new Vector3(tranformBullet[28].position.x, tranformBullet[28].position.y, 0.0f), Quaternion.identity);
                    bala29.SendMessage("RunBullet", Rifle2D.mouseScreenPosition);
                    break;
                case 30: GameObject bala30 = (GameObject)Instantiate(bulletPrefabs, new Vector3(tranformBullet[29].position.x, tranformBullet[29].position.y, 0.0f), Quaternion.identity);
                    bala30.SendMessage("RunBullet", Rifle2D.mouseScreenPosition);
                    break;
                case 31: GameObject bala31 = (GameObject)Instantiate(bulletPrefabs, new Vector3(tranformBullet[30].position.x, tranformBullet[30].position.y, 0.0f), Quaternion.identity);
                    bala31.SendMessage("RunBullet", Rifle2D.mouseScreenPosition);
                    break;
                case 32: GameObject bala32 = (GameObject)Instantiate(bulletPrefabs, new Vector3(tranformBullet[31].position.x, tranformBullet[31].position.y, 0.0f), Quaternion.identity);
                    bala32.SendMessage("RunBullet", Rifle2D.mouseScreenPosition);
                    break;
            }
            
            // The casing receives opcionArma as its RunBullet argument; while the power-up is
            // active it comes from casquilloPu.
            if (puBulllet)
            {
                GameObject casquillo1 = (GameObject)Instantiate(casquilloPu);
                casquillo1.SendMessage("RunBullet", opcionArma);


            }
            else
            {
                GameObject casquillo2 = (GameObject)Instantiate(casquillo);
                casquillo2.SendMessage("RunBullet", opcionArma);

            }


            // The shot sound is skipped once the player has died; disparoAudio must be assigned.
            if (!PlayerPcAnimationManager._muerte)
            {
                disparoAudio.Play();
            }
        }
    }


    /// <summary>
    /// Sets the flag that blocks rifle fire; VengaFalse lifts it again.
    /// </summary>
    void VengaTrue()
    {
        venga = true;
    }

    void VengaFalse()
    {
        venga = false;
    }

    public AudioSource disparoAudio;

    /// <summary>
    /// Swaps the collision bullet prefab for BulletPu and switches casings to casquilloPu for 10 s,
    /// after which FinPowerUpRAtioFire restores the prefab kept in almacen. Only the collision
    /// prefab is swapped, so while bulletNoColision is set, shots keep using the no-collision
    /// prefab.
    /// </summary>
    void ActivarPowerUp()
    {
        puBulllet = true;
        almacen = bulletNivel3PrefabsSiColision;
        bulletNivel3PrefabsSiColision = BulletPu;
        Invoke("FinPowerUpRAtioFire",10);
        
    }

    void FinPowerUpRAtioFire()
    {
        puBulllet = false;
        bulletNivel3PrefabsSiColision = almacen;
    }
}
