/*
 * Sways a palm when a bullet hits it or an explosion pushes it. Playback restarts at the initial
 * animator speed, and FixedUpdate slows it by deltaTime each step, setting it to 0 below 0.1. A
 * random 1.9–3.1 s timer stops it outright.
 */
using UnityEngine;

public class Palmeras : MonoBehaviour
{
	public Animator palmeraAnimator;
	bool animandoPalmera;
	float speedInicial;

	void Awake()
	{
		palmeraAnimator = GetComponent<Animator>();
		speedInicial = palmeraAnimator.speed;

		animandoPalmera = false;
	}
	void FixedUpdate()
	{
		if (animandoPalmera)
		{
			if (palmeraAnimator.speed > 0.1f)
			{
				// For example, from speed 1 with a 0.02 s fixed step, it takes 45 steps (about 0.9
				// s) to drop below 0.1.
				palmeraAnimator.speed -= Time.deltaTime;
			}
			else
			{
				palmeraAnimator.speed = 0;
			}
		}
	}

	// enemigos que se mueven al recibir explosiones
	void DesplazarEnemy(Transform epicentro)
	{
		GetComponent<AudioSource>().Play();
		AnimacionPalmera();
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.tag == "Bullet")
		{
			GetComponent<AudioSource>().Play();
			Destroy(other.gameObject);

			AnimacionPalmera();
		}
	}

	void AnimacionPalmera()
	{
		palmeraAnimator.speed = speedInicial;
		palmeraAnimator.SetBool("palmera", true);
		animandoPalmera = true;

		float tiempo = Random.Range(1.9f, 3.1f);
		Invoke("resetearSpeed", tiempo);
	}

	void resetearSpeed()
	{
		palmeraAnimator.speed = 0;
	}
}
