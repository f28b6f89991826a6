/*
 * Picks chicken ambience sounds from the number of living chickens and the flock state: a scare
 * plays the frightened clip and returns to pecking two seconds later, and each death plays a death
 * sound, lowers the count and, while pecking, chooses the loop again.
 */
using UnityEngine;

public class ManagerGallinas : MonoBehaviour
{
    public Transform[] gallina;
    public AudioSource gallinas6Audio, gallinas3Audio, gallinaUnica, gallinaAsustada, gallinaMuerte;
    public int GallinasVivas = 6;
    public string estado = "picotear";

    /// <summary>
    /// With no chickens alive, a scare changes nothing and plays nothing.
    /// </summary>
    void CorrerAudio()
    {
        if (GallinasVivas > 0)
        {
            estado = "correr";
            gallinas6Audio.Stop();
            gallinas6Audio.loop = false;
            gallinas3Audio.Stop();
            gallinas3Audio.loop = false;
            gallinaUnica.Stop();
            gallinaUnica.loop = false;
            gallinaAsustada.Play();
            Invoke("Picotear", 2f);
        }
    }

    /// <summary>
    /// Loop by count: 6 to 4 plays the six-chicken loop, 3 or 2 the three-chicken loop, 1 the
    /// single clip once, and 0 stays silent.
    /// </summary>
    void Picotear()
    {
        gallinas6Audio.Stop();
        gallinas3Audio.Stop();
        if (GallinasVivas > 0)
        {
            estado = "picotear";
            gallinaAsustada.Stop();
            if (GallinasVivas > 3)
            {
                gallinas6Audio.Play();
                gallinas6Audio.loop = true;
            }
            else if (GallinasVivas > 1)
            {
                gallinas3Audio.Play();
                gallinas3Audio.loop = true;
            }
            else if (GallinasVivas == 1)
            {
                gallinaUnica.Play();
                gallinaUnica.loop = false;
            }
        }
    }

    void MuerteeAudio()
    {
        if (GallinasVivas > 0)
        {
            gallinaMuerte.Play();
        }
    }

    void GallinasVidas()
    {
        // The death sound plays before the count drops, so the last chicken's death, at count 1,
        // is still heard.
        MuerteeAudio();
        GallinasVivas--;        
        if (estado == "picotear")
        {
            Picotear();
        }
    }
}
