/*
 * Plays a fixed intro: a bunker explosion, a player sprite swap and nudge, then a fade and a load
 * of siguienteNivel. Any key press skips ahead by fading at once and loading two seconds later.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;

public class GestorPrecargaAyuda : MonoBehaviour {
    Animator bunkerAnimator;
public Transform player;

public GameObject sceneFade;

public string siguienteNivel;




public Image playerImage;

public Sprite[] playerSprite;

void Awake(){bunkerAnimator=GetComponent<Animator>();Invoke("Comenzar",2);
}

/// <summary>
/// A press does not stop the coroutine, and repeated presses queue more Salir calls. Every path
/// ends in LoadScene(siguienteNivel).
/// </summary>
void Update(){if(Input.anyKeyDown){Invoke("Salir",2);sceneFade.SendMessage("FadeOut");}}

void Salir(){SceneManager.LoadScene(siguienteNivel);}
void Comenzar(){StartCoroutine(Accion());}

/// <summary>
/// Timeline from Awake: explosion bool at 4 s, first sprite and a (-0.4, -0.3) shift at 4.8 s,
/// second sprite at 5 s, fade at 7 s, load at 9 s.
/// </summary>
IEnumerator Accion(){yield return new WaitForSeconds(2);bunkerAnimator.SetBool("explosion",true);yield return new WaitForSeconds(0.8f);playerImage.sprite=playerSprite[0];player.position=new Vector2(player.position.x-0.4f,player.position.y-0.3f);yield return new WaitForSeconds(0.2f);playerImage.sprite=playerSprite[1];yield return new WaitForSeconds(2);sceneFade.SendMessage("FadeOut");yield return new WaitForSeconds(2);SceneManager.LoadScene(siguienteNivel);

}

}
