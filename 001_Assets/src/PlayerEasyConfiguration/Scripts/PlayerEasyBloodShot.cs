using UnityEngine;
using System.Collections;

/// <summary>
/// Plays the blood-shot fall. Freezes the animator, shows a fixed sprite chosen by facing, plays
/// the fall sound, and restores control after about 0.4 s.
/// </summary>
public class PlayerEasyBloodShot : MonoBehaviour
{
    //ESTE SCRIPT PERTENECIENTE AL PLAYER PROTAGONISTA CONSISTE EN CONFIGURAR CORRECTAMENTE LA ANIMACION DEL NIVEL FACIL, TIENE CABIDA TAMBIEN EN LOS NIVELES DIFICILES.

    private Animator playerAnimator;

    private SpriteRenderer SPR;

    public Sprite[] imagen;

    private int valor;

    public AudioSource caidaAudio;

    void Awake()
    {
        playerAnimator = GetComponent<Animator>();

        SPR = GetComponent<SpriteRenderer>();
    }

    /// <summary>
    /// Groups PlayerPcAnimationManager._valorAnimacionIdle into blocks of four to pick a sprite
    /// index. 1 to 4 give 0, 5 to 8 give 1, and so on to 29 to 32, which give 7. For example, 18
    /// gives 4. Values outside 1 to 32, or between blocks such as 4.5, start nothing.
    /// </summary>
    void PararAnimadorYBloodShotSprite()
    {

        if (PlayerPcAnimationManager._valorAnimacionIdle >= 1f && PlayerPcAnimationManager._valorAnimacionIdle <= 4f)
        {
            //Para modificar el flipX tenemos que Hacer *-1.

            //Esta es la parte de abajo primero hacemos el chequeo de la posicion donde puede caer el sprite dependiendo de la direccion si es mayor que 0 la direccion en horizotal se quedara la mitad
            // del cuerpo fuera de la U, si sucede con direccion menor que 0 el guion de la U sera superponible al guion del cuerpo del personaje.

            valor = 0;

            EjecutarBloodShoot();
        }

        if (PlayerPcAnimationManager._valorAnimacionIdle >= 5f && PlayerPcAnimationManager._valorAnimacionIdle <= 8f)
        {
            valor = 1;

            EjecutarBloodShoot();

        }

        if (PlayerPcAnimationManager._valorAnimacionIdle >= 9f && PlayerPcAnimationManager._valorAnimacionIdle <= 12f)
        {
            valor = 2;

            EjecutarBloodShoot();
        }

        if (PlayerPcAnimationManager._valorAnimacionIdle >= 13f && PlayerPcAnimationManager._valorAnimacionIdle <= 16f)
        {
            valor = 3;

            EjecutarBloodShoot();
        }

        // Indices 4 to 7 mirror the object by negating localScale.x. This happens only while it is
        // positive, so a repeat call cannot flip it back.
        if (PlayerPcAnimationManager._valorAnimacionIdle >= 17f && PlayerPcAnimationManager._valorAnimacionIdle <= 20f)
        {
            //chequeamos que el eje X es mayor que 0 y ajustamos a -1 la escala del eje X de esta forma invertira la imagen del graphic 
            //lo que representaria que el sprite U quedara surperpuesto sobre el cuerpo del personaje.
            if (transform.localScale.x > 0)
            {
                Vector3 theScale = transform.localScale;
                theScale.x *= -1;
                transform.localScale = theScale;
            }

            valor = 4;

            EjecutarBloodShoot();
        }

        if (PlayerPcAnimationManager._valorAnimacionIdle >= 21f && PlayerPcAnimationManager._valorAnimacionIdle <= 24f)
        {
            //chequeamos que el eje X es mayor que 0 y ajustamos a -1 la escala del eje X de esta forma invertira la imagen del graphic 
            //lo que representaria que el sprite U quedara surperpuesto sobre el cuerpo del personaje.
            if (transform.localScale.x > 0)
            {
                Vector3 theScale = transform.localScale;
                theScale.x *= -1;
                transform.localScale = theScale;
            }
            valor = 5;
            EjecutarBloodShoot();

        }

        if (PlayerPcAnimationManager._valorAnimacionIdle >= 25f && PlayerPcAnimationManager._valorAnimacionIdle <= 28f)
        {
            //chequeamos que el eje X es mayor que 0 y ajustamos a -1 la escala del eje X de esta forma invertira la imagen del graphic 
            //lo que representaria que el sprite U quedara surperpuesto sobre el cuerpo del personaje.
            if (transform.localScale.x > 0)
            {
                Vector3 theScale = transform.localScale;
                theScale.x *= -1;
                transform.localScale = theScale;
            }
            valor = 6;
            EjecutarBloodShoot();

        }

        if (PlayerPcAnimationManager._valorAnimacionIdle >= 29f && PlayerPcAnimationManager._valorAnimacionIdle <= 32f)
        {
            //chequeamos que el eje X es mayor que 0 y ajustamos a -1 la escala del eje X de esta forma invertira la imagen del graphic 
            //lo que representaria que el sprite U quedara surperpuesto sobre el cuerpo del personaje.
            if (transform.localScale.x > 0)
            {
                Vector3 theScale = transform.localScale;
                theScale.x *= -1;
                transform.localScale = theScale;
            }
            valor = 7;
            EjecutarBloodShoot();

        }

    }


