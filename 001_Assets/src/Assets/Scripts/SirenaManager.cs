/*
 * A trigger that reacts to the first Player entry. It starts this object's AudioSource looping and
 * sends ActivarSirena to every object in sirenas. Unless VariablesGlobales.easy is set, it also
 * activates each non-null entry in enemysBasics. The _sirenas flag makes every later entry do
 * nothing. AudioLoopFalse only turns looping off, so the clip that is playing finishes.
 */
using UnityEngine;

public class SirenaManager : MonoBehaviour {

    public GameObject[] sirenas;
    public GameObject[] enemysBasics;
    int sirenaNumber;

    int enemysNumber;
    bool _sirenas;

 
	// Use this for initialization
	void Awake () {
        _sirenas = false;
        // The lengths are cached here, so resizing the arrays after Awake does not change how many
        // entries the loops visit.
        sirenaNumber = sirenas.Length;
        enemysNumber = enemysBasics.Length;
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if(other.tag == "Player" && _sirenas == false)
        {
            GetComponent<AudioSource>().Play();
         
            GetComponent<AudioSource>().loop = true;
            for(int i=0; i< sirenaNumber; i++)
            {
                sirenas[i].SendMessage("ActivarSirena");
            }
            if (VariablesGlobales.easy==false)
            {
                for (int i = 0; i < enemysNumber; i++)
                {
                    if (enemysBasics[i] != null)
                    {
                        enemysBasics[i].SetActive(true);
                    }
                }
            }
            _sirenas = true;
        }
    }

    void AudioLoopFalse()
    {
        GetComponent<AudioSource>().loop = false;
    }
}
