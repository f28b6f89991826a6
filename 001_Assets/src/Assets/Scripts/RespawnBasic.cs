/*
 * Spawns one enemy prefab every second, after a two-second delay, at a randomly chosen waypoint.
 */
using UnityEngine;

public class RespawnBasic : MonoBehaviour
{

    public GameObject enemyPrefb;
    public Transform[] waypointRespawn;
    
    void Awake()
    {
        InvokeRepeating("RespawnOn", 2.0f, 1.0f);    
    }

    void RespawnOn()
    {
        // The integer overload excludes its upper bound, so i runs from 1 to 4. Only the first
        // four waypoints are used.
        int i = Random.Range(1,5);
        Instantiate(enemyPrefb, new Vector2(waypointRespawn[i-1].position.x, waypointRespawn[i-1].position.y), Quaternion.identity);
    }

}
