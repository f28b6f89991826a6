/*
 * Sends Water to any object tagged "Target" or "Bazoka" that enters this trigger.
 */
using UnityEngine;

public class BulletInWater : MonoBehaviour
{
    void OnTriggerEnter2D (Collider2D other)
    {
        if (other.tag == "Target" || other.tag == "Bazoka")
        {
            other.gameObject.SendMessage("Water");
        }

    }
}
