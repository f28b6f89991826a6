/*
 * Walks the player sprite to the right in timed steps with the andar animation on, and shows the
 * puntero object near the end of the walk. It then fades out and loads siguienteNivel. A key press
 * skips ahead the same way: fade now, load two seconds later.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class GestorPrecargaGranada : MonoBehaviour
{
    Animator bunkerAnimator;
public Transform player;

public GameObject sceneFade,puntero;

public string siguienteNivel;


public Animator playerAnimator;

void Awake(){
	Invoke("Comenzar",2);
}

/// <summary>
/// The coroutine keeps running after a press, so whichever LoadScene call comes first takes effect.
/// </summary>
void Update(){if(Input.anyKeyDown){Invoke("Salir",2);sceneFade.SendMessage("FadeOut");}}

void Salir(){SceneManager.LoadScene(siguienteNivel);}

void Comenzar(){StartCoroutine(Accion());}

/// <summary>
/// Timeline from Awake: the walk starts at 4 s and moves 0.4 units every 0.1 s for seven steps.
/// That ends at 4.6 s, with a last 0.2 step at 4.7 s, for 3.0 units in total. Fade follows at 6.7 s
/// and load at 8.7 s.
/// </summary>
IEnumerator Accion(){
	yield return new WaitForSeconds(2);
	playerAnimator.SetBool("andar",true);
	player.position=new Vector2(player.position.x+0.4f,player.position.y);
	yield return new WaitForSeconds(0.1f);
		player.position=new Vector2(player.position.x+0.4f,player.position.y);
	yield return new WaitForSeconds(0.1f);
		player.position=new Vector2(player.position.x+0.4f,player.position.y);
	yield return new WaitForSeconds(0.1f);
		player.position=new Vector2(player.position.x+0.4f,player.position.y);
	yield return new WaitForSeconds(0.1f);
		player.position=new Vector2(player.position.x+0.4f,player.position.y);
	yield return new WaitForSeconds(0.1f);
		player.position=new Vector2(player.position.x+0.4f,player.position.y);
	yield return new WaitForSeconds(0.1f);
		player.position=new Vector2(player.position.x+0.4f,player.position.y);
// Puntero appears right after the seventh step, 0.1 s before the walk stops.
puntero.SetActive(true);
	yield return new WaitForSeconds(0.1f);

	player.position=new Vector2(player.position.x+0.2f,player.position.y);playerAnimator.SetBool("andar",false);yield return new WaitForSeconds(2);sceneFade.SendMessage("FadeOut");yield return new WaitForSeconds(2);SceneManager.LoadScene(siguienteNivel);
}


}
