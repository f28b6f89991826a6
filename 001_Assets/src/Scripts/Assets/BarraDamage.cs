/*
 * Picks a damage-bar sprite for a level value that arrives by message. The parent object's name
 * decides how many sprites are expected and whether the value counts from 0 or from 1.
 */
using UnityEngine;

public class BarraDamage : MonoBehaviour {

    
    public Sprite[] barraDamage;
    private SpriteRenderer SPR;   

	void Awake () {
        SPR = GetComponent<SpriteRenderer>();
	}

    /// <summary>
    /// Under "Cañon Boss", opcion counts from 1 into 40 sprites, so 5 shows index 4. Other parents
    /// count from 0 into 10 sprites, so 5 shows index 5. A value out of range, or an array of the
    /// wrong length, falls back to the last sprite.
    /// </summary>
    void BarraDamageBullet(int opcion)
    {
        if (transform.parent.name == "Cañon Boss")
        {
            if (opcion <= 40 && barraDamage.Length == 40)
            {
                SPR.sprite = barraDamage[opcion - 1];
            }
            else
            {
                SPR.sprite = barraDamage[39];
            }
        }
        else
        {
            if (opcion <= 9 && barraDamage.Length == 10)
            {
                SPR.sprite = barraDamage[(opcion)];
            }
            else
            {
                SPR.sprite = barraDamage[9];
            }
        }
        // This check runs after the first one, so for these parents its choice replaces the sprite
        // set there. Doors count from 1 and bunkers from 0, each into 20 sprites.
        if (transform.parent.name == "Puerta_Boss_A" || transform.parent.name == "Puerta_Boss_B")
        {
            if (opcion <= 20 && barraDamage.Length == 20)
            {
                SPR.sprite = barraDamage[opcion - 1];
            }
            else
            {
                SPR.sprite = barraDamage[19];
            }
        }
        else if (transform.parent.name == "Bunker_Derecha" || transform.parent.name == "Bunker_Izquierda")
        {
            if (opcion <= 19 && barraDamage.Length == 20)
            {
                SPR.sprite = barraDamage[(opcion)];
            }
            else
            {
                SPR.sprite = barraDamage[19];
            }
        }
        
    }
   
}
