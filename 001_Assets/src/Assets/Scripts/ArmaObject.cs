/*
 * Drives one weapon slot in the weapon bar. ManagerWeapon sends RecibirArma with a weapon index,
 * which renames the slot, sets its sprite and, for indices 1 to 3, shows a count read from
 * ManagerWeapon's static counters. The index is kept in almacenValor so that FixedUpdate and
 * ActualizarContadorExistente can keep the count text current. When an earlier slot is emptied,
 * TransferirDatos passes this slot's index to the slot before it, which rebuilds itself through
 * RecogidaDatosTransferidos, and then hides this slot.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ArmaObject : MonoBehaviour {

    //Propiedades 
    private Image imagen;
    private int posicionHijo;
    public Sprite[] armaSpriteOff;
    private Text texto;
    private int almacenValor;

    public int MiNumeroContainer;
    public GameObject[] container;
    
    void Awake () {

        imagen = GetComponent<Image>();
        // The count label must be the first child of this object.
        texto = transform.GetChild(0).GetComponent<Text>();


    }

    void RecibirArma (int arma) {

            // The names set here are what ManagerWeapon.LiberarArmaAgotada matches when a weapon
            // runs out, so these strings must stay equal to the ones it passes.
            switch (arma)
            {

                case 0:
                    gameObject.name = ("AK 47");
                    break;

                case 1:
                    gameObject.name = ("Granada");
                   
                    break;

                case 2:
                    gameObject.name = ("Tnt");
                    
                    break;

                case 3:
                    gameObject.name = ("Bazoka");
                               
                    break;

            }

        imagen.sprite = armaSpriteOff[arma];


        // Index 0 has no counter, so its label is not shown and almacenValor keeps whatever value
        // it had before.
        if (arma != 0)
        {

            StartCoroutine(ContadorArma(arma));

        }


    }

    
    void FixedUpdate () {

        if (texto.gameObject.activeInHierarchy)
        {

            switch (almacenValor) {

                case 1:

                    string numeroGranadas = ManagerWeapon.contadorGranadas.ToString();


                    texto.text = numeroGranadas;
                    break;

                case 2:

                    string numeroTnt = ManagerWeapon.contadorTnt.ToString();


                    texto.text = numeroTnt;
                    break;

                case 3:

                    string numeroBazoka = ManagerWeapon.contadorBazoka.ToString();
               

                    texto.text = numeroBazoka;
                    break;

            }



        }


    }

    IEnumerator ContadorArma (int valor) {

        almacenValor = valor;

        // CajonRecogido adds the ammo only after RecibirArma returns, so this wait lets the first
        // displayed count include the new pickup.
        yield return new WaitForSeconds(0.1f);

        texto.gameObject.SetActive(true);
        
        switch (valor)
        {

            case 1:
                string numeroGranadas = ManagerWeapon.contadorGranadas.ToString();
         

                texto.text = numeroGranadas;
                break;

            case 2:
                string numeroTnt = ManagerWeapon.contadorTnt.ToString();
         

                texto.text = numeroTnt;
                break;

            case 3:
                string numeroBazoka = ManagerWeapon.contadorBazoka.ToString();
           

                texto.text = numeroBazoka;
                break;

        }

    }

    void ActualizarContadorExistente () {

        switch (almacenValor)
        {

            case 1:

                string numeroGranadas = ManagerWeapon.contadorGranadas.ToString();

                texto.text = numeroGranadas;
                break;

            case 2:

                string numeroTnt = ManagerWeapon.contadorTnt.ToString();

                texto.text = numeroTnt;
                break;

            case 3:

                string numeroBazoka = ManagerWeapon.contadorBazoka.ToString();

                texto.text = numeroBazoka;
                break;

        }

    }

    void TransferirDatos (int numeroContainer) {

        // numeroContainer is this slot's own index, so numeroContainer - 1 is the slot before it.
        // ManagerWeapon.Continuar only passes indices of 1 or more.
        container[numeroContainer - 1].SetActive(true);
        container[numeroContainer - 1].SendMessage("RecogidaDatosTransferidos", almacenValor);
        texto.gameObject.SetActive(false);

        gameObject.SetActive(false);
        
    }

    void RecogidaDatosTransferidos (int almacenValorArma){

        RecibirArma(almacenValorArma);

    }



   


}
