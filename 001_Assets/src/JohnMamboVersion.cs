/*
 * When the saved "version" string differs from nombreVersion, wipes all PlayerPrefs, stores the
 * new version first and reloads the current scene, so the reload does not wipe again.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class JohnMamboVersion : MonoBehaviour
{
    public string nombreVersion;

	void Start ()
    {
        if (PlayerPrefs.GetString("version") != nombreVersion)
        {
            PlayerPrefs.DeleteAll();
            PlayerPrefs.SetString("version", nombreVersion);
            PlayerPrefs.Save();
            SceneManager.LoadScene(SceneManager.GetActiveScene().name);
        }
    }
}
