using UnityEngine;

public class PlayerMove : MonoBehaviour
{
    //EL BOOL PARA QUE FUNCIONE CON O SIN RATON ES DE HECHO ES COMODO
    public bool GeneralUseMouse;
    /// <summary>
    /// Static copy, so other scripts can read the mouse setting without a reference. The
    /// GeneralUseMouseAll message refreshes it.
    /// </summary>
    public static bool comodinUseMouse;

    public  Transform playerFPS;

    public float ajusteArma;

	void Start ()
	{
        comodinUseMouse = GeneralUseMouse;
	}
	

	void Update ()
	{
        // Follows playerFPS, lowered by ajusteArma, with z forced to 0.
        transform.position = new Vector3 (playerFPS.position.x,playerFPS.position.y-ajusteArma,0);
	}


    void GeneralUseMouseAll()
    {
        comodinUseMouse = GeneralUseMouse;
    }
}
