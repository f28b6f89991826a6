/*
 * Cycles the color of the attached Image, Text or both between A and B. The components are fetched
 * in Start only for the flags that are set then.
 */
using UnityEngine;
using UnityEngine.UI;

public class ColorLerp : MonoBehaviour {

    private Image imagen;
    private Text texto;
    public bool _texto;
    public bool _imagen = true;
    public Color A = Color.magenta, B = Color.blue;
    public float speed = 1.0f;
 
    void Start() {
        if (_imagen == true)
        {
            imagen = GetComponent<Image>();
        }
 
        if (_texto == true)
        {
            texto = GetComponent<Text>();
        }
    }
 
    void Update() {

        if (_imagen == true)
        {
            // PingPong(Time.time * speed, 1) rises from 0 to 1 and back, so at speed 1 a full
            // A→B→A cycle takes 2 s.
            imagen.color = Color.Lerp(A, B, Mathf.PingPong(Time.time * speed, 1));
        }
        
        if (_texto == true)
        {
            texto.color = Color.Lerp(A, B, Mathf.PingPong(Time.time * speed, 1));
        }
    }
}
