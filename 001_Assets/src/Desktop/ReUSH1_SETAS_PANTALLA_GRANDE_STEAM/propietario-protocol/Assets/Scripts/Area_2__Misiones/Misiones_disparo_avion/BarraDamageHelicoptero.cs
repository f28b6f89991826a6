/*
 * Receives a value through the BarraDamageBullet message and shows one of ten bar sprites, one for
 * each hundred.
 */
using UnityEngine;

public class BarraDamageHelicoptero : MonoBehaviour
{
    public Sprite[] barraDamage;

    private SpriteRenderer SPR;

    void Awake ()
    {
        SPR = GetComponent<SpriteRenderer>();
    }

    void BarraDamageBullet(int opcion)
    {
        // Values of 0 or below, and values above 1000, leave the current sprite as it is.
        if (opcion > 0)
        {
            // For example, 450 matches the 400 to 500 band and shows barraDamage[4]. Any value of
            // 100 or below shows index 0. The array needs ten entries.
            if (opcion <= 1000 && opcion > 900)
            {
                SPR.sprite = barraDamage[9];
            }

            if (opcion <= 900 && opcion > 800)
            {
                SPR.sprite = barraDamage[8];
            }

            if (opcion <= 800 && opcion > 700)
            {
                SPR.sprite = barraDamage[7];
            }

            if (opcion <= 700 && opcion > 600)
            {
                SPR.sprite = barraDamage[6];
            }

            if (opcion <= 600 && opcion > 500)
            {
                SPR.sprite = barraDamage[5];
            }

            if (opcion <= 500 && opcion > 400)
            {
                SPR.sprite = barraDamage[4];
            }

            if (opcion <= 400 && opcion > 300)
            {
                SPR.sprite = barraDamage[3];
            }

            if (opcion <= 300 && opcion > 200)
            {
                SPR.sprite = barraDamage[2];
            }

            if (opcion <= 200 && opcion > 100)
            {
                SPR.sprite = barraDamage[1];
            }

            if (opcion <= 100)
            {
                SPR.sprite = barraDamage[0];
            }
        }
        
    }
}
