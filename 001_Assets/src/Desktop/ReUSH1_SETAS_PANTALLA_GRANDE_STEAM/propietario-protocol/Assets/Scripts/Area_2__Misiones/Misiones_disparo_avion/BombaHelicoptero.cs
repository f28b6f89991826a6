/*
 * Drops a bomb by moving its parent down until it reaches altura above the Player's height
 * recorded in Awake. At that point it plays its sound, hides its sprite and shortly afterwards
 * runs Defragacion. Defragacion activates each fuego object and sends it one fragment destination
 * chosen at random in Awake, then destroys the parent five seconds later.
 */
using UnityEngine;

public class BombaHelicoptero : MonoBehaviour
{
    public Transform[] fragmentos1;
    public Transform[] fragmentos2;
    public Transform[] fragmentos3;
    public Transform[] fragmentos4;
    public Transform[] fragmentos5;
    public Transform[] fragmentos6;

    public Transform[] elegido;

    public Transform[] fuego;

    private Transform player;

    private float playerY;
    public float altura = 2f;
    public float speed = 20f;

    private bool defragacion;

    void Awake ()
    {
        defragacion = false;
        player = GameObject.FindWithTag("Player").transform;
        // The Player's height is read once here, so later Player movement does not change where
        // the bomb stops.
        playerY = player.transform.localPosition.y;

        elegido = new Transform[6];

        for (int i = 0; i < elegido.Length; i++)
        {
            // A single index is drawn from the length of fragmentos1 and used for all six groups,
            // so every group needs at least that many entries.
            int j = Random.Range(0, fragmentos1.Length);

            switch (i)
            {
                case 0 :
                    elegido[i] = fragmentos1[j];
                    break;
                case 1:
                    elegido[i] = fragmentos2[j];
                    break;
                case 2:
                    elegido[i] = fragmentos3[j];
                    break;
                case 3:
                    elegido[i] = fragmentos4[j];
                    break;
                case 4:
                    elegido[i] = fragmentos5[j];
                    break;
                case 5:
                    elegido[i] = fragmentos6[j];
                    break;
                default :
                    break;
            }
        }
    }

    void Update ()
    {
        if (transform.parent.localPosition.y > playerY + altura)
        {
            // The step is proportional to the parent's current y. With y at 10 and speed at 20, it
            // descends about 0.5 units per second, and it slows as y gets smaller.
            transform.parent.Translate(new Vector2(0, transform.parent.localPosition.y) * Time.deltaTime / speed * -1);
        }
        else
        {
            if (!defragacion)
            {
                if (!GetComponent<AudioSource>().isPlaying)
                {
                    GetComponent<AudioSource>().Play();
                }
                if (!IsInvoking("Defragacion"))
                {
                    Invoke("Defragacion", 0.05f);
                }
                
                GetComponent<SpriteRenderer>().enabled = false;
            }            

            // Setting this after the first pass ensures the sound, the Invoke and the sprite
            // hiding happen only once.
            defragacion = true;
            
        }
    }

    void Defragacion ()
    {
        for (int j = 0; j < fuego.Length; j++)
        {
            // All fire objects are activated before any message is sent, so their Awake has
            // already cached the Animator.
            fuego[j].gameObject.SetActive(true);
        }
        for (int i = 0; i < fuego.Length; i++)
        {
            // elegido has six entries, so fuego must have no more than six objects.
            fuego[i].SendMessage ("ComenzarTrue", elegido[i]);
        }

        Invoke("Destruir", 5f);
    }

    void Destruir ()
    {
        Destroy (transform.parent.gameObject);
    }
}
