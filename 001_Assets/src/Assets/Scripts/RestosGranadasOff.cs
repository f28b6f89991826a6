using UnityEngine;

public class RestosGranadasOff : MonoBehaviour
{

    //Desactiva las granadas que tengamos en el lanzador
    void OnTriggerEnter2D(Collider2D other)
    {
        if(other.tag == "GranadaNew")
        {
            // Deactivated rather than destroyed, so the grenade object stays in the scene.
            other.gameObject.SetActive(false);
        }
    }
}
