/*
 * Drives the player's Animator from static flags that other scripts can set. Update chooses among
 * the idle, run and grenade-throw bools. Message methods, reached through SendMessage from
 * direction trigger scripts such as DownLeft1, set the rotacion float for aiming. Up, right and
 * down directions use rotacion 0 (up) through 8 (down); left directions reuse the mirrored value
 * and negate localScale.x.
 */
using UnityEngine;

public class PlayerAnimationManager : MonoBehaviour {

	public  Transform player;
	public  Transform rifle;
	public  Animator animador;
	public GameObject controles;

	public static bool _lanzandoGranada;
	public static bool 	_muerte;

	public static int contador;
	public static bool _movement = false;
	void Start () {

		// Start resets the shared statics because static fields keep their values across scene
		// loads.
		controles.SetActive (true);
		_muerte = false;
		_lanzandoGranada = false;
		contador = 0;
	}
	void Update(){

		if (!_muerte) {
			// contador records which set of bools was applied last: the idle branch runs once and
			// sets it to 1, while the run branch leaves it at 1 and so reapplies every frame that
			// _movement stays false.
			if (_movement && contador == 0 && !_lanzandoGranada) {
				animador.SetBool ("lanzar_granada", false);
				animador.SetBool ("run", false);
				animador.SetBool ("idle", true);
				contador = 1;
			}

			if (!_movement && contador == 1 && !_lanzandoGranada) {
				animador.SetBool ("idle", false);
				animador.SetBool ("lanzar_granada", false);
				animador.SetBool ("run", true);
			}

			if (_lanzandoGranada) {
				animador.SetBool ("run", false);
				animador.SetBool ("idle", false);
				animador.SetBool ("lanzar_granada", true);
			
			
				// After a throw, contador is set to match _movement so the matching branch above
				// reapplies its state once the throw flag clears; for example, throwing while
				// _movement is true leaves 0, and the idle branch fires on the next frame.
				if (_movement) {
					contador = 0;
				}
				if (!_movement) {
					contador = 1;
				}
			} 
		}
	}
	//-----------------------------------
	void up_run(){ 
		
	
		animador.SetFloat("rotacion", 0f);
		}
	void up_right_1(){
		
		
		animador.SetFloat("rotacion", 1);

			
		}
	void up_right_2(){
	
			animador.SetFloat("rotacion", 2);
			}
	void up_right_3(){
	
			animador.SetFloat("rotacion", 3);
			}
	void right_run(){
	
			animador.SetFloat("rotacion", 4);
			}
	void down_right_3(){
			
			animador.SetFloat("rotacion", 5);
			}
	void down_right_2(){

			animador.SetFloat("rotacion", 6);
			}
	void down_right_1(){
	
			animador.SetFloat("rotacion", 7);
			}
	void down_run(){
			
			animador.SetFloat("rotacion", 8);
			}
	void down_left_1(){
			// Negating x is a toggle, not a fixed side: two left calls in a row restore the
			// original sign, and the right-side methods leave the scale unchanged.
			Vector3 asCale = transform.localScale;
			asCale.x *= -1;
			transform.localScale = asCale;

			animador.SetFloat("rotacion", 7);
			
			}
	void down_left_2(){
		Vector3 asCale = transform.localScale;
		asCale.x *= -1;
		transform.localScale = asCale;

		animador.SetFloat("rotacion", 6);
			
			}
	void down_left_3(){
		Vector3 asCale = transform.localScale;
		asCale.x *= -1;
		transform.localScale = asCale;

		animador.SetFloat("rotacion", 5);
			
			}
	void left_run(){
		
		Vector3 asCale = transform.localScale;
		asCale.x *= -1;
		transform.localScale = asCale;

		animador.SetFloat("rotacion", 4);
			
			}
	void up_left_3(){
			Vector3 asCale = transform.localScale;
			asCale.x *= -1;
			transform.localScale = asCale;


			animador.SetFloat("rotacion", 3);
		
			}
	void up_left_2(){
			Vector3 asCale = transform.localScale;
			asCale.x *= -1;
			transform.localScale = asCale;

		animador.SetFloat("rotacion", 2);
			
			}
	void up_left_1(){
		Vector3 asCale = transform.localScale;
		asCale.x *= -1;
		transform.localScale = asCale;

		animador.SetFloat("rotacion", 1);
			
			}

}
