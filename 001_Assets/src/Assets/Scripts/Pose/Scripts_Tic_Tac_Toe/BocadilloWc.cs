using UnityEngine;

public class BocadilloWc : MonoBehaviour
{
    public Sprite[] imagenES;
    public Sprite[] imagenIN;
    public Sprite[] imagen;
    public SpriteRenderer SPR;
    Animator bocadilloAnimator;
    public GameObject bocadillo;
    public AudioSource periodicoAudio;
    public float periodicoRate = 2;
    void Awake()
    {
        // Cargamos el sprite en función del idioma seleccionado
        if (VariablesGlobales.idioma == 0)
        {            
            imagen = imagenES;
        }
        else
        {            
            imagen = imagenIN;
        }
        // Recogo el Animator del personaje que lo lleva puesto
        bocadilloAnimator = GetComponent<Animator>();

    }
    // ACTION para el Animator LECTOR de periodicos
    void BocadilloOn()
    {        
        // Stops the loop started by LeerTrue; otherwise each new bubble would add another
        // repeating audio loop.
        if (IsInvoking("PeriodicoPlay"))
            CancelInvoke("PeriodicoPlay");
        //Activamos el bocadillo
        bocadillo.SetActive(true);        
        //5 segundos con el bocadillo visible
        Invoke("BocadilloOff", 5f);        
        // Cargar Imagen aleatoria
        int opcion = Random.Range(0, imagen.Length);
        // The int Random.Range excludes its upper bound, so opcion is always a valid index; an
        // empty imagen array throws.
        SPR.sprite = imagen[opcion];
        // poner el bool leer a true
        Invoke("LeerTrue", 2);
    }    
    void LeerTrue()
    {
        // Keeps repeating after BocadilloOff; only the next BocadilloOn cancels it.
        InvokeRepeating("PeriodicoPlay", 0, periodicoRate);
        if (!PlayerPcAnimationManager._movement)
        {
            bocadilloAnimator.SetBool("leer", true);
        }
    }
    void PeriodicoPlay()
    {
        if (gameObject.activeInHierarchy)
        {
            periodicoAudio.Play();
        }
    }
    void BocadilloOff()
    {
        bocadillo.SetActive(false);
    }
}
