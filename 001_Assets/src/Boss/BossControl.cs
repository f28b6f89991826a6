/*
 * Runs a boss encounter. The first time the player enters this trigger, it starts enemy spawning
 * at each respawn door and activates the boss cannon. It then waits for three separate messages:
 * PuertaA, PuertaB and Canion. Each message sets its own flag and checks all three. Whichever
 * arrives last, with the player alive, stops the siren loop, marks the level finished and enables
 * the debris collider five seconds later.
 */
using UnityEngine;

public class BossControl : MonoBehaviour
{
    public GameObject[] puertasRespawn;
    bool activarPuertas;
    bool puertaA;
    bool puertaB;
    bool canion;
    public GameObject sirenaManager;
    public GameObject canionBoss;
    public GameObject colisionadorRestos;

    void Awake ()
    {
        // Both global flags are reset here, so this level never starts with a finished or boss
        // state left over from a previous run.
        VariablesGlobales.FinNivel = false;
        VariablesGlobales.bossNivel = false;
        activarPuertas = false;
        puertaA = false;
        puertaB = false;
        canion = false;
    }

    void OnTriggerEnter2D (Collider2D other)
    {
        // activarPuertas is only set after this block, so it is still false on the first player
        // entry; spawning and cannon activation therefore happen once, and later entries only
        // repeat the flag update.
        if (!activarPuertas && other.tag == "Player")
        {
            for (int i = 0; i < puertasRespawn.Length; i++)
            {
                puertasRespawn[i].SendMessage("InstanciarEnemyRespawn");
            }
            canionBoss.SendMessage("Activar");
        }

        if (other.tag == "Player")
        {
            VariablesGlobales.bossNivel = true;
            activarPuertas = true;
        }
    }
    void PuertaA ()
    {
        puertaA = true;
        // The ending needs all three flags set and a living player; PuertaB and Canion repeat this
        // same check, so arrival order does not matter.
        if (puertaA && puertaB && canion && !PlayerPcAnimationManager._muerte)
        {
            sirenaManager.SendMessage("AudioLoopFalse");
            VariablesGlobales.FinNivel = true;
            Invoke("RestosGranadasOff", 5);

        }
    }
    void PuertaB ()
    {
        puertaB = true;
        if (puertaA && puertaB && canion && !PlayerPcAnimationManager._muerte)
        {
            sirenaManager.SendMessage("AudioLoopFalse");
            VariablesGlobales.FinNivel = true;
            Invoke("RestosGranadasOff", 5);

        }
    }
    void Canion ()
    {
        canion = true;
        if (puertaA && puertaB && canion && !PlayerPcAnimationManager._muerte)
        {
            sirenaManager.SendMessage("AudioLoopFalse");
            VariablesGlobales.FinNivel = true;
            Invoke("RestosGranadasOff", 5);

        }
    }

    void RestosGranadasOff ()
    {
        colisionadorRestos.SetActive(true);
    }

}
