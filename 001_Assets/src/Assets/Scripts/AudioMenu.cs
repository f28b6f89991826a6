/*
 * Scales the menu music source and the effect sources by the music and fx levels saved in
 * PlayerPrefs, and mirrors those levels into VariablesGlobales. Awake sets both levels to 1 on the
 * first run, records each source's Inspector volume as its base, then applies the levels.
 * RefrescarMusic and RefrescarFx can be sent again later by message to reapply the levels after
 * they change.
 */
using UnityEngine;

public class AudioMenu : MonoBehaviour {


    //Propiedades 
    public AudioSource menuAudio;
    public AudioSource[] fxAudio;
    public GameObject canvasMenu;
    private float volumen;
    private float volumenPorCentual;
    private float[] volumenFx;
    private float volumenPorCentualFx;



    void Awake () {

        //Player Prefs Music y Fx
        if (PlayerPrefs.GetString("_music") != "hechoMusic") {

            PlayerPrefs.SetString("_music","hechoMusic");
            PlayerPrefs.SetFloat("music", 1);
            VariablesGlobales.__music = 1;
            PlayerPrefs.SetFloat("fx", 1);
            VariablesGlobales.__fx = 1;

        }
        else {

            VariablesGlobales.__music = PlayerPrefs.GetFloat("music");
            VariablesGlobales.__fx = PlayerPrefs.GetFloat("fx");

        
        }

        volumen = menuAudio.volume;
        volumenFx = new float[fxAudio.Length];
        // Base volumes are captured before any scaling, so repeated refreshes multiply from the
        // original value. For example, a base of 0.8 at level 0.5 gives 0.4.
        for (int i = 0; i < fxAudio.Length; i++)
        {

            volumenFx[i] = fxAudio[i].volume;
        }

     

        RefrescarMusic();
        RefrescarFx();

        RefrescarAudioGlobal();
    }


   void RefrescarMusic () {

        VariablesGlobales.__music = PlayerPrefs.GetFloat("music");
        volumenPorCentual = volumen * VariablesGlobales.__music;
        menuAudio.volume = volumenPorCentual;

    }

    void RefrescarFx () {

        VariablesGlobales.__fx = PlayerPrefs.GetFloat("fx");
        for (int i = 0; i < fxAudio.Length; i++) {

            volumenPorCentualFx = volumenFx[i] * VariablesGlobales.__fx;
            fxAudio[i].volume = volumenPorCentualFx;

        }

    }

    void RefrescarAudioGlobal () {


        canvasMenu.SendMessage("AudioGlobal");

    }
}
