/*
 * A bazooka shell locks onto the target read from Rifle2D.mouseScreenPosition when it spawns. It
 * flies straight there at velocidad units per second. On the way its scale grows during the first
 * half of the distance and shrinks during the second. On arrival it explodes once: it clears its
 * rotation, plays the sound, enables the shock-wave child, shakes the camera, and destroys its
 * parent five seconds later.
 */
using UnityEngine;

public class Bazoka : MonoBehaviour
{

    public AudioSource explosionAudio;
    public AudioSource disparoAudio;
	private Vector2 target;
    public float velocidad;
    float distan;
    float _distan;
    GameObject ondaExpanviva;
    bool activarOnda;
    SpriteRenderer SPR;
    Animator animador;
    GameObject camerashake;

    void Awake()
    {
        disparoAudio.Play();
        activarOnda = false;
        ondaExpanviva = transform.GetChild(0).gameObject;
        SPR = GetComponent<SpriteRenderer>();
        animador = GetComponent<Animator>();

        target = Rifle2D.mouseScreenPosition;
        Vector2 directionOfGo = target - (Vector2)transform.position;
        // The sprite's right axis is pointed at the target, so the shell faces along its path.
        transform.right = directionOfGo.normalized;
        distan = Vector2.Distance(target, transform.position);
        // _distan marks the halfway point. A target 10 units away gives 5, and FixedUpdate uses it
        // to switch from growing to shrinking.
        _distan = distan / 2;
        camerashake = GameObject.FindWithTag("MainCamera");
    }

  
    //Update is called once per frame
    void Update()
    {
        distan = Vector2.Distance(target, transform.position);
        if (distan != 0)
        {
            transform.position = Vector2.MoveTowards(transform.position, target, velocidad * Time.deltaTime);
        }
        // Arrival counts as coming within 0.2 units. activarOnda makes this block run only once,
        // even though Update keeps running until the parent is destroyed.
        if (distan < 0.2f && activarOnda == false)
        {
            float directionZ = transform.eulerAngles.z;
            // Rotating by minus the current z angle brings z back to 0, so the explosion animation
            // plays upright.
            transform.Rotate(new Vector3(0, 0, -directionZ));
            if (!explosionAudio.isPlaying)
            {
                explosionAudio.Play();
            }
            ondaExpanviva.SetActive(true);
            SPR.sortingOrder = 4;
            animador.SetBool("explosion", true);
            camerashake.SendMessage("CameraShakeMedio");
            activarOnda = true;
            Invoke("Desconectar", 5);
        }
    }

    void FixedUpdate()
    {

        // Time.deltaTime inside FixedUpdate returns the fixed step. Scale rises while x is below 1
        // in the first half of the distance and falls while x is above 0.5 in the second half, so
        // each limit can be overshot by one step.
        if (transform.localScale.x < 1f && Vector2.Distance(target, transform.position) > _distan)
        {
            transform.localScale = new Vector2(transform.localScale.x + Time.deltaTime, transform.localScale.y + Time.deltaTime);
        }
        if (transform.localScale.x > 0.5 && Vector2.Distance(target, transform.position) <= _distan)
        {
            transform.localScale = new Vector2(transform.localScale.x - Time.deltaTime, transform.localScale.y - Time.deltaTime);
        }
    }

    void Water()
    {
        animador.SetBool("water", true);
    }
    void Desvanecer()
    {
        SendMessage("SpriteFadeOn");
    }
    /// <summary>
    /// Destroying the parent also removes this shell and its shock-wave child.
    /// </summary>
    void Desconectar()
    {
        Destroy(transform.parent.gameObject);
    }
}
