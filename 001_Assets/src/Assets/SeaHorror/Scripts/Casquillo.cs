using UnityEngine;

public class Casquillo : MonoBehaviour
{
	public float tiempoVida = 1f;

	//El rifle manda la direccion del player (1..32) al casquillo recien instanciado: su Animator lo expulsa hacia ese lado
	void RunBullet(int direccion)
	{
		GetComponent<Animator>().SetFloat("direccion", direccion);
		Destroy(gameObject, tiempoVida);
	}
}
