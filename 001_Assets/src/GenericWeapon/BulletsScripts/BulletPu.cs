/*
 * Shot that is aimed once and then drives its child pieces. RunBullet stores the target and
 * schedules destruction two seconds later. The next Update turns the shot to face that target.
 * Every frame, each entry of bala moves toward the waypoint with the same index at speed units per
 * second.
 */
using UnityEngine;

public class BulletPu : MonoBehaviour
{
    bool disparo;
    Vector3 Direccion;
    Vector2 target;
    float angle;
    public int speed = 4;
    public Transform[] bala;
    public Transform[] waypoint;
    Transform myTransform;

    void Awake ()
    {
        disparo = false;
        myTransform = transform;
        // Holds the spawn position until the first aim, which turns it into the unit direction
        // from there to the target.
        Direccion = transform.position;
    }
    void Update ()
    {
        if (disparo)
        {
            Vector3 mousePosition = new Vector3(target.x, target.y, 0f);

            Direccion = mousePosition - Direccion;
            // Normalizar nos da vector unitario
            Direccion.Normalize();

            // Cálculo del ángulo z en grados de este vector con la función Atan2
            angle = Mathf.Atan2(Direccion.y, Direccion.x) * Mathf.Rad2Deg;

            disparo = false;
        }

        // With a spawn at the origin and a target at (1, 1), angle is 45, so the shot is rotated
        // by -45 degrees about z.
        myTransform.rotation = Quaternion.AngleAxis(angle - 90, Vector3.forward);

        for (int i = 0; i < bala.Length; i++)
        {
            // Pieces that no longer exist read as null and are skipped; waypoint needs at least as
            // many entries as bala.
            if (bala[i])
            {
                bala[i].position = Vector3.MoveTowards(bala[i].position, waypoint[i].position, Time.deltaTime * speed);
            }
        }

    }

    void RunBullet (Vector2 mousePosition)
    {
        target = mousePosition;
        Destroy(gameObject, 2);
        disparo = true;
    }

    void AnularBullet ()
    {
        // AnularBullet switches off the collider and sprite at once and removes the object 0.3 s
        // later.
        GetComponent<CircleCollider2D>().enabled = false;
        GetComponent<SpriteRenderer>().enabled = false;
        Destroy(gameObject, 0.3f);
    }
}
