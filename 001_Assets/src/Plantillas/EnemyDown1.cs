using UnityEngine;

/// <summary>
/// Sends down1_Run to the enemy root when its collider is the first hit on the line to the weapon.
/// The receiving manager may still apply its own distance check.
/// </summary>
public class EnemyDown1 : MonoBehaviour
{

    //Transform
    #region
    public Transform enemy, player;
    #endregion

    //GameObject
    #region
    public GameObject enemy_;
    #endregion

    //Distancia de Raycast
    #region
    public float rangoAtaque = 10f; //Distancia de Player a Enemigo
    #endregion

    private void Awake()
    {
        //Enemigo Start
        #region
        player = GameObject.FindWithTag("PlayerWeapon").transform; //BALA

        // The enemy root is taken as the grandparent, so this object must sit exactly two levels
        // below it.
        enemy = gameObject.transform.parent.gameObject.transform.parent; //Entra en la Colsulta del Enemigo parent.parent

        enemy_ = enemy.gameObject; //Hace el GameObject del Enemuogo
        #endregion
    }

    void Update()
    {//Colliders para Atacar al enemigo
        RaycastHit hit;

        if (Vector3.Distance(enemy.transform.position, player.transform.position) < rangoAtaque && !PlayerPcAnimationManager._muerte)
        {
            if (Physics.Linecast(enemy.transform.position, player.position, out hit)) //Balazon
            {
                Debug.DrawLine(enemy.transform.position, hit.point, Color.red);

                //Colliders
                if (GetComponent<Collider>() == hit.collider)
                {
                    enemy_.SendMessage("down1_Run");
                }
            }
        }
    }
}
