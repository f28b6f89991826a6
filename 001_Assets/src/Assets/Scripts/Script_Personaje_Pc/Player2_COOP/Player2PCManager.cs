using UnityEngine;

/// <summary>
/// Second co-op player. Reads Rewired input for playerId, moves the transform, and drives run, idle
/// and a facing index on the animator from DirectionBullet2.direccionBullet2.
/// </summary>
public class Player2PCManager : MonoBehaviour {

	//Este es el declarador de variables para las animaciones del animador, esto nos recoge las animaciones y hace lo necesario para 
	//que se produzcan una a una cuando cambiemos de estado.
	public Animator animadorPC;

	//Estas son las variables para detectar el eje de controles y verificar que cuando la direccion es diferente de 0 aprieta alguna tecla.

	private Vector3 directionVector;

	//Esto es la velocidad a la que se va a mover el personaje
	public float speed = 0.9f;
	
	/// <summary>
	/// Static so other scripts can read this player's raw input. With two instances, whichever
	/// updates last wins.
	/// </summary>
	public static float axisH2;	
	public static float axisV2;

	private SpriteRenderer SPR;

	/// <summary>
	/// Static mirror of the animator's animacionIdle float. The switch keeps it between 1 and 32.
	/// </summary>
	public static float _valorAnimacionIdle2;

	public int playerId = 1;
	private Rewired.Player playerRewired;

	public GameObject mamboCara;

    public GameObject indicador;

    /// <summary>
    /// Runs through Invoke 0.1 s after Awake and shows indicador.
    /// </summary>
    void Consulta()
    {
        indicador.SetActive(true);
    }
				
	void Awake ()
	{	
        // Any scene that spawns this component is treated as co-op from Awake on.
        VariablesGlobales.cooperativo=true;
		//Cogemos el componente animador de el gameObject y le añadimos la variable animadorPc.

        Invoke("Consulta", 0.1f);

		playerRewired = Rewired.ReInput.players.GetPlayer (playerId);

		animadorPC = GetComponent<Animator> ();

		SPR = GetComponent<SpriteRenderer> ();

		// Starts facing index 1, so the idle blend has a valid value before any input.
		animadorPC.SetFloat ("animacionIdle", 1f);

		// Spawning this player forces footsteps and shot sounds on.
		VariablesGlobales.pisada = true;
		
		VariablesGlobales.sonidoDisparos = true;


		if (mamboCara == null) {
			Debug.Log ("Debes de agregar Mambo Cara a Mambo script");
		}
	
	}

    void ActivarGUI()
    {
        
    }

	/// <summary>
	/// Message handler that zeroes movement. Update rebuilds directionVector from input every
	/// frame, so this holds only until the next Update.
	/// </summary>
	void ResetAxis ()
	{

		directionVector = Vector3.zero;
	
	
	}

	void FixedUpdate ()
	{




	}
	
