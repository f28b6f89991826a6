/*
 * Bullet that flies in a straight line toward a target point given by RunBullet. On the next
 * Update after that call, the stored spawn position becomes a unit direction and the bullet turns
 * to face along it. From then on it moves speed units per second every frame. It has no lifetime
 * of its own; AnularBullet hides it and removes it 0.3 s later.
 */
using UnityEngine;

public class BulletRun : MonoBehaviour
{
    bool recibido;
    Transform myTransform;
    Vector2 target;
    float angle;
    Vector3 Direccion2;
    public float speed = 7;

    void Awake ()
    {
        recibido = false;
        myTransform = transform;
        // Spawn position kept until aiming; with a spawn at the origin and a target at (3, 4) the
        // direction becomes (0.6, 0.8) at about 53.13 degrees, so at speed 7 the bullet moves 4.2
        // units per second in x and 5.6 in y.
        Direccion2 = transform.position;
    }
    void Update ()
    {
        if (recibido)
        {
            Vector3 mousePosition = new Vector3(target.x, target.y, 0f);

            Direccion2 = mousePosition - Direccion2;
            // Normalizar nos da vector unitario
            Direccion2.Normalize();
            // Cálculo del ángulo z en grados de este vector con la función Atan2
            angle = Mathf.Atan2(Direccion2.y, Direccion2.x) * Mathf.Rad2Deg;

            recibido = false;
        }

        myTransform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);

        myTransform.position += Direccion2 * Time.deltaTime * speed;

    }
    void RunBullet (Vector2 mousePosition)
    {
        target = mousePosition;
        recibido = true;
    }

    void AnularBullet ()
    {
        GetComponent<CircleCollider2D>().enabled = false;
        GetComponent<SpriteRenderer>().enabled = false;
        Destroy(gameObject, 0.3f);
    }

    void OnTriggerEnter2D (Collider2D other)
    {
        if (other.tag == "Detector")
        {
            // Inside a "Detector" trigger the bullet draws at sorting order 112, and returns to 30
            // once it leaves.
            GetComponent<Renderer>().sortingOrder = 112;
        }
    }
    void OnTriggerExit2D (Collider2D other)
    {
        if (other.tag == "Detector")
        {
            GetComponent<Renderer>().sortingOrder = 30;
        }
    }

}
