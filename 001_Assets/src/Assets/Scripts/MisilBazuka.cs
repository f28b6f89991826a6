using UnityEngine;

public class MisilBazuka : MonoBehaviour
{
	int valor = 4;

	
	Animator animador;

	void Awake()
	{
		valor = Random.Range(0, valor);

		float valorFloat = (valor);
		animador = GetComponent<Animator>();
		animador.SetFloat("valor",valorFloat);
	}

}
