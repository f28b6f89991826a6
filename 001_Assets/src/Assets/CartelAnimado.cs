/*
 * A breakable sign. Each bullet hit plays a random impact sound, destroys the bullet and shows the
 * next damage sprite, and once a threshold is reached a hit explodes the sign instead. Explosives,
 * knives, a "Detector" touch or the Explosion message trigger the explosion at once, and enemy
 * bullets are just absorbed. Except on "Cartel Mambo", the explosion leads after 0.2 s to
 * FinAnimacion, which turns off the collider, SpriteAtrezo and this component.
 */
using UnityEngine;

public class CartelAnimado : MonoBehaviour {

	public Sprite[] _sprite;
	private SpriteRenderer SPR;
	private Animator animador;
	public int tiros = 5;
	private int contador;
	public AudioSource impactoAudio;
	public AudioClip[] impactoClip;
	public AudioClip pequeñoClip;
	public bool pequeño;
	public bool ColliderIsBox = true;

	void Awake(){
	if(GetComponent<Animator>()){
		animador = GetComponent<Animator>();
		}
		SPR = GetComponent<SpriteRenderer>();
		impactoAudio = GetComponent<AudioSource>();
		contador = 0;
	}
	
	void OnTriggerEnter2D(Collider2D other){
		
		if(other.tag == "Bullet" && contador < _sprite.Length){
			
			// With 8 sprites and tiros at 5, the limit is 8-5-1 = 2. Two bullets show sprites 1
			// and 2, and the third bullet explodes the sign.
			if(contador < _sprite.Length - tiros - 1){
				// Random.Range with ints excludes its maximum, so this pick never returns the last
				// clip. The explosive branch below uses that clip.
				int randomImpacto = Random.Range(0, impactoClip.Length - 1);
				impactoAudio.clip = impactoClip[randomImpacto];
				impactoAudio.Play();
				Destroy(other.gameObject);
				contador = contador + 1;
				SPR.sprite = _sprite[contador];
			}else{
				
				animador.enabled = true;
				if(gameObject.name != "Cartel Mambo"){
					animador.SetBool("explosion", true);
					Invoke ("FinAnimacion", 0.2f);
				}
				impactoAudio.clip = pequeñoClip;
				impactoAudio.Play();
				
			}	
			
		}
		
		if(other.tag == "Tnt" || other.tag == "Granada" || other.tag == "Bazoka" || other.tag == "Cuchillo"){
			
			if(!pequeño){
				impactoAudio.clip = impactoClip[impactoClip.Length - 1];
				impactoAudio.Play();
			}else{
				impactoAudio.clip = pequeñoClip;
				impactoAudio.Play();
			}
			
			animador.enabled = true;		
				
			if(gameObject.name != "Cartel Mambo"){
				animador.SetBool("explosion", true);
			}
				
			if(gameObject.name != "Cartel Mambo"){
				Invoke ("FinAnimacion", 0.2f);
			}
		}
		
		if(other.tag == "BulletEnemy"){
			Destroy(other.gameObject);
		}
		
		if(other.tag == "Detector"){
			
			PlayerPcAnimationManager._golpe = true;
			// Setting contador to the sprite count makes the bullet branch's condition false, so
			// later bullets are neither counted nor destroyed here.
			contador = _sprite.Length;
			animador.enabled = true;		
			
			if(gameObject.name != "Cartel Mambo"){
				animador.SetBool("explosion", true);
				Invoke ("FinAnimacion", 0.2f);
			}
			
			impactoAudio.clip = pequeñoClip;
			impactoAudio.Play();
		}
		
	}
	
	void FinAnimacion(){
		GetComponent<SpriteAtrezo>().enabled = false;
		if(ColliderIsBox){
			GetComponent<Collider2D>().enabled = false;
		}else{
			GetComponent<PolygonCollider2D>().enabled = false;
		}		
		SPR.sortingOrder = 2;
		GetComponent<CartelAnimado>().enabled = false;
	}
	
	void Explosion(){
		impactoAudio.Play();
		animador.enabled = true;
		animador.SetBool("explosion", true);
		Invoke ("FinAnimacion", 0.2f);
	}
}
