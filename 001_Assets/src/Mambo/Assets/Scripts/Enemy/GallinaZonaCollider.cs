/*
 * When the Player enters this trigger, it starts its parent chicken running. In group mode, it
 * instead sends CorrerAudio to the grandparent and starts every listed chicken.
 */
using UnityEngine;

public class GallinaZonaCollider : MonoBehaviour {

	public GameObject[] gallinasGrupoGrupo;
	public bool grupo;

	void OnTriggerEnter2D(Collider2D other){
		if(other.tag == "Player"){
			if(!grupo){
				transform.parent.SendMessage("SiguienteWaypoint");
			}else{
				transform.parent.parent.SendMessage("CorrerAudio");
				for(int i = 0; i < gallinasGrupoGrupo.Length; i++){
					gallinasGrupoGrupo[i].SendMessage("SiguienteWaypoint");
				}
			}
		}
	}

}
