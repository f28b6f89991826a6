/*
 * Handles pause-menu input through Rewired. The button image shows only while a joystick is
 * detected, and the Pausa, Abandonar and Audio Menu actions send Continuar, MenuPrincipal and
 * VerificarAudio to the pause canvas.
 */
using UnityEngine;
using UnityEngine.UI;
using Rewired;

public class BotonPauseMenu : MonoBehaviour {

    //Propiedades

    public GameObject canvasPauseMenu;
    private Image imagen;
    private Player playerRewired;
    public int playerId = 0;

    void Awake () {

        playerRewired = ReInput.players.GetPlayer(playerId);
        // Assumes the pause canvas is three levels above this button, and replaces any Inspector
        // value.
        canvasPauseMenu = transform.parent.parent.parent.gameObject;
        imagen = GetComponent<Image>();



    }


    void Update () {

        if (DetectJoystickPC.mandoDetectado)
        {

            imagen.enabled = true;

        }
        else {

            imagen.enabled = false;

        }


        if (playerRewired.GetButtonDown ("Pausa"))
        {

            canvasPauseMenu.SendMessage("Continuar");


        }

        if (playerRewired.GetButtonDown ("Abandonar"))
        {

            canvasPauseMenu.SendMessage("MenuPrincipal");


        }

        if (playerRewired.GetButtonDown("Audio Menu"))
        {

            canvasPauseMenu.SendMessage("VerificarAudio");


        }

    }
}
