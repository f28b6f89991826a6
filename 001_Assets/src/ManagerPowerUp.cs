/*
 * Runs a row of power-up slots on a UI canvas: on wake it clears the global power-up flags, draws
 * the canvas with the main camera and marks every slot free. ActivarPowerUp fills the lowest free
 * slot and tells its image, the banner and the slot object which power-up it holds, and
 * LiberarHueco frees a slot by index.
 */
using UnityEngine;
using UnityEngine.UI;

public class ManagerPowerUp : MonoBehaviour {

    /// <summary>
    /// hueco, huecos and huecosImage are parallel arrays indexed by slot number.
    /// </summary>
    public bool[] hueco;
    public GameObject[] huecos;
    public Image[] huecosImage;
    public Sprite[] spriteHuecosOff, spriteHuecosOn;
    public GameObject fondoPowerUp, cartelPowerUp;
    Camera cam;

    void Awake()
    {
        VariablesGlobales.invulnerable = false;
        VariablesGlobales.ratio = false;
        VariablesGlobales.speed = false;
        cam = Camera.main;
        GetComponent<Canvas>().renderMode = RenderMode.ScreenSpaceCamera;
        GetComponent<Canvas>().worldCamera = cam;
        for (int a = 0; a < hueco.Length; a++)
        {
            hueco[a] = false;
        }
    }

    void ActivarPowerUp(string powerUp)
    {

        // When every slot is taken, the power-up is dropped and nothing is shown.
        for (int a = 0; a < hueco.Length; a++)
        {
            if (hueco[a] == false)
            {
                hueco[a] = true;
                huecos[a].SetActive(true);
                GestionHueco(powerUp, a);
                break;
            }
        }
    }
    
    void GestionHueco(string powerUp, int huecoN)
    {
        // Animator numbers: ratio 1, speed 2, invulnerable 3; an unknown name sets no animator,
        // but the banner and slot still get the name.
        switch (powerUp)
        {
            case "invulnerable":
                huecosImage[huecoN].SendMessage("ActivarAnimador", 3);
                break;

            case "ratio":
                huecosImage[huecoN].SendMessage("ActivarAnimador", 1);
                break;

            case "speed":
                huecosImage[huecoN].SendMessage("ActivarAnimador", 2);
                break;
        }

        fondoPowerUp.SetActive(true);
        cartelPowerUp.SendMessage("NombrePowerUp", powerUp);
        huecos[huecoN].SendMessage("GestionarPowerUpOn", powerUp);
    }

    void LiberarHueco(int liberarHueco)
    {
        hueco[liberarHueco] = false;
        huecos[liberarHueco].SetActive(false);
    }
}
