using UnityEngine;

public class IAPez : MonoBehaviour {

	public Animator pezAnimator;

	// variable que indica si va del waipoint 4 al waipoint uno
	bool w4w1;

	public Transform waypoint1;     //waypoint 1
	public Transform waypoint2;     //waypoint 2
	public Transform waypoint3;     //waypoint 3
	public Transform waypoint4;     //waypoint 4
	public Transform waypoint5;     //waypoint 5
	private Vector3 Direccion;
	private Transform siguienteWaypoint;


	private float contador;
	private float tiempoEspera = 0.1f;


	public float VelocidadEnemigo = 0.4f;
	private float distancia = 0.2f;


	float contadorNumeroSuerte;

	Transform WayPoints;
	int opcion;
	string _opcion;
	int way;



	int numeroSuerte1;
	int numeroSuerte2;


	void Awake (){

		if (!pezAnimator) {
			pezAnimator = GetComponent <Animator>();

		} //fin if

		siguienteWaypoint = waypoint1;
		//Usar numeros random para saber cuando activar las animaciones
		numeroSuerte1 = Random.Range(0,10);
		numeroSuerte2 = Random.Range(0,10);

		// The two lucky numbers are forced to differ, so each roll has a 2 in 10 chance to
		// animate.
		if(numeroSuerte2==numeroSuerte1){
			if(numeroSuerte1==0){
				numeroSuerte2 = 1;
			} else {
				numeroSuerte2 = 0;
			}
		} 




	} //fin Awake

	void Update ()
	{
		comprobarSiguienteWaypoint ();	
		calcularDireccion ();


	} //fin Update


	void comprobarSiguienteWaypoint ()
	{

		// Arrival means being within 0.2 units, followed by a dwell longer than 0.1 s before the
		// next waypoint is chosen.
		if (Vector2.Distance (transform.position, siguienteWaypoint.position) < distancia) {

			contador = contador + Time.deltaTime;

			if (contador > tiempoEspera) { //esperar un tiempo para cambiar de waypoint

				// The checks run from waypoint5 down, so each one sees the value set just above
				// it. w4w1 stops the waypoint1 check from jumping straight to waypoint2 after the
				// wrap.
				if (siguienteWaypoint == waypoint5) {

					siguienteWaypoint = waypoint1;
					way=1;
					w4w1 = true;
				}

				if (siguienteWaypoint == waypoint4) {

					siguienteWaypoint = waypoint5;	
					way=5;
				}

				if (siguienteWaypoint == waypoint3) {

					siguienteWaypoint = waypoint4;
					way=4;
				}

				if (siguienteWaypoint == waypoint2) {

					siguienteWaypoint = waypoint3;
					way=3;
				}

				if (siguienteWaypoint == waypoint1 && !w4w1) {
					
					siguienteWaypoint = waypoint2;
					way=2;

				}

				// This is reset so that the next arrival at waypoint1 advances normally.
				w4w1 = false;

				contador = 0;


			} //fin if

		} //fin if-else
	} //fin comprobarSiguienteWaypoint
	
	void calcularDireccion ()
	{
		Direccion = siguienteWaypoint.position - transform.position;
		Direccion.Normalize ();
		Direccion *= VelocidadEnemigo;

		//Si el jugador no ha muerto seguira el movimiento, esto es para las animaciones.
		if(!PlayerPcAnimationManager._muerte){
        perseguirObjetivo ();
		}

	} //fin calcularDireccion


	void perseguirObjetivo ()
	{
		if (Vector2.Distance (transform.position, siguienteWaypoint.position) > distancia) {			
			transform.position = transform.position + Direccion * Time.deltaTime;
			Direccion = new Vector2(Direccion.x,Direccion.y);
		} //fin if


		// After each 2 s of accumulated time, one roll is made for an animation.
		if (contadorNumeroSuerte < 2) {
			contadorNumeroSuerte = contadorNumeroSuerte + Time.deltaTime;
		} else {
			PezAnimation();
			contadorNumeroSuerte = 0;
		}




	} //fin perseguirObjetivo

	void PezAnimation(){

		int numeroSuerte3 = Random.Range(0,10);

		if (numeroSuerte3 == numeroSuerte1 || numeroSuerte3 == numeroSuerte2) {

			//Activar sonido
			gameObject.GetComponent<AudioSource> ().Play ();

			//Animaciones
			switch (way) {
			case 1:  
				pezAnimator.SetBool ("up", true);

				break;
			case 2:  
				pezAnimator.SetBool ("right", true);

				break;
			case 3:  
				pezAnimator.SetBool ("norEste", true);

				break;
			case 4:  
				pezAnimator.SetBool ("surOeste", true);

				break;
			case 5:  
				pezAnimator.SetBool ("surOeste", true);

				break;
			default:
				break;


			} //Fin switch

			Invoke ("ResetAnimation",0.2f);
		}
	}

	void ResetAnimation(){
		//Reset de todas las animaciones
		pezAnimator.SetBool ("up", false);
		pezAnimator.SetBool ("right", false);
		pezAnimator.SetBool ("norEste", false);
		pezAnimator.SetBool ("surOeste", false);
	}
}
