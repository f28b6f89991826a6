/*
 * Runs a landmine. When a matching collider enters its trigger, the mine clicks, beeps 0.1 s
 * later, turns off its collider and starts a coroutine. The coroutine waits for the arming
 * animation, then plays the explosion, dust and sound, shakes the camera by the player's distance,
 * and enables the shockwave object. With minaFade set, the mine starts invisible and Update fades
 * it in as the player comes within 1 unit. Most audio and the weaker shakes are skipped once the
 * player is dead.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Mina : MonoBehaviour
{
	public float radio = 1f;
	/// <summary>
	/// These distance thresholds for strong, medium and weak shakes are tested in that order, so
	/// the first one the player's distance falls under wins.
	/// </summary>
	public float fuerte = 0.8f;
	public float medio = 1.6f;
	public float debil = 2.4f;

	GameObject player;

	Animator animadorMina;
	GameObject camerashake;

	public GameObject peligroMina;
	public Collider2D radioCollider;
	public GameObject GUICamera;

	public AudioSource click;
	public AudioSource pitido;
	public AudioSource explosionAudio;

	public bool minaFade;
	/// <summary>
	/// Set at the end of the explosion coroutine; while true it blocks the medium and weak shakes.
	/// </summary>
	public bool hecho;

	SpriteRenderer SPR;

	public GameObject ondaExpansiva;

	/// <summary>
	/// These flags only ever go from false to true, so the beep and the explosion sound each play
	/// at most once per mine.
	/// </summary>
	bool pitidoHecho;
	bool explosionHecho;

	public GameObject polvoPrefab;

	void Awake()
	{
		if (!GUICamera)
		{
			Debug.Log("Debes de Añadir GUICamera al Inspector");
		}
		
		player = GameObject.FindWithTag("Player");

		camerashake = GameObject.FindWithTag("MainCamera");

		animadorMina = GetComponent<Animator>();
		SPR = GetComponent<SpriteRenderer>();

		if (minaFade)
		{
			SPR.color = new Color(1f, 1f, 1f, 0f);
		}

		hecho = false;
		pitidoHecho = false;
		explosionHecho = false;

	}

	void Update()
	{
		if (minaFade)
		{
			if (Vector2.Distance(transform.position, player.transform.position) <= 1f)
			{
				float _distance = Vector2.Distance(transform.position, player.transform.position);

				// Distance in tenths, truncated to a step from 0 to 10. For example, 0.35 → 3.5 →
				// 3 → alpha 0.7, so the mine grows more opaque as the player nears and is fully
				// opaque under 0.1.
				float _final = _distance * 10;

				int final2 = (int)_final;

				switch (final2)
				{
					case 10:
						SPR.color = new Color(1f, 1f, 1f, 0f);
						break;

					case 9:
						SPR.color = new Color(1f, 1f, 1f, 0.1f);
						break;

					case 8:
						SPR.color = new Color(1f, 1f, 1f, 0.2f);
						break;

					case 7:
						SPR.color = new Color(1f, 1f, 1f, 0.3f);
						break;

					case 6:
						SPR.color = new Color(1f, 1f, 1f, 0.4f);
						break;

					case 5:
						SPR.color = new Color(1f, 1f, 1f, 0.5f);
						break;

					case 4:
						SPR.color = new Color(1f, 1f, 1f, 0.6f);
						break;

					case 3:
						SPR.color = new Color(1f, 1f, 1f, 0.7f);
						break;

					case 2:
						SPR.color = new Color(1f, 1f, 1f, 0.8f);
						break;

					case 1:
						SPR.color = new Color(1f, 1f, 1f, 0.9f);
						break;

					case 0:
						SPR.color = new Color(1f, 1f, 1f, 1f);
						break;

					default:
						break;
				}
			}
		}
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		// "Untagged" is in the list, so any collider without a tag also sets the mine off.
		if (other.tag == "Caida" || other.tag == "Mina" || other.tag == "Granada" || other.tag == "Untagged")
		{
			if (!click.isPlaying && !PlayerPcAnimationManager._muerte)
			click.Play();

			Invoke("Pitido",0.1f);

			// The collider is disabled right after starting the sequence, so later entries can't
			// start it again.
			StartCoroutine(minaExplosion());

			// Desactivar colider de la mina
			GetComponent<Collider2D>().enabled = false;
		}
	}

	void Pitido()
	{
		if (!pitido.isPlaying && !pitidoHecho && !PlayerPcAnimationManager._muerte)
		{
			pitido.Play();
			pitidoHecho = true;
		}
	}

	IEnumerator minaExplosion()
	{
		animadorMina.SetBool("mina", true);
		// Easy mode gives 1.4 s instead of 1.2 s before the blast.
		if(VariablesGlobales.easy == true)
			yield return new WaitForSeconds(1.4f);
		else
			yield return new WaitForSeconds(1.2f);
		animadorMina.SetBool("explosion", true);

		polvoPrefab.SetActive(true);

		// The explosion sound and the medium and weak shakes below are skipped once the player is
		// dead. The strong shake under fuerte is sent either way.
		if (!explosionAudio.isPlaying && !explosionHecho && !PlayerPcAnimationManager._muerte)
		{
			explosionAudio.Play();
			explosionHecho = true;
		}

		// shake de camara
		if (Vector2.Distance(transform.position, player.transform.position) < fuerte)
			camerashake.SendMessage("CameraShakeFuerte");

		else if (Vector2.Distance(transform.position, player.transform.position) < medio && !hecho && !PlayerPcAnimationManager._muerte)
			camerashake.SendMessage("CameraShakeMedio");

		else if (Vector2.Distance(transform.position, player.transform.position) < debil && !hecho && !PlayerPcAnimationManager._muerte)
			camerashake.SendMessage("CameraShakeDebil");

		ondaExpansiva.SetActive(true);
		hecho = true;
	}

}
