/*
 * Sets which enemy groups are active when a level scene starts, based on global flags. For each of
 * Nivel 1 to 3, the pre-respawn group is hidden if that level's respawn flag is set, and hardLevel
 * is shown only outside easy mode. The final group is hidden by respawnFinal in Nivel 1 and by
 * respawnFinal2 in Nivel 2; Nivel 3 has no final-group check. Other scenes are left untouched.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour {

    public GameObject enemysBeforeRespawn;
    public GameObject enemyFianlRespawn;
    public GameObject hardLevel;

	void Start () {

        if (SceneManager.GetActiveScene().name == "Nivel 1")
        {

            // Nivel 1 has no null checks, so all three references must be assigned in that scene;
            // the other levels tolerate missing ones.
            if (VariablesGlobales.respawnNivel1) { enemysBeforeRespawn.SetActive(false); }
            if (VariablesGlobales.respawnFinal) { enemyFianlRespawn.SetActive(false); }

            if (VariablesGlobales.easy)
            {
                hardLevel.SetActive(false);
            }
            else
            {
                hardLevel.SetActive(true);
            }
        }

        if (SceneManager.GetActiveScene().name == "Nivel 2")
        {
           
            if (VariablesGlobales.respawnNivel2) { if (enemysBeforeRespawn) { enemysBeforeRespawn.SetActive(false); } }
            if (VariablesGlobales.respawnFinal2) { if (enemyFianlRespawn) { enemyFianlRespawn.SetActive(false); } }

            if (VariablesGlobales.easy)
            {
                if (hardLevel)
                {
                    hardLevel.SetActive(false);
                }
            }
            else
            {
                if (hardLevel)
                {
                    hardLevel.SetActive(true);
                }
            }
        }

        if (SceneManager.GetActiveScene().name == "Nivel 3")
        {
            if (VariablesGlobales.respawnNivel3) { if (enemysBeforeRespawn) { enemysBeforeRespawn.SetActive(false); } }

            if (VariablesGlobales.easy)
            {
                if (hardLevel)
                {
                    hardLevel.SetActive(false);
                }
            }
            else
            {
                if (hardLevel)
                {
                    hardLevel.SetActive(true);
                }
            }
        }
	}
}
