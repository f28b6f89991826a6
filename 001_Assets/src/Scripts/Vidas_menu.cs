/*
 * Shows the lives count once in Awake, using VariablesGlobales.vidas as the index into vida.
 */
using UnityEngine;
using UnityEngine.UI;

public class VidasMenu : MonoBehaviour
{
    public Sprite[] vida;

    private Image imagen;

    void Awake()
    {
        imagen = GetComponent<Image>();
        imagen.sprite = vida[VariablesGlobales.vidas];
    }
}
