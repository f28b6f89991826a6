/*
 * Fills this UI Image with a news picture: when VariablesGlobales.internet is set, it downloads a
 * PNG chosen by the saved "idioma" preference with the WWW class, and Update turns the finished
 * download into a sprite; offline it shows spriteOffline. MostrarURL opens the news page in a
 * browser 0.2 s later, and only when online.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class MenuNews : MonoBehaviour
{
    WWW urlImagen;
    Image imagenSprite;
    public Sprite spriteOffline;
    public string url;
    public bool imagenCargada, imagenMostrada;

    void Awake()
    {
        imagenSprite = gameObject.GetComponent<Image>();
        ComprobarIdioma();
    }
	
	void Update ()
    {
        // Converts the download only once, and only if bytes arrived; otherwise the current sprite
        // stays.
        if (imagenCargada && !imagenMostrada && urlImagen.isDone && urlImagen.bytesDownloaded > 0)
        {
            Texture2D textura = urlImagen.texture;
            Sprite spr = Sprite.Create(textura, new Rect(0, 0, textura.width, textura.height),
                new Vector2(0.5f, 0.5f));
            imagenSprite.sprite = spr;
            imagenMostrada = true;
        }
    }

    void MostrarURL()
    {
        Invoke("AbrirNavegador", 0.2f);
    }

    void AbrirNavegador()
    {
        if (VariablesGlobales.internet)
        {
            Application.OpenURL("http://studio.example/news/");
        }
    }

    void ComprobarIdioma()
    {
        StartCoroutine(IdiomaNews());
    }

    IEnumerator IdiomaNews()
    {
        if (VariablesGlobales.internet)
        {
            // Uses the saved PlayerPrefs language, where 0 picks the first image and any other
            // value picks the second.
            if (PlayerPrefs.GetInt("idioma") == 0)
            {
                if (VariablesGlobales.internet)
                {
                    url = "http://studio.example/Games/Mambo/Images/NewsSP.png";
                }
            }
            else
            {
                if (VariablesGlobales.internet)
                {
                    url = "http://studio.example/Games/Mambo/Images/NewsEN.png";
                }
            }

            urlImagen = new WWW(url);
            // Waits for the download to finish; imagenCargada then lets Update build the sprite.
            yield return urlImagen;
            imagenCargada = true;
            imagenMostrada = false;
        }
        else
        {
            imagenSprite.sprite = spriteOffline;
            imagenCargada = false;
            imagenMostrada = false;
        }
    }
}
