/*
 * While an object tagged "Player" is inside this trigger, the object tagged "PlayerWeapon" (found
 * once on wake) is sent CambiarTipoBullet true; leaving sends false.
 */
using UnityEngine;

public class LiberarDisparoColision : MonoBehaviour {

    GameObject player;

	void Awake ()
    {
        player = GameObject.FindWithTag("PlayerWeapon");
    }
	
	void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            player.SendMessage("CambiarTipoBullet", true);
        }
    }

    void OnTriggerExit2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            player.SendMessage("CambiarTipoBullet", false);
        }
    }
}
