/*
 * Starts spawning enemy boats the first time the player enters this trigger, every 5 seconds, or
 * every 4 when the easy flag is set. Spawning stops for good once the barca object is inactive.
 */
using UnityEngine;

public class GestorLanchasEnemy : MonoBehaviour
{
	public Transform[] inicio;
	public Transform[] destino;
	
	public GameObject[] lanchasPrefbs;
	
	bool hecho;
	
	public GameObject barca;
	
	void Awake()
	{
		if (!(barca))
		{
			Debug.Log("Debes añadir el objeto Barca de Mambo al Inspector");
		}
	
		hecho = false;
	}
	
	void OnTriggerEnter2D(Collider2D other)
	{
		if(other.tag == "Player" && !(hecho))
		{
			if(!(VariablesGlobales.easy))
			{
				InvokeRepeating("InstanciarLanchas", 0.1f, 5);
			}
			else
			{
				InvokeRepeating("InstanciarLanchas", 0.1f, 4);
			}

			hecho = true;
		}
	}

	void InstanciarLanchas()
	{
		if(barca.activeInHierarchy)
		{
			// One random index from 0 to 2 picks the prefab, start and destination together, so
			// each array needs at least three entries.
			int random = Random.Range(0, 3);

			GameObject unaLancha = (GameObject) Instantiate(lanchasPrefbs[random], inicio[random].position, Quaternion.identity);

			unaLancha.transform.GetChild(0).SendMessage("AplicarDestino", destino[random]);
		}
		else
		{
			CancelInvoke("InstanciarLanchas");
		}
	}
}
