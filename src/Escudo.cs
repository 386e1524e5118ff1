/*
 * Works as a shield: it plays its own sound when it starts if sounds are enabled, then absorbs the
 * first bullet or enemy it touches, destroying that object and deactivating itself.
 */
using UnityEngine;

public class Escudo : MonoBehaviour
{
	//Sonido Escudo
	public GameObject sonido;

	// Use this for initialization
	void Start ()
	{
		if(EstadoJuego.estadoJuego.sonidos==1){
			GetComponent<AudioSource> ().Play ();
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	
	void OnTriggerEnter2D(Collider2D other) {
		//Cuando choque con estos objetos
		if (other.gameObject.tag == "Bala" 
			|| other.gameObject.tag == "BalaEnemigo"
			|| other.gameObject.tag == "BalaDirigida"
			|| other.gameObject.tag == "BalaAbanico"
			|| other.gameObject.tag == "Enemigo") {
			
			if(EstadoJuego.estadoJuego.sonidos==1){
				sonido.GetComponent<AudioSource> ().Play ();
				// The sound object is deactivated only after its clip's full length, so the hit
				// sound can finish playing.
				Invoke ("desactivaEscudo", sonido.GetComponent<AudioSource> ().clip.length);
			}
			
			Destroy(other.gameObject);
			gameObject.SetActive(false);
		}
		
		// Extra-life pickups do not break the shield; they are consumed and two separate
		// notifications are posted.
		if (other.gameObject.tag == "ExtraLife") {
			Destroy(other.gameObject);
			NotificationCenter.DefaultCenter().PostNotification(this, "addVidaNave");
			NotificationCenter.DefaultCenter().PostNotification(this, "addVida");
		}
		
	}
	
	void desactivaEscudo(){
		sonido.SetActive(false);	
	}
}
