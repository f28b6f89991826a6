/*
 * Drives the legs of a boss. Once a BossOn message arrives, it walks between randomly chosen
 * waypoints and plays a looping step sound. It picks a walking animation from the name of the
 * collider that a linecast toward its target hits. BossOn and EnemyDead are passed on to the
 * cabina object, so cabin and legs start and die together. On death it explodes, awards points,
 * and 1.5 seconds later stops its animator and, in "Nivel 2", tells the platform.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class PiernasBossNivel2 : MonoBehaviour
{

    private Animator piernasAnimador;

    /// <summary>
    /// Candidate targets; it must hold at least one entry, since Awake reads waypoint[0].
    /// </summary>
    public Transform[] waypoint;
	public bool bossOn;

    private Transform objetivo;
    /// <summary>
    /// Set when the current target is reached, so NuevoObjetivo picks one new target per arrival.
    /// </summary>
    private bool objetivoAlcanzado;

    public float speedBoss = 0.5f;

    private bool _enemyDead;

    public GameObject cabina;

    public GameObject plataforma;

    public GameObject barraDamage;

    public Transform waypoints;

    private bool hecho;

    public AudioSource explosion;

    public AudioSource piernasAudio;

    void Start ()
    {
        // Detaching the waypoints keeps them fixed in the world; while parented they would move
        // with the boss and it could never reach them.
        if (gameObject.name=="Boss 2 Robot")
        {
                waypoints.parent = null;
        }
    }


    void Awake()
    {
        if (!piernasAudio)
        {
            Debug.Log("Debes de Añadir el audioSource al Inspector");
        }

        hecho = false;

        _enemyDead = false;

        if (SceneManager.GetActiveScene().name == "Nivel 2")
        {
            // In this scene the boss waits for a BossOn message before moving.
            bossOn = false;
        }

        objetivoAlcanzado = false;

        piernasAnimador = GetComponent<Animator>();

        objetivo = waypoint[0];
        // objetivoAlcanzado is false here, so this call keeps waypoint[0] as the first target.
        NuevoObjetivo();

        // Hides the damage bar half a second after load; BossOn shows it again.
        Invoke("ApagarColisionCuerpo",0.5f);
    }

    void ApagarColisionCuerpo()
    {
        barraDamage.SetActive(false);
    }

    void Update()
	{

		if (bossOn && !_enemyDead)
        {

            if (!hecho)
            {
                if (!piernasAudio.isPlaying)
                {
                    piernasAudio.Play();
                }

                piernasAudio.loop = true;

                hecho = true;
            }

            // Moves at speedBoss units per second: with 0.5 and a 0.02 s frame the boss advances
            // 0.01 units. Within 0.1 units the target counts as reached.
            if (Vector2.Distance (transform.position, objetivo.position) > 0.1f) {
				transform.position = Vector2.MoveTowards (transform.position, objetivo.position, speedBoss * Time.deltaTime);
			} else {
				if (!objetivoAlcanzado) {
					objetivoAlcanzado = true;
					// The new target may be the same waypoint, since the pick is random over the
					// whole array.
					NuevoObjetivo ();
				}
			}
				
			 RaycastHit objeto;
			LayerMask mask = 512;
			// Inverting makes the linecast consider every layer except those set in 512.
			mask = ~mask;



			if (Physics.Linecast (transform.position, objetivo.position, out objeto, mask)) {	
				
				Debug.DrawLine (transform.position, objeto.point, Color.red);

                // Only colliders tagged "Colider" steer the animation, and their name selects the
                // direction.
                if (objeto.collider.transform.tag == "Colider")
                {
                    string nombre = objeto.collider.name;

                    ComprobarAnimation(nombre);
                }

            }
		}
	}

    private void ComprobarAnimation (string nombre)
    {
        // Names "1", "2", "9" and "10" select up, "3" right, "4" to "7" down and "8" left. Each
        // case clears the other direction bools and idle, so only one direction stays true;
        // unknown names leave the animator as it was.
        switch (nombre)
        {
            case "1":
                piernasAnimador.SetBool("down", false);
                piernasAnimador.SetBool("right", false);
                piernasAnimador.SetBool("left", false);
                piernasAnimador.SetBool("idle", false);
                piernasAnimador.SetBool("up", true);

                break;

            case "2":
                piernasAnimador.SetBool("down", false);
                piernasAnimador.SetBool("right", false);
                piernasAnimador.SetBool("left", false);
                piernasAnimador.SetBool("idle", false);
                piernasAnimador.SetBool("up", true);

                break;

            case "3":
                piernasAnimador.SetBool("up", false);
                piernasAnimador.SetBool("down", false);
                piernasAnimador.SetBool("left", false);
                piernasAnimador.SetBool("idle", false);
                piernasAnimador.SetBool("right", true);
                
                break;

            case "4":
                piernasAnimador.SetBool("up", false);
                piernasAnimador.SetBool("right", false);
                piernasAnimador.SetBool("left", false);
                piernasAnimador.SetBool("idle", false);
                piernasAnimador.SetBool("down", true);

                break;
            
            case "5":
                piernasAnimador.SetBool("up", false);
                piernasAnimador.SetBool("right", false);
                piernasAnimador.SetBool("left", false);
                piernasAnimador.SetBool("idle", false);
                piernasAnimador.SetBool("down", true);

                break;

            case "6":
                piernasAnimador.SetBool("up", false);
                piernasAnimador.SetBool("right", false);
                piernasAnimador.SetBool("left", false);
                piernasAnimador.SetBool("idle", false);
                piernasAnimador.SetBool("down", true);

                break;

            case "7":
                piernasAnimador.SetBool("up", false);
                piernasAnimador.SetBool("right", false);
                piernasAnimador.SetBool("left", false);
                piernasAnimador.SetBool("idle", false);
                piernasAnimador.SetBool("down", true);

                break;

            case "8":
                piernasAnimador.SetBool("up", false);
                piernasAnimador.SetBool("down", false);
                piernasAnimador.SetBool("right", false);
                piernasAnimador.SetBool("idle", false);
                piernasAnimador.SetBool("left", true);
                
                break;

            case "9":
                piernasAnimador.SetBool("down", false);
                piernasAnimador.SetBool("right", false);
                piernasAnimador.SetBool("left", false);
                piernasAnimador.SetBool("idle", false);
                piernasAnimador.SetBool("up", true);

                break;

            case "10":
                piernasAnimador.SetBool("down", false);
                piernasAnimador.SetBool("right", false);
                piernasAnimador.SetBool("left", false);
                piernasAnimador.SetBool("idle", false);
                piernasAnimador.SetBool("up", true);

                break;

            default:
                
                break;
        }
    }

	void NuevoObjetivo ()
	{
		if (objetivoAlcanzado) {

            // Random.Range with int arguments excludes the upper bound, so indices run from 0 to
            // Length - 1.
            int indice = Random.Range(0, waypoint.Length);
            objetivo = waypoint[indice];

            objetivoAlcanzado = false;
            
		}
	}

	/// <summary>
	/// Starts the fight: enables movement in Update, shows the damage bar and forwards the same
	/// message to the cabin.
	/// </summary>
	void BossOn()
	{
		bossOn = true;

        barraDamage.SetActive(true);

        cabina.SendMessage ("BossOn");
	}

	void EnemyDead()
	{
		// Ignored unless the boss is active, and bossOn is cleared at the end, so points are
		// awarded once and Update stops moving the legs.
		if (bossOn) {

            piernasAudio.loop = false;
            piernasAudio.Stop();

			cabina.SendMessage ("EnemyDead");

            piernasAnimador.SetBool("down", false);
            piernasAnimador.SetBool("right", false);
            piernasAnimador.SetBool("left", false);
            piernasAnimador.SetBool("idle", false);
            piernasAnimador.SetBool("up", false);
            
           piernasAnimador.SetBool("explosion", true);

            explosion.Play();

            Invoke("PararAnimador", 1.5f);

            // SendMessage reaches this object's own components, passing a value of 1.
            SendMessage("SumarPuntos", 1);
            
			bossOn = false;
			
		}
	}

    void PararAnimador()
    {
        piernasAnimador.enabled = false;

        if (SceneManager.GetActiveScene().name == "Nivel 2")
        {
            plataforma.SendMessage("BossDead");
        }
    }


}
