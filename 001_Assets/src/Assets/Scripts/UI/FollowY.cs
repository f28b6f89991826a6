/*
 * Each frame, moves this object to the player's height while keeping its own x.
 */
using UnityEngine;

public class FollowY : MonoBehaviour {
    public Transform player;
    
	void Start () {
        
	}
	void Update () {
        // Z is always reset to zero, so any depth this object started with is lost.
        this.transform.position = new Vector3(transform.position.x, player.position.y, 0);

    }

}