    /// <summary>
    /// Order matters: standby and idle are set before the animator is disabled. It stays off until
    /// AnimatorOn turns it back on.
    /// </summary>
    void EjecutarBloodShoot()
    {
        //Al colocar en los parametros de los Animator la caida en consonacia con el collisionmanager, lo que hacemos es activar la bool caida del animador 
        // esto largara el trigger caida que tenemos en la animacion de caida para que nos caiga la sangre cuando este colocado el player encima del lugar donde se dispara la sangre
        // una vez que caiga la sangre con esta funcion desactivaremos la animacion en el animador y lo pondremos en standby activando el componente de la gravedad que tiene el animador para
        // que el player pueda caer, una vez que caiga el player activaremos de nuevo el componente de la gravedad ademas de la animacion de idle y stop del personaje en general el desbloqueo
        // de la variable control de la animacion como estaba al principio. Esto sucedera de esta manera gracias a las corrutinas

        playerAnimator.SetBool("standby", true);
        playerAnimator.SetBool("idle", false);

        playerAnimator.enabled = false;

        StartCoroutine("AnimatorOn");
    }


    /// <summary>
    /// imagen needs at least eight entries, because valor ranges from 0 to 7.
    /// </summary>
    IEnumerator AnimatorOn()
    {

        // Timeline: at 0.1 s control is locked and the sound and sprite are applied. At 0.4 s the
        // scale is restored and the animator and control return.
        yield return new WaitForSeconds(0.1f);

        PlayerPcAnimationManager.controlJugador = false;

        // porconsonancia caerara el sprite de la sangre, mientra, el animador permanece apagado, este funcionamiento esta explicado en el script Playeranimationmanager en el apartado de caida.

        caidaAudio.Play();

        //Dependiendo de los Idle y de la posicion del personaje se le asigna un sprite en particular de esta manera en el inspector he metido un array con todas las posibilidades
        SPR.sprite = imagen[valor];

        //Chequeo de la direccion del personaje ya que si el personaje esta mirando hacia la izquierda tocaremos el scale local.
        yield return new WaitForSeconds(0.3f);

        // Makes any negative x scale positive again, undoing the mirror used for indices 4 to 7
        // before the animator resumes.
        if (transform.localScale.x < 0)
        {
            Vector3 theScale = transform.localScale;
            theScale.x *= -1;
            transform.localScale = theScale;
        }


        PlayerPcAnimationManager.controlJugador = true;

        playerAnimator.enabled = true;

        playerAnimator.SetBool("standby", false);
        playerAnimator.SetBool("idle", true);

    }

}
