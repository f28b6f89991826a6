/*
 * Fades a sprite's alpha from maximum to minimum over duration seconds with SmoothStep, forcing
 * the colour to white. The fade starts in Awake when fadeInmediato is set, or through
 * SpriteFadeOn, which FadeOn schedules ten seconds ahead. Only the SpriteFadeOn path deactivates
 * the object after duration.
 */
using UnityEngine;

public class SpriteFade : MonoBehaviour
{

	public float minimum;
	public float maximum = 1f;				
	public float duration = 5.0f;			
	private float startTime;		
	private SpriteRenderer sprite;
	
	bool fade;

	public bool fadeInmediato;

	void Awake ()
	{
		sprite =GetComponent<SpriteRenderer>();
		fade = false;
        if (fadeInmediato)
        {
            fade = true;
            startTime = Time.time;
        }
	}
	
	void Update() {

		if (fade) {

			float t = (Time.time - startTime) / duration;

			sprite.color = new Color(1f, 1f, 1f, Mathf.SmoothStep(maximum, minimum, t));
		}
	}

	void FadeOn()
	{
        Invoke("SpriteFadeOn", 10.0f);
    }

    void SpriteFadeOn()
    {
        fade = true;
        startTime = Time.time;
        Invoke("EnemigoOff", duration);


        if (gameObject.name == "Bazoka Misil")
        {
            GetComponent<Animator>().enabled = false;
        }
    }
    void EnemigoOff ()
	{
		gameObject.SetActive (false);
	}
}
