/*
 * Plays a timed report cutscene and then loads the scene named in proximaEscena. Awake picks the
 * Spanish or English bubble sprite sets from VariablesGlobales.idioma, hides the pointer, blocks
 * rifle clicks and starts PlayCorrutine. PlayCorrutine then steps through phone vibration,
 * dialogue bubbles, photo flashes and a closing fade. Any key press in Update skips ahead: it
 * stops the player's music, fades the scene out, schedules FinInforme two seconds later and ramps
 * the global audio volume down. MamboHabla and FlashFalse are small helpers the coroutine drives
 * through InvokeRepeating and Invoke.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class InformeNivel2Manager : MonoBehaviour
{

    public GameObject scenefade;
    public Image viñetaMambo;
    public Image robot;
    public Sprite SpriteViñetaMambo;
    public Sprite spriteMamboFoto;
    public GameObject mamboPhone;
    public GameObject mambo;
    public GameObject coronel;
    public GameObject llamadaEntrante;
    public GameObject mamboHabla;
    public GameObject flash;
    public GameObject mamboCapturado;
    public GameObject bocadilloMambo;
    public GameObject bocadilloCoronel;
    /// <summary>
    /// Indices 0, 1 and 2 are shown by the coroutine, so this needs at least three entries.
    /// </summary>
    public GameObject[] foto;

    /// <summary>
    /// Per-language sprite sets: SP is used when idioma is 0 and IN otherwise. The coroutine reads
    /// indices 0 and 1 of the Mambo set and 0 through 5 of the Coronel set.
    /// </summary>
    public Sprite[] spriteMamboSP;
    public Sprite[] spriteMamboIN;
    public Sprite[] spriteCoronelSP;
    public Sprite[] spriteCoronelIN;

    /// <summary>
    /// Active sets, assigned in Awake from the language sets, so anything set here in the inspector
    /// is overwritten.
    /// </summary>
    public Sprite[] spriteMambo;
    public Sprite[] spriteCoronel;
    public string proximaEscena;

    /// <summary>
    /// Flipped by MamboHabla every 0.2 s so the talking overlay blinks.
    /// </summary>
    private bool habla;
    /// <summary>
    /// Set by the first key press. It blocks a second skip and starts the volume ramp in Update.
    /// </summary>
    private bool hecho;

    private GameObject player;

    public GameObject canvasPulsaCualquierTecla;


    void Awake()
    {
        // Any idioma other than 0 selects the English sets.
        if(VariablesGlobales.idioma == 0)
        {
            spriteMambo = spriteMamboSP;
            spriteCoronel = spriteCoronelSP;
        } else {
            spriteMambo = spriteMamboIN;
            spriteCoronel = spriteCoronelIN;
        }
        // Update sends PararMusica to this object, so a Player-tagged object must exist when the
        // skip key is pressed.
        player = GameObject.FindWithTag("Player");
        // SendMessage with default options expects a component on the main camera that handles
        // OcultarPuntero.
        Camera.main.SendMessage("OcultarPuntero");
        Rifle2D._clickDisparoActive = false;
        StartCoroutine(PlayCorrutine());
    }

    void Update()
    {
        if(Input.anyKeyDown && !hecho)
        {
            player.SendMessage("PararMusica");
            scenefade.SendMessage("FadeOut");
            // The next scene loads two seconds after the skip.
            Invoke("FinInforme", 2f);
            hecho = true;
        }

        // Subtracting deltaTime/2 each frame takes a volume of 1 down to about 0 in roughly 2
        // seconds, the same delay as the FinInforme Invoke. AudioListener.volume is global and is
        // not restored here.
        if (hecho && AudioListener.volume > 0) {

            AudioListener.volume -= Time.deltaTime/2;
        }
    }

    IEnumerator PlayCorrutine()
    {
        // After a 2 s pause the phone vibrates twice, each time for 3 s, with a 2 s gap between.
        yield return new WaitForSeconds(2f);

        llamadaEntrante.GetComponent<Animator>().enabled = true;
        mamboPhone.GetComponent<Animator>().SetBool("vibra", true);

        yield return new WaitForSeconds(3f);
        mamboPhone.GetComponent<Animator>().SetBool("vibra", false);

        yield return new WaitForSeconds(2f);
         mamboPhone.GetComponent<Animator>().SetBool("vibra", true);
        yield return new WaitForSeconds(3f);

        mamboPhone.GetComponent<Animator>().SetBool("vibra", false);

        // SetAlpha(0) comes before each CrossFadeAlpha because the cross-fade starts from the
        // renderer's current alpha. Without it the robot and panel would appear at once instead of
        // fading in over 1 s.
        robot.gameObject.SetActive(true);
        viñetaMambo.gameObject.SetActive(true);
        viñetaMambo.canvasRenderer.SetAlpha(0f);
        viñetaMambo.CrossFadeAlpha(1f, 1f, false);
        robot.canvasRenderer.SetAlpha(0f);
        robot.CrossFadeAlpha(1f, 1f, false);

        coronel.SetActive(true);
        llamadaEntrante.SetActive(false);

        yield return new WaitForSeconds(1f);
        canvasPulsaCualquierTecla.SetActive(true);
        bocadilloMambo.SetActive(true);
        // Each bubble swaps its sprite to the next entry of the active language set.
        bocadilloMambo.GetComponent<Image>().sprite = spriteMambo[0];
        // Toggling every 0.2 s from t=0 for 2 s gives about ten toggles. CancelInvoke leaves
        // mamboHabla in whatever state the last toggle set.
        InvokeRepeating("MamboHabla", 0f, 0.2f); 
        yield return new WaitForSeconds(2f);
        CancelInvoke("MamboHabla");
        bocadilloMambo.SetActive(false);

        yield return new WaitForSeconds(1f);
        bocadilloCoronel.SetActive(true);
        bocadilloCoronel.GetComponent<Image>().sprite = spriteCoronel[0];
        coronel.GetComponent<Animator>().SetBool("habla", true);
        yield return new WaitForSeconds(2f);
        coronel.GetComponent<Animator>().SetBool("habla", false);
        bocadilloCoronel.SetActive(false);

        yield return new WaitForSeconds(1f);
        bocadilloCoronel.SetActive(true);
        bocadilloCoronel.GetComponent<Image>().sprite = spriteCoronel[1];
        coronel.GetComponent<Animator>().SetBool("habla", true);
        yield return new WaitForSeconds(2f);
        coronel.GetComponent<Animator>().SetBool("habla", false);
        bocadilloCoronel.SetActive(false);

        yield return new WaitForSeconds(1f);
        bocadilloMambo.SetActive(true);
        bocadilloMambo.GetComponent<Image>().sprite = spriteMambo[1];
        InvokeRepeating("MamboHabla", 0f, 0.2f); 
        yield return new WaitForSeconds(2f);
        CancelInvoke("MamboHabla");
        bocadilloMambo.SetActive(false);

        yield return new WaitForSeconds(1f);
        bocadilloCoronel.SetActive(true);
        bocadilloCoronel.GetComponent<Image>().sprite = spriteCoronel[2];
        // The Coronel keeps one bubble open across two lines: 2 s with "buff", then the sprite
        // changes to entry 3 for 2 s with "habla".
        coronel.GetComponent<Animator>().SetBool("buff", true);
        yield return new WaitForSeconds(2f);
        coronel.GetComponent<Animator>().SetBool("buff", false);
        bocadilloCoronel.GetComponent<Image>().sprite = spriteCoronel[3];
        coronel.GetComponent<Animator>().SetBool("habla", true);
        yield return new WaitForSeconds(2f);
        coronel.GetComponent<Animator>().SetBool("habla", false);
        bocadilloCoronel.SetActive(false);

        yield return new WaitForSeconds(1f);

        // The panel and Mambo fade out over 1 s. After the wait their sprites are swapped to the
        // photo versions, then they fade back in from 0.
        viñetaMambo.canvasRenderer.SetAlpha(1f);
        viñetaMambo.CrossFadeAlpha(0f, 1f, false);
        mambo.GetComponent<Image>().canvasRenderer.SetAlpha(1f);
        mambo.GetComponent<Image>().CrossFadeAlpha(0f, 1f, false);

        yield return new WaitForSeconds(1f);

        viñetaMambo.sprite = SpriteViñetaMambo;
        mambo.GetComponent<Image>().sprite = spriteMamboFoto;
        mambo.GetComponent<Image>().canvasRenderer.SetAlpha(0f);
        mambo.GetComponent<Image>().CrossFadeAlpha(1f, 1f, false);
        viñetaMambo.canvasRenderer.SetAlpha(0f);
        viñetaMambo.CrossFadeAlpha(1f, 1f, false);

        yield return new WaitForSeconds(1f);

        // FlashFalse hides the flash 0.1 s after it appears. Two seconds later a photo is
        // revealed, and three such flashes reveal foto[0], foto[1] and foto[2].
        flash.SetActive(true);
        Invoke("FlashFalse", 0.1f);
        yield return new WaitForSeconds(2f);
        // Fades the "press any key" prompt out over 1 s. Input is still read in Update.
        canvasPulsaCualquierTecla.GetComponent<Image>().canvasRenderer.SetAlpha(1f);
        canvasPulsaCualquierTecla.GetComponent<Image>().CrossFadeAlpha(0f, 1f, false);
        foto[0].SetActive(true);

        yield return new WaitForSeconds(1f);

        flash.SetActive(true);
        Invoke("FlashFalse", 0.1f);
        yield return new WaitForSeconds(2f);
        foto[1].SetActive(true);

        yield return new WaitForSeconds(1f);

        bocadilloCoronel.SetActive(true);
        bocadilloCoronel.GetComponent<Image>().sprite = spriteCoronel[4];
        coronel.GetComponent<Animator>().SetBool("habla", true);
        yield return new WaitForSeconds(2f);
        bocadilloCoronel.SetActive(false);
        coronel.GetComponent<Animator>().SetBool("habla", false);

        flash.SetActive(true);
        Invoke("FlashFalse", 0.1f);
        yield return new WaitForSeconds(2f);
        foto[2].SetActive(true);

        yield return new WaitForSeconds(2f);

        bocadilloCoronel.SetActive(true);
        bocadilloCoronel.GetComponent<Image>().sprite = spriteCoronel[5];
        // "sorpresa" and "buff" are set here and not cleared later in this coroutine.
        coronel.GetComponent<Animator>().SetBool("sorpresa", true);
        coronel.GetComponent<Animator>().SetBool("buff", true);
        yield return new WaitForSeconds(2f);
        bocadilloCoronel.SetActive(false);

        yield return new WaitForSeconds(1f);

         viñetaMambo.canvasRenderer.SetAlpha(1f);
        viñetaMambo.CrossFadeAlpha(0f, 1f, false);
        mambo.GetComponent<Image>().canvasRenderer.SetAlpha(1f);
        mambo.GetComponent<Image>().CrossFadeAlpha(0f, 1f, false);

        yield return new WaitForSeconds(1f);

        viñetaMambo.canvasRenderer.SetAlpha(0f);
        viñetaMambo.CrossFadeAlpha(1f, 1f, false);
        bocadilloCoronel.SetActive(false);
        mamboCapturado.SetActive(true);

        yield return new WaitForSeconds(1f);

        coronel.GetComponent<Animator>().SetBool("buff", true);

        yield return new WaitForSeconds(2f);

        // The natural ending uses the same fade and two-second delay as the skip path before
        // loading the scene.
        scenefade.SendMessage("FadeOut");

        yield return new WaitForSeconds(2f);

        FinInforme();
    }


    /// <summary>
    /// Reached from the skip Invoke or from the end of the coroutine. LoadScene by name needs
    /// proximaEscena to be in the build's scene list.
    /// </summary>
    void FinInforme()
    {
        SceneManager.LoadScene(proximaEscena);
    }

    /// <summary>
    /// Scheduled 0.1 s after each flash is shown.
    /// </summary>
    void FlashFalse()
    {
        flash.SetActive(false);
    }

    /// <summary>
    /// Flips habla and copies it onto the active state of the talking overlay.
    /// </summary>
    void MamboHabla()
    {
        habla = !habla;

        if(habla)
        {
            mamboHabla.SetActive(true);
        } else {
            mamboHabla.SetActive(false);
        }
    }

}
