/*
 * Two message handlers, each of which opens a fixed external web page in the browser 0.2 seconds
 * after being called, by way of Invoke.
 */
using UnityEngine;

public class FinanciaciomCode : MonoBehaviour {

    //GREENLIGHT

    void SteamGreenLight()
    {
        Invoke("InvokeLinkSteam", 0.2f);
    }

    void InvokeLinkSteam()
    {
        Application.OpenURL("http://greenlight.example/sharedfiles/filedetails/?id=000000000");
    }


    //KICKSTARTER

    void KickStarter()
    {
        Invoke("InvokeLinkKick", 0.2f);
    }

    void InvokeLinkKick()
    {
        Application.OpenURL("https://crowdfunding.example/projects/0000000000/game?ref=nav_search");
    }

}
