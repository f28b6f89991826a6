/*
 * Trigger zone that destroys any "Air"-tagged object entering it, and logs and sends Desvanecer to
 * any "Bazoka"-tagged one.
 */
using UnityEngine;

public class BulletInAir : MonoBehaviour
{

    void OnTriggerEnter2D (Collider2D other)
    {
        if (other.tag == "Air")
        {
            Destroy(other.gameObject);
        }
        if (other.tag == "Bazoka")
        {
            Debug.Log("Zona Aire");
            other.SendMessage("Desvanecer");
        }

    }

}
