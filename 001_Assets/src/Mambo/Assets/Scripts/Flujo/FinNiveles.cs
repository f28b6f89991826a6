/*
 * Shows the level-complete banner for the current scene and makes it blink. Awake enables the
 * image for Nivel 1, 2 or 3 and stores its index in n. Intermitente then toggles that image once a
 * second from 0.2 s, and Cancelar stops the blinking at 5 s and hides every image.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class FinNiveles : MonoBehaviour {

	public Image[] imageNivel;

	bool intermitente;
	int n;

	void Awake(){
       
        switch (SceneManager.GetActiveScene().name) {
            case "Nivel 1":
                imageNivel[0].gameObject.SetActive(true);
                n = 0;
                break;
            case "Nivel 2":
                imageNivel[1].gameObject.SetActive(true);
                n = 1;
                break;
            case "Nivel 3":
                imageNivel[2].gameObject.SetActive(true);
                n = 2;
                break;
            default:
                break;
        }

        // Toggles land at 0.2, 1.2, 2.2, 3.2 and 4.2 s (on, off, on, off, on), and Cancelar at 5 s
        // hides them all.
        Invoke("Cancelar", 5);
        InvokeRepeating("Intermitente", 0.2f, 1f);
    
	}

	void Cancelar () {

		CancelInvoke ("Intermitente");
		intermitente = false;

        for (int i = 0; i < imageNivel.Length; i++) {
            imageNivel[i].enabled = false;
        }

	}

	void Intermitente () {

        // On the first tick only, raises the global FinNivel flag and hides the cursor.
        if (!VariablesGlobales.FinNivel)
        {
            VariablesGlobales.FinNivel = true;
            Cursor.visible = false;
        }

		intermitente = !intermitente;

		if (intermitente == true) {
		
			switch (n) {
			case 0:
                    imageNivel[n].enabled = true;
				break;
			case 1:
                    imageNivel[n].enabled = true;
				break;
			case 2:
                    imageNivel[n].enabled = true;
				break;
			default:
				break;
			}

		} else {

			switch (n) {
			case 0:
                    imageNivel[n].enabled = false;
				break;
			case 1:
                    imageNivel[n].enabled = false;
				break;
			case 2:
                    imageNivel[n].enabled = false;
				break;
			default:
				break;
			}
		}
		

	}
}
