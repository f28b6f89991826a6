/*
 * Picks a random animation variant: the int Random.Range(0, 4) gives 0 to 3, which is fed to the
 * Animator's valor parameter.
 */
using UnityEngine;

public class MisilBazuka : MonoBehaviour
{
	int valor = 4;

	
	Animator animador;

	void Awake()
	{
		valor = Random.Range(0, valor);

		animador = GetComponent<Animator>();
		animador.SetFloat("valor",valor);
	}

}