	// Update is called once per frame
	void Update ()
	{
		//Lectura de los valores que recibe la variable direccionBullet y que esta indica 

		//Chequeara que el valor de axisH y axisV sea el que es en rewired


		axisH2 = playerRewired.GetAxisRaw ("Horizontal2");
		axisV2 = playerRewired.GetAxisRaw ("Vertical2");



		//Cogemos la infomacion del eje X (horizontal) y del (Eje Z) vertical y se la asignamos a la varible Vector3 
		//para que aplique la direccion a donde le estamos diciendo al movimiento del personaje.
		directionVector = new Vector3 (axisH2, axisV2, 0f);

		// Moves in local space at speed units per second. The vector is not normalised, so input
		// (1,1) with speed 0.9 moves about 1.27 units per second.
		transform.Translate (directionVector * Time.deltaTime * speed); 
		
		//Si el directionVector es diferente de 0 es decir, cambiamos la posicion de estar quietos, es decir estar pulsando una tecla del teclado que sea movimiento hacia 
		// arriba, abajo,izquierda o derecha, activaremos la animacion run.
		if (directionVector != Vector3.zero) {
			//La animacion detener se desactivara por lo que pondremos el valor a false
			animadorPC.SetBool ("idle", false);
			
			//Si no se esta produciendo la animacion de caida, se produce la animacion de run.
			if (animadorPC.GetBool ("caida") == false) {
				//Activamos la animacion Run.
				animadorPC.SetBool ("run", true);
			}
		
            }
             else 
            {
               //Si no estas pulsando ninguna tecla o bien窶ヽn sea cualquier motivo la condicion de recibir los valores de axis sea despreciable, la animacion pasara a ser stop.
				animadorPC.SetBool ("run", false);
				//activaremos la animacion stop
				animadorPC.SetBool ("idle", true);

			}
		//Transferencia de valores al animador para que el animador pueda darnos las posiciones donde se colocara cada frame de animacion en el idle stop
		//para que la direccion de la animacion del personaje sea directa a la direccion donde se esta moviendo.
		animadorPC.SetFloat ("axisHO", axisH2);
		// If neither idle nor run ends up true, the switch below is skipped and the previous
		// facing index and flip stay.
		animadorPC.SetFloat ("axisVE", axisV2);
		//Chequeo por si se estan produciendo las animaciones idle o run por si el jugador para de golpe o cambia de direccion
		// tenga la animacion perfectamente modificada al modificar la direccion.

		if (animadorPC.GetBool ("idle") || animadorPC.GetBool("run")) {
			//Si al modificar la direccion de run o idle la direccionBullet2 es igual a 1, tocaremos en el idle el valor a 1,
			// tocaremos en el run el valor a 1,
			// tocaremos la variable interna que recoge el valor a 1.
			// y haremos el chequeo de si ha cambiado de direccion para situar el sprite exactamente donde tiene que ir.
			
			switch (DirectionBullet2.direccionBullet2) {
                
                // Maps the direction string to animacionIdle. "1" to "32" give their own number.
                // "111" to "888" give their single digit. "250" to "320" give 25 to 32. Any
                // unknown string changes nothing.
                case "1":
                    // _valorAnimacionIdle2 must always equal the animator's animacionIdle. Change
                    // both together when adding a case.
                    animadorPC.SetFloat("animacionIdle", 1f);
                    _valorAnimacionIdle2 = 1f;

                    //Chequeor flipX;
                    if (SPR.flipX == true)
                    {
                        SPR.flipX = false;
                    }

                    break;

                // Repeated-digit form of "1". The same pattern covers 2 to 8.
                case "111":
                    animadorPC.SetFloat("animacionIdle", 1f);
                    _valorAnimacionIdle2 = 1f;

                    //Chequeor flipX;
                    if (SPR.flipX == true)
                    {
                        SPR.flipX = false;
                    }

                    break;

                case "2":
                    animadorPC.SetFloat("animacionIdle", 2f);
                    _valorAnimacionIdle2 = 2f;

                    //Chequeor flipX;
                    if (SPR.flipX == true)
                    {
                        SPR.flipX = false;
                    }

                    break;

                case "222":
                    animadorPC.SetFloat("animacionIdle", 2f);
                    _valorAnimacionIdle2 = 2f;

                    //Chequeor flipX;
                    if (SPR.flipX == true)
                    {
                        SPR.flipX = false;
                    }

                    break;



                case "3":
                    animadorPC.SetFloat("animacionIdle", 3f);
                    _valorAnimacionIdle2 = 3f;

                    //chequeo de la rotacion
                    if (SPR.flipX == true)
                    {
                        SPR.flipX = false;
                    }

                    break;
                case "333":
                    animadorPC.SetFloat("animacionIdle", 3f);
                    _valorAnimacionIdle2 = 3f;

                    //chequeo de la rotacion
                    if (SPR.flipX == true)
                    {
                        SPR.flipX = false;
                    }

                    break;

                case "4":
                    animadorPC.SetFloat("animacionIdle", 4f);
                    _valorAnimacionIdle2 = 4f;

                    //chequeo de la rotacion
                    if (SPR.flipX == true)
                    {
                        SPR.flipX = false;
                    }

                    break;

                case "444":
                    animadorPC.SetFloat("animacionIdle", 4f);
                    _valorAnimacionIdle2 = 4f;

                    //chequeo de la rotacion
                    if (SPR.flipX == true)
                    {
                        SPR.flipX = false;
                    }

                    break;


                case "5":
                    animadorPC.SetFloat("animacionIdle", 5f);
                    _valorAnimacionIdle2 = 5f;

                    //Chequeor flipX;
                    if (SPR.flipX == true)
                    {
                        SPR.flipX = false;
                    }

                    break;

                case "555":
                    animadorPC.SetFloat("animacionIdle", 5f);
                    _valorAnimacionIdle2 = 5f;

                    //Chequeor flipX;
                    if (SPR.flipX == true)
                    {
                        SPR.flipX = false;
                    }

                    break;


                case "6":
                    animadorPC.SetFloat("animacionIdle", 6f);
                    _valorAnimacionIdle2 = 6f;

                    //Chequeor flipX;
                    if (SPR.flipX == true)
                    {
                        SPR.flipX = false;
                    }

                    break;

                case "666":
                    animadorPC.SetFloat("animacionIdle", 6f);
                    _valorAnimacionIdle2 = 6f;

                    //Chequeor flipX;
                    if (SPR.flipX == true)
                    {
                        SPR.flipX = false;
                    }

                    break;


                case "7":
                    animadorPC.SetFloat("animacionIdle", 7f);
                    _valorAnimacionIdle2 = 7f;

                    //chequeo de la rotacion
                    if (SPR.flipX == true)
                    {
                        SPR.flipX = false;
                    }

                    break;

                case "777":
                    animadorPC.SetFloat("animacionIdle", 7f);
                    _valorAnimacionIdle2 = 7f;

                    //chequeo de la rotacion
                    if (SPR.flipX == true)
                    {
                        SPR.flipX = false;
                    }

                    break;

                case "8":
                    animadorPC.SetFloat("animacionIdle", 8f);
                    _valorAnimacionIdle2 = 8f;

                    //chequeo de la rotacion
                    if (SPR.flipX == true)
                    {
                        SPR.flipX = false;
                    }

                    break;

                case "888":
                    animadorPC.SetFloat("animacionIdle", 8f);
                    _valorAnimacionIdle2 = 8f;

                    //chequeo de la rotacion
                    if (SPR.flipX == true)
                    {
                        SPR.flipX = false;
                    }

                    break;

                // "9" has no three-digit alias. Only "9" reaches this value.
                case "9":
                    animadorPC.SetFloat("animacionIdle", 9f);
                    _valorAnimacionIdle2 = 9f;

                    //chequeo de la rotacion
                    if (SPR.flipX == true)
                    {
                        SPR.flipX = false;
                    }

                    break;

                // From here up, each plain string maps to its own number.
                case "10":
                    animadorPC.SetFloat("animacionIdle", 10f);
                    _valorAnimacionIdle2 = 10f;

                    //Chequeor flipX;
                    if (SPR.flipX == true)
                    {
                        SPR.flipX = false;
                    }

                    break;


                case "11":
                    animadorPC.SetFloat("animacionIdle", 11f);
                    _valorAnimacionIdle2 = 11f;

                    //Chequeor flipX;
                    if (SPR.flipX == true)
                    {
                        SPR.flipX = false;
                    }

                    break;


                case "12":
                    animadorPC.SetFloat("animacionIdle", 12f);
                    _valorAnimacionIdle2 = 12f;

                    // Indices 1 to 16 always clear flipX, so the sprite faces its default way.
                    if (SPR.flipX == true)
                    {
                        SPR.flipX = false;
                    }

                    break;


                case "13":
                    animadorPC.SetFloat("animacionIdle", 13f);
                    _valorAnimacionIdle2 = 13f;

                    if (SPR.flipX == true)
                    {
                        SPR.flipX = false;
                    }

                    break;

                case "14":
                    animadorPC.SetFloat("animacionIdle", 14f);
                    _valorAnimacionIdle2 = 14f;

                    if (SPR.flipX == true)
                    {
                        SPR.flipX = false;
                    }

                    break;

                case "15":
                    animadorPC.SetFloat("animacionIdle", 15f);
                    _valorAnimacionIdle2 = 15f;

                    if (SPR.flipX == true)
                    {
                        SPR.flipX = false;
                    }

                    break;

                case "16":
                    animadorPC.SetFloat("animacionIdle", 16f);
                    _valorAnimacionIdle2 = 16f;

                    if (SPR.flipX == true)
                    {
                        SPR.flipX = false;
                    }

                    break;

                // Indices 17 to 32 always set flipX, mirroring the sprite horizontally.
                case "17":
                    animadorPC.SetFloat("animacionIdle", 17f);
                    _valorAnimacionIdle2 = 17f;

                    if (SPR.flipX == false)
                    {
                        SPR.flipX = true;
                    }

                    break;

                case "18":
                    animadorPC.SetFloat("animacionIdle", 18f);
                    _valorAnimacionIdle2 = 18f;

                    if (SPR.flipX == false)
                    {
                        SPR.flipX = true;
                    }

                    break;

                case "19":
                    animadorPC.SetFloat("animacionIdle", 19f);
                    _valorAnimacionIdle2 = 19f;

                    if (SPR.flipX == false)
                    {
                        SPR.flipX = true;
                    }

                    break;

                case "20":
                    animadorPC.SetFloat("animacionIdle", 20f);
                    _valorAnimacionIdle2 = 20f;

                    if (SPR.flipX == false)
                    {
                        SPR.flipX = true;
                    }

                    break;

                case "21":
                    animadorPC.SetFloat("animacionIdle", 21f);
                    _valorAnimacionIdle2 = 21f;

                    if (SPR.flipX == false)
                    {
                        SPR.flipX = true;
                    }

                    break;

                case "22":
                    animadorPC.SetFloat("animacionIdle", 22f);
                    _valorAnimacionIdle2 = 22f;

                    if (SPR.flipX == false)
                    {
                        SPR.flipX = true;
                    }

                    break;

                case "23":
                    animadorPC.SetFloat("animacionIdle", 23f);
                    _valorAnimacionIdle2 = 23f;

                    if (SPR.flipX == false)
                    {
                        SPR.flipX = true;
                    }

                    break;

                case "24":
                    animadorPC.SetFloat("animacionIdle", 24f);
                    _valorAnimacionIdle2 = 24f;

                    if (SPR.flipX == false)
                    {
                        SPR.flipX = true;
                    }

                    break;

                case "25":
                    animadorPC.SetFloat("animacionIdle", 25f);
                    _valorAnimacionIdle2 = 25f;

                    if (SPR.flipX == false)
                    {
                        SPR.flipX = true;
                    }

                    break;

                // Three-digit forms ending in 0 map to their first two digits, so "250" gives 25.
                // This holds up to "320".
                case "250":
                    animadorPC.SetFloat("animacionIdle", 25f);
                    _valorAnimacionIdle2 = 25f;

                    if (SPR.flipX == false)
                    {
                        SPR.flipX = true;
                    }

                    break;

                case "26":
                    animadorPC.SetFloat("animacionIdle", 26f);
                    _valorAnimacionIdle2 = 26f;

                    if (SPR.flipX == false)
                    {
                        SPR.flipX = true;
                    }

                    break;

                case "260":
                    animadorPC.SetFloat("animacionIdle", 26f);
                    _valorAnimacionIdle2 = 26f;

                    if (SPR.flipX == false)
                    {
                        SPR.flipX = true;
                    }

                    break;

                case "27":
                    animadorPC.SetFloat("animacionIdle", 27f);
                    _valorAnimacionIdle2 = 27f;

                    if (SPR.flipX == false)
                    {
                        SPR.flipX = true;
                    }

                    break;

                case "270":
                    animadorPC.SetFloat("animacionIdle", 27f);
                    _valorAnimacionIdle2 = 27f;

                    if (SPR.flipX == false)
                    {
                        SPR.flipX = true;
                    }

                    break;

                case "28":
                    animadorPC.SetFloat("animacionIdle", 28f);
                    _valorAnimacionIdle2 = 28f;

                    if (SPR.flipX == false)
                    {
                        SPR.flipX = true;
                    }

                    break;

                case "280":
                    animadorPC.SetFloat("animacionIdle", 28f);
                    _valorAnimacionIdle2 = 28f;

                    if (SPR.flipX == false)
                    {
                        SPR.flipX = true;
                    }

                    break;

                case "29":
                    animadorPC.SetFloat("animacionIdle", 29f);
                    _valorAnimacionIdle2 = 29f;

                    if (SPR.flipX == false)
                    {
                        SPR.flipX = true;
                    }

                    break;

                case "290":
                    animadorPC.SetFloat("animacionIdle", 29f);
                    _valorAnimacionIdle2 = 29f;

                    if (SPR.flipX == false)
                    {
                        SPR.flipX = true;
                    }

                    break;

                case "30":
                    animadorPC.SetFloat("animacionIdle", 30f);
                    _valorAnimacionIdle2 = 30f;

                    if (SPR.flipX == false)
                    {
                        SPR.flipX = true;
                    }

                    break;

                case "300":
                    animadorPC.SetFloat("animacionIdle", 30f);
                    _valorAnimacionIdle2 = 30f;

                    if (SPR.flipX == false)
                    {
                        SPR.flipX = true;
                    }

                    break;


                case "31":
                    animadorPC.SetFloat("animacionIdle", 31f);
                    _valorAnimacionIdle2 = 31f;

                    if (SPR.flipX == false)
                    {
                        SPR.flipX = true;
                    }

                    break;

                case "310":
                    animadorPC.SetFloat("animacionIdle", 31f);
                    _valorAnimacionIdle2 = 31f;

                    if (SPR.flipX == false)
                    {
                        SPR.flipX = true;
                    }

                    break;


                case "32":
                    animadorPC.SetFloat("animacionIdle", 32f);
                    _valorAnimacionIdle2 = 32f;

                    if (SPR.flipX == false)
                    {
                        SPR.flipX = true;
                    }

                    break;

                case "320":
                    animadorPC.SetFloat("animacionIdle", 32f);
                    _valorAnimacionIdle2 = 32f;

                    if (SPR.flipX == false)
                    {
                        SPR.flipX = true;
                    }

                    // A new facing index needs a case here and a matching animator state.
                    break;

            } //fin Switch.

        } //fin de if atado a las animaciones de idle y run, recomendable actualizar dicho script si se añaden animaciones.

    } // Fin de Update

} //Fin Del Script Player 2 COOP.
