/*
 * Places a target marker near the object tagged "Caida" and resolves the hit when its parent
 * bullet reaches it. Awake positions and unparents the marker, and its collider is enabled 0.05
 * seconds later. The parent object acts both as the tank that receives targetDetachOn and as the
 * bullet that is matched and destroyed.
 */
using UnityEngine;

public class TargetBullet : MonoBehaviour {
	Transform _player;
	GameObject tanque;
	
	Vector3 Direccion;
	
	public GameObject myBullet;

	public GameObject explosionPref;
	public GameObject explosionPrefWater;
	public GameObject restosPref;

	bool disparo;
	bool targetInPos;

	public CircleCollider2D colisionador;
	
	bool hecho;
	bool water;

	public bool bulletTanque;
	
	void Awake(){
		tanque = transform.parent.gameObject;
		_player = GameObject.FindWithTag("Caida").transform;

		myBullet = transform.parent.gameObject;
		Invoke("ColisionadorOn", 0.05f);
		DesplazarTarget();

		hecho = false;
		water = false;
		Destroy(gameObject, 5f);
	}

	void ColisionadorOn(){
		colisionador.enabled = true;
	}

	/// <summary>
	/// Each axis gets its own offset in [-0.2, 0.2], so the marker lands at most about 0.283 from
	/// the player. targetInPos limits this to one run, and unparenting stops the marker from moving
	/// with the bullet.
	/// </summary>
	void DesplazarTarget(){
			if(!targetInPos){
			float OffSetPositionX = Random.Range(-0.2f,0.2f);
			float OffSetPositionY = Random.Range(-0.2f,0.2f);
			transform.position = new Vector2(_player.position.x + OffSetPositionX, _player.position.y + OffSetPositionY);
			targetInPos = true;
				if(transform.parent){
					transform.parent = null;
				}
		}
	}
	
	void OnTriggerEnter2D(Collider2D other){
		// Only the parent bullet counts, and only once the marker is placed. The sound plays once
		// per marker and never for tank bullets.
		if(other.gameObject == myBullet && targetInPos){
			if(!hecho){
				if(!GetComponent<AudioSource>().isPlaying && !bulletTanque){
					GetComponent<AudioSource>().Play();
					hecho = true;
				}
			}
			tanque.SendMessage("targetDetachOn");
			comprobarDistancia();
			Destroy(other.gameObject, 0.1f);
			// On water the water explosion is used, with no camera shake and no debris.
			if(PlayerPcAnimationManager.water){
				Instantiate(explosionPrefWater, new Vector2(transform.position.x, transform.position.y), Quaternion.identity);
			}else{
				Instantiate(explosionPref, new Vector2(transform.position.x, transform.position.y), Quaternion.identity);
				Camera.main.SendMessage("CameraShakeEffect");
				Invoke("restoExplosion", 0.3f);
			}
		
			if(other.tag == "Water" && !water){
				water = true;
				myBullet.SendMessage("Water");
			}
			
			Destroy(gameObject, 20f);
		}
	}
	
	/// <summary>
	/// Distance is measured at impact, so a player who moved changes the result: 0.15 gives death,
	/// 0.25 gives a fall, and 0.3 or more gives nothing.
	/// </summary>
	void comprobarDistancia(){
		if(Vector2.Distance(_player.position, transform.position) <= 0.2f){
			Instantiate(explosionPref, new Vector2(transform.position.x, transform.position.y), Quaternion.identity);
			if(!PlayerPcAnimationManager.water){
				Invoke("restoExplosion", 0.3f);
			}
			_player.transform.parent.SendMessage("muertePlayer");
		}else if(Vector2.Distance(_player.position, transform.position) < 0.3f){
			_player.transform.parent.SendMessage("ejecutarCaida");
		}
	}

	void restoExplosion(){
		Instantiate(restosPref, new Vector2(transform.position.x, transform.position.y), Quaternion.identity);
		Destroy(gameObject, 20f);
	}
	
	void Destruir(){
		Destroy(gameObject, 0.2f);
	}
}
