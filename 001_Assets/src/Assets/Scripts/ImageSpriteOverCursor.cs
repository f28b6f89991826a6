/*
 * Shortly after being enabled, sets the button's pressed sprite for the current language index.
 * Assigning a new SpriteState also clears the other state sprites.
 */
using UnityEngine;

public class ImageSpriteOverCursor : MonoBehaviour {

    public Sprite[] imagenSprite;
    public UnityEngine.UI.Button boton;

    void OnEnable () {

        Invoke("Activar", 0.1f);



    }

    void Activar() {

        UnityEngine.UI.SpriteState st;
        st = new UnityEngine.UI.SpriteState();
        st.pressedSprite = imagenSprite[VariablesGlobales.idioma];
        boton.spriteState = st;


    }
}
