/*
 * In Awake, shows the first AK-47 sprite on the weapon button and uses the second as its
 * pressed-state sprite, so ak47 needs two entries.
 */
using UnityEngine;
using UnityEngine.UI;
public class BotonMoviles : MonoBehaviour
{
    public Image imagenArma;
    public Button botonArma;
    public Sprite[] ak47;
    public Sprite[] granada;
    public Sprite[] tnt;

    void Awake ()
    {
        SpriteAk47();
    }

    void SpriteAk47 ()
    {
        imagenArma.sprite = ak47[0];
        SpriteState estadoSprite = new SpriteState();
        estadoSprite.pressedSprite = ak47[1];
        botonArma.spriteState = estadoSprite;
    }

}
