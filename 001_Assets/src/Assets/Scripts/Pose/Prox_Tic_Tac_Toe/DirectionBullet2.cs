/*
 * Keeps, in static fields shared by every instance, the name and transform of the last trigger
 * tagged GradosArma2 that this object entered.
 */
using UnityEngine;

public class DirectionBullet2 : MonoBehaviour
{

    public static string direccionBullet2;
    public static Transform transformDirectionBullet2;
	// Use this for initialization
	void Awake () {
        // Default before any trigger is entered.
        direccionBullet2 = "1";
	}
	
	void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "GradosArma2")
        {
            direccionBullet2 = other.gameObject.name;
            transformDirectionBullet2 = other.transform;
        }
    }
}
