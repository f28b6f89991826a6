/*
 * Makes a sprite blink: Update schedules parpadeoFlash after repeating seconds whenever no blink
 * is pending, and each call toggles the renderer. In easy mode, every switch-off flips
 * cambiarSprite, so the heart and life sprites alternate, each swap delayed 0.1 s. Outside easy
 * mode, the life sprite is used.
 */
using UnityEngine;

public class Parpadeo : MonoBehaviour
{
	bool flash;
	public float repeating = .7f;
	bool cambiarSprite;

	SpriteRenderer SPR;
	public Sprite anuncioCorazon;
	public Sprite anuncioVida;

	void Awake()
	{
		SPR = GetComponent<SpriteRenderer>();
	}

	void Update()
    {
	    if (!flash)
	    {
		    Invoke("parpadeoFlash", repeating);
		    flash = true;
	    }
    }

	void parpadeoFlash()
	{

 			if (GetComponent<SpriteRenderer>().enabled == false)
		    {
			    GetComponent<SpriteRenderer>().enabled = true;
		    }
				
		    else if (GetComponent<SpriteRenderer>().enabled == true)
		    {
			    GetComponent<SpriteRenderer>().enabled = false;

				if (VariablesGlobales.easy)
				{
					cambiarSprite = cambiarSprite ? false : true;
				}
		    }
			

			if (flash)
			{
				if (cambiarSprite)
				{
					if (!IsInvoking("AnuncioVida") && !IsInvoking("AnuncioCorazon"))
					{
						Invoke("AnuncioCorazon", 0.1f);
					}
				}

				else
				{
					if (!IsInvoking("AnuncioCorazon") && !IsInvoking("AnuncioVida"))
					{
						Invoke("AnuncioVida", 0.1f);
					}
				}
			}
		

	    
		    // Clearing flash lets the next Update schedule the following blink, giving one toggle
		    // per repeating interval.
		    flash = false;
	}

	void AnuncioCorazon()
	{
		SPR.sprite = anuncioCorazon;
	}

	void AnuncioVida()
	{
		SPR.sprite = anuncioVida;
	}
}
