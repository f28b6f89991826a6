using UnityEngine;

public class DetectorColisionRolling : MonoBehaviour
{
	//Un collider por direccion de la voltereta: 1 arriba, 2 arriba-derecha, 3 derecha ... 8 arriba-izquierda
	public Collider2D[] colliders;

	void AplicarCollider(int direccion)
	{
		for (int i = 0; i < colliders.Length; i++)
		{
			colliders[i].enabled = i == direccion - 1;
		}
	}
}
