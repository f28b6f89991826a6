/*
 * Moves the weapon selector between occupied slots. A change-weapon press advances the selector
 * 0.1 s later to the next active slot, wrapping to the first. On macOS and Linux players the press
 * is read from the right mouse button, and elsewhere from Rewired. The static armaSeleccionada
 * records the name of the layer-5 object the selector overlaps. ManagerWeapon corrects posicion
 * through ResetearPosion when slots shift.
 */
using UnityEngine;
using Rewired;

public class SelectWeapon : MonoBehaviour {


    //Propiedades;

    public static string armaSeleccionada;
    private Player playerRewired;
    public int playerId = 0;
    public Transform[] container;
    private int posicion;
    private int containersActivos;
   
    void Awake () {


        playerRewired = ReInput.players.GetPlayer(playerId);


    }


    void Update () {

        if (Application.platform == RuntimePlatform.OSXPlayer || Application.platform == RuntimePlatform.LinuxPlayer)
        {

            if (Input.GetButtonDown("Right Mouse") && container[posicion].gameObject.activeInHierarchy)
            {

                containersActivos = 0;
                Invoke("DesplazarSelect", 0.1f);

            }

        }
        else
        {

            if (playerRewired.GetButtonDown("Change Weapon") && container[posicion].gameObject.activeInHierarchy)
            {


                containersActivos = 0;
                Invoke("DesplazarSelect", 0.1f);

            }

        }

    }

        void DesplazarSelect () {

            containersActivos = 0;
            for (int i = 0; i < container.Length; i++)
            {
                if (container[i].gameObject.activeInHierarchy)
                {
                    containersActivos += 1;
                }
            }

            // The count of active slots is used as a length, which assumes they are packed from
            // index 0. For example, with 3 active slots, posicion 2 wraps to 0.
            if (posicion < containersActivos - 1)
            {
                posicion += 1;
                transform.position = new Vector2(container[posicion].position.x, container[posicion].position.y);

            }
            else
            {
                posicion = 0;
                transform.position = new Vector2(container[posicion].position.x, container[posicion].position.y);
            }
        }

        void OnTriggerEnter2D (Collider2D other) {

            if (other.gameObject.layer == 5)
            {

                armaSeleccionada = other.gameObject.name;


            }

        }

        void ResetearPosion(int nuevaPosicion) {

           

            posicion = nuevaPosicion;

        }    
}
