/*
 * A pause menu driven by the Rewired Pausa button. Pausing turns on the menu camera and
 * background, sets timeScale and global volume to 0, turns off rifle click-fire and sets
 * VariablesGlobales.pausa. Resuming undoes each of these. Continuar and MenuPrincipal arrive by
 * message and repeat the resume steps. MenuPrincipal then clears tombstones and loads the main
 * menu scene 0.2 s later. Menu images are picked from sprite arrays indexed by the current
 * language.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Rewired;

public class PauseMenuV1 : MonoBehaviour
{
	bool pauseEnabled;

	public string mainMenuSceneName;
	public GameObject fondo;
	public Image fondoImage;
	public Image continuarImage;
	public Image abandonarImage;
	public Sprite[] fondoSprite;
	public Sprite[] continuarSprite;
	public Sprite[] abandonarSprite;

	public Button continuarButton;
	public Sprite[] continuarPressed;

	public GameObject camaraPauseMenu;
	public GameObject guiCamera;
	public GameObject canvasAudio;

	private Rewired.Player playerRewired; // The Rewired Player
	public int playerId; // The Rewired player id of this character

	GameObject ripManager;
	GameObject counterTime;
	GameObject player;

	void Awake()
	{
		ripManager = GameObject.FindWithTag("RipManager");
		counterTime = GameObject.FindWithTag("CounterTime");
		player = GameObject.FindWithTag("Player");

		playerRewired = ReInput.players.GetPlayer(playerId);
		if (string.IsNullOrEmpty(mainMenuSceneName))
		{
			Debug.Log("Debes de Añadir el nombre de la escena en el Inspector");
		}

		pauseEnabled = false;
		// Time.timeScale is global and carries across scene loads, so it is reset to 1 here.
		Time.timeScale = 1f;

		// Each sprite array needs an entry for every value of VariablesGlobales.idioma, or these
		// lookups throw.
		fondoImage.sprite = fondoSprite[VariablesGlobales.idioma];
		continuarImage.sprite = continuarSprite[VariablesGlobales.idioma];
		abandonarImage.sprite = abandonarSprite[VariablesGlobales.idioma];

		// A new SpriteState leaves its other states null; only the pressed sprite is set for the
		// language.
		SpriteState spriteState;
		spriteState = new SpriteState();
		spriteState.pressedSprite = continuarPressed[VariablesGlobales.idioma];
		continuarButton.spriteState = spriteState;
	}

	void Update()
	{

		if (playerRewired.GetButtonDown("Pausa"))
		{
			if (pauseEnabled == true)
			{
				camaraPauseMenu.SetActive(false);
				VariablesGlobales.pausa = false;

				fondo.SetActive(false);
				pauseEnabled = false;
				Time.timeScale = 1f;
				AudioListener.volume = 1f;

				if (DetectJoystickPC.mandoDetectado)
				{
					Cursor.visible = false;
				}
				else
				{
					Cursor.visible = true;
				}

				Rifle2D._clickDisparoActive = true;
			}

			else if (pauseEnabled == false)
			{
				// Cursor visibility follows the joystick only while the GUI camera is inactive;
				// otherwise it is left as it was.
				if (!guiCamera.activeInHierarchy)
				{
					if (DetectJoystickPC.mandoDetectado)
					{
						Cursor.visible = false;
					}
					else
					{
						Cursor.visible = true;
					}
				}

				camaraPauseMenu.SetActive(true);
				VariablesGlobales.pausa = true;

				fondo.SetActive(true);
				pauseEnabled = true;
				
				// A null texture restores the default cursor, drawn in software.
				Cursor.SetCursor(null, Vector2.zero, CursorMode.ForceSoftware);

				AudioListener.volume = 0f;

				Rifle2D._clickDisparoActive = false;

				// With timeScale at 0, scaled time stops but Update still runs, so the Pausa
				// button keeps working while paused.
				Time.timeScale = 0f;
			}
		}
	}

	void Continuar()
	{
		camaraPauseMenu.SetActive(false);
		pauseEnabled = false;
		Time.timeScale = 1f;
		AudioListener.volume = 1f;
		if (DetectJoystickPC.mandoDetectado)
		{
			Cursor.visible = false;
		}
		else
		{
			Cursor.visible = true;
		}
		fondo.SetActive(false);
		Rifle2D._clickDisparoActive = true;
		VariablesGlobales.pausa = false;
	}

	void MenuPrincipal()
	{
		// Resuming first brings timeScale back to 1; the 0.2 s Invoke runs on scaled time and
		// would not fire while paused.
		Continuar();

		Invoke("Menu", 0.2f);

		ripManager.SendMessage("DestruirLapidas");
		player.SendMessage("LimpiarLapidas");
	}

	void VerificarAudio()
	{
		// Toggles the audio canvas based on its own active flag, not its parents'.
		canvasAudio.SetActive(!canvasAudio.activeSelf);
	}

	void Menu()
	{
		Destroy(counterTime);
		SceneManager.LoadScene(mainMenuSceneName);
	}
}
