/*
 * Runs the boss intro and the level end. The first time the player enters this trigger, the
 * platform switches to its solid collider and takes control from the player. It then plays a timed
 * sequence that opens the doors, raises the elevator and finally sends BossOn to the boss cabin
 * and legs. TorretaDead and BossDead messages set flags, and FixedUpdate ends the level once
 * enough turrets and the boss are dead.
 */
using UnityEngine;
using System.Collections;

public class PlataformaBossNivel2 : MonoBehaviour
{

	public PolygonCollider2D coliderTrigger, coliderNormal;
	private Animator animador;

	public Animator puerta1,puerta2,ascensor;
	//PARTE VISUAL BOSS.
	public GameObject topTapaBoss,cabinaBoss,piernaBoss,camaraBoss;

	//Este es un comprobador para saber si el jugador ya ha atravesado la plataforma del boss que hara que se enciendan el resto de componentes del juego
	private bool bossOut;

	//SCRIPTS TORRETAS.
	private bool torreta1;
	private bool torreta2;
    private bool torreta3;

	private bool boss;

	private GameObject player;
	
	private GameObject camara;

    public GameObject informeMision;
	void Awake ()
	{
		player = GameObject.FindWithTag ("Player");

		bossOut = false;

		torreta1 = false;

		torreta2 = false;

        torreta3 = false;

        boss = false;

		//Chequeo de que se han enlazado los componentes al inspector.
		if (!coliderTrigger || !coliderNormal) {
			Debug.Log ("Debes de añadir los Collider al Inspector");
		}

		animador = GetComponent<Animator> ();

		camara = GameObject.FindWithTag ("MainCamera");
	}

    void FixedUpdate()
    {
        if (VariablesGlobales.easy)
        {
            // Easy mode needs two turrets and the boss; otherwise three turrets are required.
            if (torreta1 && torreta2 && boss)
            {
                VariablesGlobales.FinNivel = true;

                // The mission report appears 12 seconds after the end condition is met.
                Invoke("ActivarInforme", 12f);

            }
        }
        else if (torreta1 && torreta2 && torreta3 && boss)
        {
            VariablesGlobales.FinNivel = true;
            Invoke("ActivarInforme", 12f);
        }
    }

    void ActivarInforme()
    {
        informeMision.SetActive(true);
    }

	void TorretaDead ()
	{
        // Each call sets the next unset flag: in normal mode the first call sets torreta1, the
        // second torreta2 and the third torreta3. Easy mode never sets torreta3.
        if (VariablesGlobales.easy)
        {
            if (!torreta1)
            {
                torreta1 = true;
            }
            else if (torreta1)
            {
                torreta2 = true;
            }
        }
        else if (torreta1 && torreta2)
        {
            torreta3 = true;
        }
        else if (!torreta1)
        {
            torreta1 = true;
        }
        else if (torreta1)
        {
            torreta2 = true;
        }
	}

	void BossDead ()
	{
		boss = true;
	}

	void OnTriggerEnter2D (Collider2D other)
	{
		//Si es el jugador el que toca el trigger de bajada.

		if (other.tag == "Player" && !bossOut) {

			coliderNormal.enabled = true;
			coliderTrigger.enabled = false;

			animador.SetBool ("explosion", true);
            
			PlayerPcAnimationManager.controlJugador = false;

			player.SendMessage ("ResetAxis");

			camara.SendMessage ("CamaraDownFalse");

			StartCoroutine ("BossEnabled");
		
			// Makes the intro run only once.
			bossOut = true;
		}
	}

	/// <summary>
	/// The sequence lasts 7 seconds: doors open, 2 s, elevator rises, 4 s, controls return, 1 s,
	/// boss starts.
	/// </summary>
	IEnumerator BossEnabled ()
	{
		player.SendMessage ("BossAudioOn");

		camaraBoss.SetActive (true);
		
		//True puerta boss.
		puerta1.SetBool ("abrir", true);
		puerta2.SetBool ("abrir", true);
		
		yield return new WaitForSeconds (2f);
		
		ascensor.SetBool ("elevacion", true);
		
		yield return new WaitForSeconds (4f);
		
		// Player control returns here, one second before the boss starts moving.
		animador.enabled = false;
		topTapaBoss.SetActive (false);

		camaraBoss.SetActive (false);
		PlayerPcAnimationManager.controlJugador = true;
		
		yield return new WaitForSeconds (1f);
		
		cabinaBoss.SendMessage ("BossOn");
		piernaBoss.SendMessage ("BossOn");
	}
}
