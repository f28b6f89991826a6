/*
 * Impact effect that destroys itself 0.25 s after creation and makes its sprite visible once it is
 * more than distancia units from the "Player" object.
 */
using UnityEngine;

public class BulletImpact : MonoBehaviour
{
    Transform caida;
    SpriteRenderer SPR;
    bool hecho;
    public float distancia = 0.25f;
    void Start ()
    {
        SPR = GetComponent<SpriteRenderer>();
        caida = GameObject.FindWithTag("Player").transform;
    }
    void Awake ()
    {
        hecho = false;
        Destroy(gameObject, 0.25f);

    }
    void FixedUpdate ()
    {
        // Checked every physics step until the sprite is shown; hecho then stops further checks.
        if (!hecho && Vector2.Distance(transform.position, caida.position) > distancia)
        {
            SPR.enabled = true;
            hecho = true;
        }
    }

}
