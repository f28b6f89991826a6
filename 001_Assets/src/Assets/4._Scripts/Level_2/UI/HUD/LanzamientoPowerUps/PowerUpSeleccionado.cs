/*
 * Moves a marker between three power-up slots. Pressing the Rewired action "Accion Select", or any
 * mouse-wheel movement, advances huecoSeleccionado to the next slot that is active in the
 * hierarchy, going round and falling back to the current slot. The marker hides itself when no
 * slot is active. AsignarSeleccion tells each active slot the chosen index and moves the marker
 * onto it. Comprobar, AsignarRecogida and Recogido are private and not called in this file, so
 * they are reachable by message, e.g. SendMessage.
 */
using UnityEngine;
using UnityEngine.UI;
using Rewired;

public class PowerUpSeleccionado : MonoBehaviour {

	/// <summary>
	/// Expected to hold three slots, because indices 0 to 2 are used directly.
	/// </summary>
	public RectTransform[] hueco;
	private Player playerRewired; // The Rewired Player
    public int playerId; // The Rewired player id of this character
	/// <summary>
	/// Starts at 0, so slot 0 counts as selected before any input.
	/// </summary>
	private int huecoSeleccionado;

	void Start () {
        // Rewired must be initialized by the time Start runs, and Update uses playerRewired
        // without a null check.
        playerRewired = ReInput.players.GetPlayer(playerId);
	}
	
	void Update () {

		// GetAxis is non-zero on every frame the wheel moves, so one long scroll can step through
		// several slots.
		if(playerRewired.GetButtonDown("Accion Select") || Input.GetAxis("Mouse ScrollWheel") != 0)
		{
			// Order of slots tried: from 0 it is 1, 2, 0; from 1 it is 2, 0, 1; from 2 it is 0, 1,
			// 2. For example, at slot 0 with slot 1 inactive and slot 2 active, the selection
			// jumps to 2.
			if(huecoSeleccionado == 0)
			{

				if (hueco[1].gameObject.activeInHierarchy)
				{
					huecoSeleccionado = 1;
					AsignarSeleccion();
				} else if (hueco[2].gameObject.activeInHierarchy) {
					huecoSeleccionado = 2;
					AsignarSeleccion();
				} else if (hueco[0].gameObject.activeInHierarchy) {
					huecoSeleccionado = 0;
					AsignarSeleccion();
				} else {
					// With no slot active, the marker deactivates, and that also stops Update
					// until it is re-enabled.
					gameObject.SetActive(false);
				}
	
			} else if(huecoSeleccionado == 1) {

				if (hueco[2].gameObject.activeInHierarchy)
				{
					huecoSeleccionado = 2;
					AsignarSeleccion();
				} else if (hueco[0].gameObject.activeInHierarchy) {
					huecoSeleccionado = 0;
					AsignarSeleccion();
				} else if (hueco[1].gameObject.activeInHierarchy) {
					huecoSeleccionado = 1;
					AsignarSeleccion();
				} else {
					gameObject.SetActive(false);
				}
	
			} else if(huecoSeleccionado == 2) {

				if (hueco[0].gameObject.activeInHierarchy)
				{
					huecoSeleccionado = 0;
					AsignarSeleccion();
				} else if (hueco[1].gameObject.activeInHierarchy) {
					huecoSeleccionado = 1;
					AsignarSeleccion();
				} else if (hueco[2].gameObject.activeInHierarchy) {
					huecoSeleccionado = 2;
					AsignarSeleccion();
				} else {
					gameObject.SetActive(false);
				}

			}
		}

	}

	/// <summary>
	/// Sends HuecoSeleccionado with the index to every active slot. It then moves the marker to the
	/// chosen slot's world x and y, and the Vector2 conversion sets z to 0.
	/// </summary>
	void AsignarSeleccion()
	{
		for(int i = 0; i < hueco.Length; i++)
		{
			if (hueco[i].gameObject.activeInHierarchy)
			{
				hueco[i].SendMessage("HuecoSeleccionado", huecoSeleccionado);
			}
		}
		transform.position = new Vector2(hueco[huecoSeleccionado].transform.position.x, hueco[huecoSeleccionado].transform.position.y);
	}

	/// <summary>
	/// Same advance rule as the input branch in Update, run without waiting for input.
	/// </summary>
	void Comprobar()
	{
		if(huecoSeleccionado == 0)
		{

			if (hueco[1].gameObject.activeInHierarchy)
			{
				huecoSeleccionado = 1;
				AsignarSeleccion();
			} else if (hueco[2].gameObject.activeInHierarchy) {
				huecoSeleccionado = 2;
				AsignarSeleccion();
			} else if (hueco[0].gameObject.activeInHierarchy) {
				huecoSeleccionado = 0;
				AsignarSeleccion();
			} else {
				gameObject.SetActive(false);
			}

		} else if(huecoSeleccionado == 1) {

			if (hueco[2].gameObject.activeInHierarchy)
			{
				huecoSeleccionado = 2;
				AsignarSeleccion();
			} else if (hueco[0].gameObject.activeInHierarchy) {
				huecoSeleccionado = 0;
				AsignarSeleccion();
			} else if (hueco[1].gameObject.activeInHierarchy) {
				huecoSeleccionado = 1;
				AsignarSeleccion();
			} else {
				gameObject.SetActive(false);
			}

		} else if(huecoSeleccionado == 2) {

			if (hueco[0].gameObject.activeInHierarchy)
			{
				huecoSeleccionado = 0;
				AsignarSeleccion();
			} else if (hueco[1].gameObject.activeInHierarchy) {
				huecoSeleccionado = 1;
				AsignarSeleccion();
			} else if (hueco[2].gameObject.activeInHierarchy) {
				huecoSeleccionado = 2;
				AsignarSeleccion();
			} else {
				gameObject.SetActive(false);
			}
		}
	}
 
	/// <summary>
	/// Only sets the index. The marker does not move until AsignarSeleccion next runs.
	/// </summary>
	void AsignarRecogida(int seleccion)
	{
		huecoSeleccionado = seleccion;
	}

	/// <summary>
	/// Replaces the RectTransform stored at the current index with the given one, then refreshes
	/// the selection and the marker position.
	/// </summary>
	void Recogido(RectTransform image)
	{
		hueco[huecoSeleccionado] = image;
		AsignarSeleccion();
	}
}
