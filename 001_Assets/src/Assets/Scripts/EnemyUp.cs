/*
 * Probe that sends up_Run to the enemy two levels up whenever a 3D line from the enemy to the live
 * player, within rangoAtaque, first hits this object's collider.
 */
using UnityEngine;

public class EnemyUp : MonoBehaviour {
    public Transform enemy;
    public Transform player;
    public GameObject enemy_;
    public float rangoAtaque = 10f;

    void Awake()
    {
        player = GameObject.FindWithTag("PlayerWeapon").transform;
        enemy = this.gameObject.transform.parent.gameObject.transform.parent;
        enemy_ = enemy.gameObject;

    }
    void Update()
    {
        RaycastHit hit;
        if (Vector3.Distance(enemy.transform.position, player.transform.position) < rangoAtaque && !PlayerPcAnimationManager._muerte)
        {
            if (Physics.Linecast(enemy.transform.position, player.position, out hit))
            {
                Debug.DrawLine(enemy.transform.position, hit.point, Color.red);
                // Only the first collider along the line counts, so another collider in front of
                // this one blocks the message.
                if (this.GetComponent<Collider>() == hit.collider)
                {
                    enemy_.SendMessage("up_Run");
                }
            }
        }
    }

}
