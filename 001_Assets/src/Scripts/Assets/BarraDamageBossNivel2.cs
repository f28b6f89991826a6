/*
 * Runs a boss's health bar. Each bullet takes one point and an explosive takes 75. The bar sprite
 * is stepped in bands of ten, and at zero the bar hides itself and tells its parent that the enemy
 * is dead. While alive, touching the trigger sends the player a death message, and every hit
 * flashes a red damage overlay for 0.1 seconds.
 */
using UnityEngine;

public class BarraDamageBossNivel2 : MonoBehaviour
{
    public int vida=100;
    public Sprite[] barraDamage;
    private SpriteRenderer SPR;
    /// <summary>
    /// contador holds the remaining health. It starts from vida in Awake.
    /// </summary>
    int contador;
    public PolygonCollider2D coliderTrigger;
    public PolygonCollider2D colider;
    public GameObject dañoRojo;

    private bool enemyDead;

    void Awake()
    {
        enemyDead = false;
        contador = vida;
        SPR = GetComponent<SpriteRenderer>();
    }

    /// <summary>
    /// The count is decremented first, so from 100 the first bullet leaves 99 and shows index 1. At
    /// 85 the bar shows index 2, and from 9 down to 1 it shows index 9. When the count reaches 0 or
    /// less, the bar runs its own death handling and also messages the parent.
    /// </summary>
    void BarraDamageBullet()
    {
        
        contador--;
        if (contador > 0)
        {
            if (contador < 100 && contador > 89)
            {
                SPR.sprite = barraDamage[1];
            }
            if (contador < 90 && contador > 79)
            {
                SPR.sprite = barraDamage[2];
            }
            if (contador < 80 && contador > 69)
            {
                SPR.sprite = barraDamage[3];
            }
            if (contador < 70 && contador > 59)
            {
                SPR.sprite = barraDamage[4];
            }
            if (contador < 60 && contador > 49)
            {
                SPR.sprite = barraDamage[5];
            }
            if (contador < 50 && contador > 39)
            {
                SPR.sprite = barraDamage[6];
            }
            if (contador < 40 && contador > 29)
            {
                SPR.sprite = barraDamage[7];
            }
            if (contador < 30 && contador > 19)
            {
                SPR.sprite = barraDamage[8];
            }
            if (contador < 20 && contador > 9)
            {
                SPR.sprite = barraDamage[8];
            }
            if (contador <= 9)
            {
                SPR.sprite = barraDamage[9];
            }
        }
        else
        {
            EnemyDead();
            transform.parent.gameObject.SendMessage("EnemyDead");
        }
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player" && enemyDead == false)
        {
            other.gameObject.SendMessage("muertePlayer");
            // The check is delayed by 0.1 seconds so the player script has time to set its death
            // flag. Only then is the parent lifted to sorting order 110.
            Invoke("ComprobarMuertePlayer",0.1f);
        }
        if (other.tag == "Bullet")
        {
            GetComponent<AudioSource>().Play();
            
            // The overlay is only switched on when it is off, so overlapping hits do not stack
            // timers.
            BarraDamageBullet(); if (dañoRojo.activeInHierarchy == false && enemyDead == false)
            {
                dañoRojo.SetActive(true);
                Invoke("DañoRojoOff", 0.1f);
            }
        }

        if (other.tag == "GranadaNew" || other.tag == "Tnt" || other.tag == "Bazoka")
        {
            // This subtracts 74, and BarraDamageBullet takes one more. From 100, the first
            // explosive leaves 25 and the second one kills.
            contador = contador - 74;
            BarraDamageBullet(); if (dañoRojo.activeInHierarchy == false && enemyDead == false)
            {
                dañoRojo.SetActive(true);
                Invoke("DañoRojoOff", 0.1f);
            }
        }
    }
    void ComprobarMuertePlayer()
    {
        if (PlayerPcAnimationManager._muerte == true)
        {
            transform.parent.GetComponent<Renderer>().sortingOrder = 110;
        }
    }
    void DañoRojoOff()
    {
        dañoRojo.SetActive(false);
    }
    void OnTriggerStay2D(Collider2D other)
    {
        if (other.tag == "Bullet")
        {
            // Bullets that stay inside the trigger are destroyed, so they cannot keep overlapping
            // the boss.
            Destroy(other.gameObject);
        }
    }
    /// <summary>
    /// Swaps the trigger collider for the solid one and hides the bar, so the dead boss blocks
    /// movement instead of reacting to hits.
    /// </summary>
    void EnemyDead()
    {
        enemyDead = true; 
        SPR.enabled = false;
        colider.enabled = true;
        coliderTrigger.enabled = false;
        dañoRojo.SetActive(false);
    }

 }
