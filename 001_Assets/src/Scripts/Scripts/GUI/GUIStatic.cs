/*
 * Runs the title-menu widgets: language flags, an audio toggle, an alternating logo and a blinking
 * demo label. Awake looks up the flag children and the Audio image by name, sets the flags from
 * the global idioma, shows the cursor and starts the two repeating animations. Idioma0 and Idioma1
 * each act only from one idioma value and flip it, and Audio flips the global audio setting after
 * a short delay.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class GUIStatic : MonoBehaviour 
{
    public GameObject banderaSPOn, banderaSPOff, banderaENOn, banderaENOff;
    public Sprite[] spriteAudio;
    public Image imagenAudio;

    public Sprite[] mamboSprite;
    public Image mamboImage;
    private bool logoMambo, textDemo;
    public GameObject textDemoVersion;

    public AudioSource botonAudio;
    public GameObject canvasFondoManager;

	void Awake () 
	{
        logoMambo = false;
        textDemo = false;
        // FindChild by exact name replaces any value set in the inspector; if a child is missing,
        // .gameObject throws.
        banderaSPOn = transform.FindChild("Bandera (SP) On").gameObject;
        banderaSPOff = transform.FindChild("Bandera (SP) Off").gameObject;
        banderaENOn = transform.FindChild("Bandera (EN) On").gameObject;
        banderaENOff = transform.FindChild("Bandera (EN) Off").gameObject;
        imagenAudio = GameObject.Find("Audio").GetComponent<Image>();
        InicioBanderas();
        Cursor.visible = true;
        // The logo alternates every 0.6 s and the demo label every 1 s, both starting at 0.1 s.
        InvokeRepeating("AnimationLogoMambo", 0.1f, 0.6f);
        InvokeRepeating("AnimationTextDemoVersion", 0.1f, 1f);
	}

    void AnimationLogoMambo() {

        logoMambo = !logoMambo;
        if (logoMambo) {
            mamboImage.sprite = mamboSprite[0];
        } else {
            mamboImage.sprite = mamboSprite[1];
        }
    }

    void AnimationTextDemoVersion() {

        textDemo = !textDemo;
        if (textDemo) {
            textDemoVersion.SetActive(true);
        } else {
            textDemoVersion.SetActive(false);
        }
    }

    void Idioma()
    {
        // Forwards the language change only while the background manager is active in the
        // hierarchy.
        if(canvasFondoManager.activeInHierarchy) 
            canvasFondoManager.SendMessage("Idioma");
    }

    void Idioma0() //Español
    {
        // Acts only from idioma 0: switches it to 1 and sets the flags as InicioBanderas does for
        // 1. Calling it again does nothing.
        if (VariablesGlobales.idioma == 0)
        {
            banderaSPOn.SetActive(false);
            banderaSPOff.SetActive(true);
            banderaENOn.SetActive(true);
            banderaENOff.SetActive(false);
            VariablesGlobales.idioma = 1;
        }
    }

    void Idioma1() //Inglés
    {
        if (VariablesGlobales.idioma == 1)
        {
            banderaSPOn.SetActive(true);
            banderaSPOff.SetActive(false);
            banderaENOn.SetActive(false);
            banderaENOff.SetActive(true);
            VariablesGlobales.idioma = 0;
        }
    }

    void InicioBanderas()
    {
        if (VariablesGlobales.idioma == 0)
        {
            banderaSPOn.SetActive(true);
            banderaSPOff.SetActive(false);
            banderaENOn.SetActive(false);
            banderaENOff.SetActive(true);
        }
        else {
            banderaSPOn.SetActive(false);
            banderaSPOff.SetActive(true);
            banderaENOn.SetActive(true);
            banderaENOff.SetActive(false);
        }
    }

    void Audio()
    {
        // The icon and the click sound change immediately; the global flag and the volume follow
        // 0.2 s later in the coroutines.
        if (VariablesGlobales.audioIn)
        {    
            imagenAudio.sprite = spriteAudio[1];
            botonAudio.Play();
            StartCoroutine(audioInFalse());
        }
        else if (!VariablesGlobales.audioIn)
        {
            imagenAudio.sprite = spriteAudio[0];
            botonAudio.Play();
            StartCoroutine(audioInTrue());
            
        }
    }

    IEnumerator audioInFalse () {
        yield return new WaitForSeconds(0.2f);
        VariablesGlobales.audioIn = false;
        AudioListener.volume = 0;
    }

    IEnumerator audioInTrue () {
        yield return new WaitForSeconds(0.2f);
        VariablesGlobales.audioIn = true;
        AudioListener.volume = 1;
        // Plays the click again now that the volume is back at 1, because the click before the
        // wait may have played while the volume was still 0.
        botonAudio.Play();
    }
}
