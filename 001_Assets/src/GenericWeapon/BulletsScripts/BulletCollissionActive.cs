/*
 * When the player enters this trigger, sends CambiarTipoBullet with false to the object tagged
 * "PlayerWeapon".
 */
using UnityEngine;

public class BulletCollissionActive : MonoBehaviour
{
    GameObject rifle2D;
    void Awake ()
    {
        rifle2D = GameObject.FindWithTag("PlayerWeapon");
    }
    void OnTriggerEnter2D (Collider2D other)
    {
        if (other.tag == "Player")
        {
            rifle2D.SendMessage("CambiarTipoBullet", false);
        }
    }
}
