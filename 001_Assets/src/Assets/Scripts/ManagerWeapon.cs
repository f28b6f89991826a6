/*
 * Manages the weapon bar's slots. Each pickup arrives as a CajonRecogido message, which adds three
 * uses to a static counter and either places the weapon in the first free slot or refreshes the
 * counts of slots already in use. Static flags mark which weapons are held. Update watches their
 * counters, and when one reaches zero it empties that slot, shifts later slots down one place
 * through TransferirDatos and moves the selector. The counters and flags are static so other
 * scripts can read and spend them, and Awake resets them.
 */
using UnityEngine;
using System.Collections;

public class ManagerWeapon : MonoBehaviour {

    //Propiedades
    public static bool _granada;
    public static bool _tnt;
    public static bool _bazoka;
    public bool armaInicial = true;

    public GameObject[] container;
    public GameObject _select;
    private int tipoArma;
    public bool[] containerEnUso;
    public static bool _ak47 = false;
    public static int contadorGranadas;
    public static int contadorTnt;
    public static int contadorBazoka;
    private int huecoParaLiberar;
    public GameObject puntero;

    void Awake () {

        _ak47 = false;
        _granada = false;
        _tnt = false;
        _bazoka = false;
        contadorGranadas = 0;
        contadorTnt = 0;
        contadorBazoka = 0;
        
        if (!puntero) {

            Debug.Log("Añade Puntero a ManagerWeapon en Canvas Armas de la GUICamera");
        }

        // containerEnUso is rebuilt here, replacing any Inspector values, and stays parallel to
        // container.
        containerEnUso = new bool[container.Length];

        if (armaInicial) {

            
            container[0].SetActive(true);
            _select.SetActive(true);
            containerEnUso[0] = true;
            container[0].name = ("AK 47");
            _ak47 = true;
        }



    }

   
    void Update () {

        // Only held weapons are checked. A weapon's flag becomes true 0.1 s after its pickup, so
        // it cannot be released during that delay.
        if (_granada && contadorGranadas <= 0) {

            LiberarArmaAgotada("Granada");

        }

        if (_tnt && contadorTnt <= 0)
        {

            LiberarArmaAgotada("Tnt");

        }

        if (_bazoka && contadorBazoka <= 0) {

            LiberarArmaAgotada("Bazoka");
        }

    }

    void LiberarArmaAgotada (string nombreArma) {

        switch (nombreArma) {

            case "Granada":
                _granada = false;
                break;

            case "Tnt":
                _tnt = false;
                break;

            case "Bazoka":
                _bazoka = false;
                break;

        }

        // The pointer refresh is delayed by one second and is sent only while a joystick is
        // detected.
        Invoke("RefrescarPuntero", 1.0f);

        for (int i = 0; i < container.Length; i++)
        {

            // Slots are matched by object name, which ArmaObject.RecibirArma set to these same
            // strings.
            if (container[i].name == nombreArma) {

                container[i].transform.GetChild(0).gameObject.SetActive(false);
                container[i].SetActive(false);

                containerEnUso[i] = false;
                huecoParaLiberar = i;
                Continuar();
                break;
            }

            

        }


    }

    void RefrescarPuntero () {

        if (DetectJoystickPC.mandoDetectado)
        {
            puntero.SendMessage("RefrescarPuntero");
        }

     }

    void Continuar () {

        // Each active slot after the freed one copies itself into the slot before it and hides.
        // For example, freeing slot 1 of slots 0 to 3 moves slot 2 to 1 and slot 3 to 2.
        for (int i = huecoParaLiberar + 1; i < container.Length; i++) {

            if (container[i].activeInHierarchy) {

                container[i].SendMessage("TransferirDatos", i);

                containerEnUso[i - 1] = true;
                containerEnUso[i] = false;

            }


        }
        // The selector jumps to the slot before the freed one, or to slot 0, and ResetearPosion
        // keeps SelectWeapon's index in step with it.
        _select.transform.position = container[Mathf.Max(huecoParaLiberar - 1, 0)].transform.position;

        _select.SendMessage("ResetearPosion", Mathf.Max(huecoParaLiberar - 1, 0));
    }

    void CajonRecogido (string _tipoArma) {

        switch (_tipoArma) {

            case "Granada":
                

                // tipoArma is a field read by BuscarHueco, so it must be set before that call.
                tipoArma = 1;

                if (!_granada) {

                    BuscarHueco();

                }
                else {

                    Invoke("ActualizarContainerExistente", 0.1f);
                    
                }
             
                // Each pickup adds three uses whether or not a new slot was taken. For a repeat
                // pickup, counts are refreshed 0.1 s later so the text shows the raised total.
                contadorGranadas += 3;
                StartCoroutine(VariableArmaTrue(tipoArma));
                break;

            case "Tnt":
                

                tipoArma = 2;
                if (!_tnt)
                {

                    BuscarHueco();

                }
                else {

                    Invoke("ActualizarContainerExistente", 0.1f);
                    
                }
                
                contadorTnt += 3;
                StartCoroutine(VariableArmaTrue(tipoArma));
                break;

            case "Bazoka":
                

                tipoArma = 3;
                if (!_bazoka)
                {

                    BuscarHueco();

                }
                else {

                    Invoke("ActualizarContainerExistente", 0.1f);
                    
                }
             
                contadorBazoka += 3;
                StartCoroutine(VariableArmaTrue(tipoArma));
                break;

        }

        if (!_select.activeInHierarchy) {

            _select.SetActive(true);
        }

    }

    IEnumerator VariableArmaTrue (int tipoarmaValor) {

        yield return new WaitForSeconds(0.1f);

        switch (tipoarmaValor) {

            case 1:

                _granada = true;

                break;

            case 2:

                _tnt = true;

                break;

            case 3:

                _bazoka = true;

                break;

        }
    }

    void BuscarHueco () {

        // If every slot is in use, the weapon gets no slot, but its counter and flag are still
        // raised.
        for (int i = 0; i < containerEnUso.Length; i++) {

            if (!containerEnUso[i]) {

                container[i].SetActive(true);
                containerEnUso[i] = true;
                container[i].SendMessage("RecibirArma", tipoArma);
                break;
            }

        }

    }

    void ActualizarContainerExistente () {

        for (int i = 0; i < container.Length; i++)
        {

            if (containerEnUso[i])
            {

                container[i].SendMessage("ActualizarContadorExistente");

            }
            
        }      
       

    }

}
