/*
 * Keeps this object a fixed height above the Player and scrolls a set of mountain layers against
 * the player's vertical Rewired input. Scrolling happens only while parallax is switched on, the
 * player is alive and the player is above y = 20. Each layer then moves at its own speed times the
 * raw axis and is clamped to its minimo/maximo range. After a level-one respawn, every layer is
 * pushed down at 10 units/s for one second, toward its minimo bound.
 */
using UnityEngine;
using Rewired;

public class SolParallax : MonoBehaviour {

    Transform myTransform;
    Transform camara;
    public float distanciaCamara=1.6f;
    public Transform[] tramoMontaña;
    public float[] speedMontaña;
    public float[] speedRelativa;
    public float speed=20;
    Vector3 posicionAlmacen;
    Vector3 ultimaPosiciomu;
    public float[] maximo;
    public float[] minimo;
    bool parallaxMontaña;
    Vector3 startPos;
    Vector3 finalPos;
 
    bool playerMovement;
    Player playerRewired;
    public int playerId=0;

    bool respawnMinimo;
    Transform player;

	// Use this for initialization
	void Awake () {

        playerRewired = ReInput.players.GetPlayer(playerId);
        myTransform = transform;
        // Rebuilt with the length of speedMontaña, so any values set in the inspector are
        // discarded. Since the loops index by tramoMontaña, speedRelativa, minimo and maximo need
        // at least that many entries.
        speedRelativa = new float[speedMontaña.Length];
        // camara and player both hold the Player's transform.
        camara = GameObject.FindWithTag("Player").transform;


        if (VariablesGlobales.respawnNivel1)
        {
            respawnMinimo = true;
            Invoke("RespawnMinimoFalse",1.0f);
        }
        player = GameObject.FindWithTag("Player").transform;
    }

    void RespawnMinimoFalse()
    {
        respawnMinimo = false;

    }

    // Update is called once per frame
    void Update () {

        // Follows only the player's height; this object's own x stays where it is.
        myTransform.position = new Vector2(myTransform.position.x, camara.position.y + distanciaCamara);


        if (parallaxMontaña && PlayerPcAnimationManager._muerte==false)
        {
            if (player.position.y > 20f)
            {
                float inputRewired = playerRewired.GetAxisRaw("Vertical");

                for (int i = 0; i < speedMontaña.Length; i++)
                {
                    // Example: a speed of 2 with input -1 gives -2, so moving by Vector2.down × -2
                    // raises that layer.
                    speedRelativa[i] = speedMontaña[i] * inputRewired;
                }

                for (int i = 0; i < tramoMontaña.Length; i++)
                {

                    tramoMontaña[i].Translate(Vector2.down * Time.deltaTime * speedRelativa[i]);
                    tramoMontaña[i].position = new Vector2(tramoMontaña[i].position.x, Mathf.Clamp(tramoMontaña[i].position.y, minimo[i], maximo[i]));
                }
            }
        }

        // This runs independently of the parallax block, so both can move the layers in the same
        // frame.
        if (respawnMinimo)
        {
            for (int i = 0; i < tramoMontaña.Length; i++)
            {

                tramoMontaña[i].Translate(Vector2.down * Time.deltaTime * 10.0f);
                tramoMontaña[i].position = new Vector2(tramoMontaña[i].position.x, Mathf.Clamp(tramoMontaña[i].position.y, minimo[i], maximo[i]));
            }

        }

    }

    /// <summary>
    /// Both handlers store whatever value is passed, so the method name does not decide on or off.
    /// </summary>
    void ParallaxMontaña(bool valor)
    {
        parallaxMontaña = valor;
    }

    void NoParallaxMontaña( bool valor)
    {
        parallaxMontaña = valor;
    }
}
