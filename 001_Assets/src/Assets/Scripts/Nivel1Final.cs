/*
 * Spawns enemy waves. Continuar doubles the wave count outside easy mode and starts
 * InstanciarEnemigos. Each call instantiates every prefab in enemy once, then reschedules itself
 * after a random 1–3 s until contador reaches patrullasNumber. InstanciarEnemigos2 spawns one wave
 * per call and does not reschedule.
 */
using UnityEngine;

public class Nivel1Fondo3 : MonoBehaviour
{
	public Transform[] enemy; // Spawn_Area
	private int contador; // oleadas
	private float respawnTime = 0.4f;

	public int patrullasNumber = 2;

	void Continuar()
	{
		if (!VariablesGlobales.easy)
		{
			patrullasNumber = patrullasNumber * 2;
		}
		
		Invoke("InstanciarEnemigos", 0);
	}
	
	void InstanciarEnemigos()
	{
		if(contador < patrullasNumber)
		{
			respawnTime = Random.Range(1f, 3f);
			contador++;

			for(int i = 0; i < enemy.Length; i++)
			{
				Instantiate(enemy[i]);
			}
			Invoke("InstanciarEnemigos", respawnTime);
		}
		else
		{
			CancelInvoke("InstanciarEnemigos");
		}
	}

	void InstanciarEnemigos2()
	{
		if(contador < patrullasNumber)
		{
			respawnTime = Random.Range(1f, 3f);
			contador++;

			for(int i = 0; i < enemy.Length; i++)
			{
				Instantiate(enemy[i]);
			}
		}
		else
		{
			CancelInvoke("InstanciarEnemigos");
		}
	}
}
