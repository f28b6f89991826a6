/*
 * Scales the AudioSource volume on this object once at start by a saved player preference: the
 * "fx" key when fx is true, otherwise "music". A saved 0.5 turns an inspector volume of 0.8 into
 * 0.4.
 */
using UnityEngine;

public class PlayAudio : MonoBehaviour
{
    private AudioSource audioSound;

    private float volumenPorCentualFx;
    private float volumenPorCentualMusic;

    public bool fx=true;

    void Start()
    {
        if (fx)
        {
        	audioSound = GetComponent<AudioSource>();
        
        	float defaultVolumeFx = audioSound.volume;
        
          volumenPorCentualFx = defaultVolumeFx * PlayerPrefs.GetFloat("fx");
                    
        	audioSound.volume = volumenPorCentualFx;
        }
        else
        {
           	audioSound = GetComponent<AudioSource>();
        
        	float defaultVolumeMusic = audioSound.volume;
        
          volumenPorCentualMusic = defaultVolumeMusic * PlayerPrefs.GetFloat("music");
                    
        	audioSound.volume = volumenPorCentualMusic;
        }
    }

}
