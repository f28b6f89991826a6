/*
 * Moves the camera toward its target each frame by a share of the remaining gap, so it eases in
 * rather than snapping. The vertical aim is offset by altura, which the mouse height, or the
 * joystick flags from AlturaUP and AlturaDown, slide between about -1.2 and 0. Trigger tags set
 * side stops and tell enemies whether grenades are allowed. Messages toggle a height cap, free
 * horizontal follow, zoom, and a death mode that chases the target ten times faster. Several flags
 * are static, so they are shared by every instance.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CameraFollowAction : MonoBehaviour {

	public Transform target;
	public float speed = 1.5f;
	public float altura = -1.2f;
	public bool oneDirectionOnly = false;

	public static bool _moveCameraEjeX = false;
	public static bool _moveCameraEjeZ = false;

	public float activarCamaraDown;
	public bool tope;
	public float topeMaximo;
	private Transform myTransform;
	public static bool followTotal;
	private bool topeleft;
	private bool topeRight;
	private bool muerteMambo;
	private bool arriba, abajo;

	public static bool _zoom;
	public float zoomCerca = 0.7f;
	public float zoomLejos = 1.5f;
	private float tamaño;

	private float deltay;

	
	void Awake(){			
		// Looks up the tagged player only when nothing was assigned in the Inspector.
		if(!target){
			target = GameObject.FindWithTag("Player").transform;
		}
		
		_moveCameraEjeX = true;
		_moveCameraEjeZ = true;
		myTransform = transform;
		topeleft = false;
		topeRight = false;
		muerteMambo = false;
		arriba = false;
		abajo = false;

		// followTotal is static, so it is reset here only for "Nivel 1". In other scenes it keeps
		// the last value set by CamaraLibreTrue or CamaraLibreFalse.
		if(SceneManager.GetActiveScene().name == "Nivel 1"){
			followTotal = false;
		}
		// The starting orthographic size is kept so every zoom is relative to it and ZoomFalse can
		// restore it.
		tamaño = GetComponent<Camera>().orthographicSize;
	}
	
	void OnTriggerEnter2D(Collider2D other){
		if(!PlayerPcAnimationManager._muerte){
			if(other.tag == "TopeCameraLeft"){
				topeleft = true;
			}
		
			if(other.tag == "TopeCameraRight"){
				topeRight = true;
			}
		
			// The object named "Detector Puntero" is left out. Other enemies are told through
			// PermisoGranada whether they are inside the camera's trigger.
			if(other.tag == "Enemy" && other.name != "Detector Puntero"){
				other.SendMessage("PermisoGranada", true);
			}
		}
	}
	
	void OnTriggerExit2D(Collider2D other){
		if(!PlayerPcAnimationManager._muerte){
			if(other.tag == "TopeCameraLeft"){
				topeleft = false;
			}
			
			if(other.tag == "TopeCameraRight"){
				topeRight = false;
			}
		
			if(other.tag == "Enemy" && other.name != "Detector Puntero"){
				other.SendMessage("PermisoGranada", false);
			}
		}
	}
	
	void CamaraDownFalse(){
	}
	
	void CamaraDownTrue(){
	}
	
	void CambiarAltura(){
		altura = 0f;
	}
	
	void DevolverAltura(){
		altura = -1.2f;
	}

	void AlturaUP(bool variable){
		if(variable){
			arriba = true;
		}else{
			arriba = false;
		}
	
	}

	void AlturaDown(bool variable){
		if(variable){
			abajo = true;
		}else{
			abajo = false;
		}
	
	}

	void Update () {	

		if(!muerteMambo){
			// With tope set, the camera follows only while it is below topeMaximo. Above that it
			// stops moving until ComprobarTope clears tope.
			if(tope){
				if(myTransform.position.y < topeMaximo){
					
					float deltax = target.position.x - transform.position.x;
					// deltay subtracts altura, so with altura at -1.2 the camera aims 1.2 units
					// above the target.
					deltay = target.position.y - transform.position.y - altura;
					

					
					// With oneDirectionOnly set, horizontal movement happens only when the target
					// is to the right, and vertical movement only when it is above.
					if(!oneDirectionOnly || deltax>0){
												
						if(!_zoom){
							
							if(!DetectJoystickPC.mandoDetectado){
							
								if(!PlayerPcAnimationManager._muerte && !Rifle2D._punteroOff && PlayerPcAnimationManager.controlJugador){
									// A mouse above 200 pixels raises the view by lowering altura,
									// and a mouse below 75 pixels lowers it toward 0. In between,
									// altura holds. The bound is checked before each step, so
									// altura can overshoot -1.2 or 0 by at most one step.
									if(Input.mousePosition.y > 200f){
										if(altura>=-1.2f){
											altura -= Time.deltaTime * speed;
										}
									}else if(Input.mousePosition.y < 75){
										if(altura <= 0){
											altura += Time.deltaTime * speed;
										}
									}

								}

							}else{
								if(!PlayerPcAnimationManager._muerte && PlayerPcAnimationManager.controlJugador){
									if(arriba){
										if(altura>=-1.2f){
											altura -= Time.deltaTime * speed;
										}
									}else if(abajo){
										if(altura <= 0){
											altura += Time.deltaTime * speed;
										}

									}
								}
							}
						}else{
							if(altura>=-1.2f){
								altura -= Time.deltaTime * speed;
							}
							
							if(altura <= 0){
								altura += Time.deltaTime * speed;
							}
						}
						
							
						// Horizontal follow here needs followTotal. If exactly one side stop is
						// touched, the camera still moves when the target lies away from that
						// stop. With neither or both touched, it always moves.
						if (_moveCameraEjeX && followTotal){
							if(!topeleft || !topeRight){
								if(!topeleft && !topeRight){
									// Moving deltax * Time.deltaTime closes a share of the gap
									// each frame. For example, a 2-unit gap at 60 fps gives a step
									// of about 0.033, and the steps shrink as the gap closes.
									transform.Translate(deltax * Time.deltaTime, 0f, 0f);
								}else if((transform.position.x < target.position.x && !topeRight) || (transform.position.x > target.position.x && !topeleft)){
									transform.Translate(deltax * Time.deltaTime, 0f, 0f);
								}
							}else{
								transform.Translate(deltax * Time.deltaTime, 0f, 0f);
							}
						}
					}
					
					if(!oneDirectionOnly || deltay>0){
						if (_moveCameraEjeZ){												
							// Vertical follow closes its gap twice as fast as horizontal follow.
							transform.Translate(0f, deltay* Time.deltaTime *2, 0f);
						}
					}
				}
			}else{
				// Without tope, the camera follows on both axes and ignores followTotal and the
				// side stops.
				float deltax = target.position.x-transform.position.x;
				deltay = target.position.y-transform.position.y - altura;
				

				
				if(!oneDirectionOnly || deltax>0){
					if (_moveCameraEjeX){
						transform.Translate(deltax * Time.deltaTime, 0f, 0f);
					}
				}
				
				if(!oneDirectionOnly || deltay>0){
					if (_moveCameraEjeZ){												
						transform.Translate(0f, deltay* Time.deltaTime *2, 0f);
					}
				}
			}
		}else{
			// After MuerteMambo, the camera ignores altura and every flag and closes the gap ten
			// times faster, about a sixth of it per frame at 60 fps.
			float deltax = target.position.x-transform.position.x;
			deltay = target.position.y-transform.position.y;
			
			if(deltax > 0 || deltax < 0){
				transform.Translate(deltax * Time.deltaTime * 10, 0f, 0f);
			}
			if(deltay > 0 || deltay < 0){
				transform.Translate(0f, deltay* Time.deltaTime *10, 0f);
			}
		}


	}
	
	/// <summary>
	/// Turning tope on is immediate, but it turns off only if the camera is already above
	/// topeMaximo.
	/// </summary>
	void ComprobarTope(){
		if(tope){
			if(myTransform.position.y > topeMaximo){
				tope = false;
			}
		}else{
			tope = true;
		}
	}
	
	void MuerteMambo(){
		muerteMambo = true;
	}

	void CamaraLibreTrue(){
		followTotal = true;
	}

	void CamaraLibreFalse(){
		followTotal = false;
	}

	void ZoomTrue(){
		// With zoomCerca at 0.7, the view shrinks to 70% of the starting size. ZoomMostrarZonaTrue
		// instead shows 150% and reverts after 3 s.
		GetComponent<Camera>().orthographicSize = tamaño * zoomCerca;
	}

	void ZoomFalse(){
		GetComponent<Camera>().orthographicSize = tamaño;
	}

	void ZoomTrueMontañaParallaxTrue(){
		ZoomTrue();
		FindObjectOfType<SolParallax>().SendMessage("ParallaxMontaña", true);
	}

	void ZoomTrueMontañaParallaxFalse(){
		ZoomFalse();
		FindObjectOfType<SolParallax>().SendMessage("ParallaxMontaña", false);
	}

	void ZoomMostrarZonaTrue(){
		GetComponent<Camera>().orthographicSize = tamaño * zoomLejos;
		Invoke("ZoomFalse", 3f);
	}

	void ZoomActividad(){
		ZoomFalse();
	}

	void ZoomInactividad(){
		ZoomTrue();
	}

	void ZoomTrueMuerteMambo(){
		ZoomTrue();
	}

	/// <summary>
	/// Snaps to the new point while keeping the camera's z, then disables this component so Update
	/// stops following. CameraNoFollow can turn it back on.
	/// </summary>
	void NuevoTarget(Transform nuevoTarget){
		transform.position = new Vector3(nuevoTarget.position.x, nuevoTarget.position.y, transform.position.z);
		enabled = false;
	}

	void topeCamaraLateral(){
		// Static, and set true again only in Awake, so horizontal follow stays off until a camera
		// wakes again.
		_moveCameraEjeX = false;
	}
}
