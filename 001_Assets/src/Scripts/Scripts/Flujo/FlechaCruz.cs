/*
 * Each frame, while the parent is farther than distancia from cruz, slides this object along its
 * local up axis at velocidad units per second; otherwise it snaps the object to the world origin.
 */
using UnityEngine;

public class FlechaCruz : MonoBehaviour {

    public Transform cruz;
    public float distancia, velocidad;

    private float Distan;

    void Update()
    {
        Debug.Log(Distan);

        Distan = Vector2.Distance(cruz.transform.position, transform.parent.position);

        if (Distan > distancia)
        {
            Debug.Log("En distancia");
            transform.Translate(Vector3.up * Time.deltaTime * velocidad);
        
        } else {
            Debug.Log("Reseteando");
            transform.position = new Vector2(0, 0);
        }
   }
}
