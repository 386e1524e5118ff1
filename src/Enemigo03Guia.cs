/*
 * Drives an enemy that slides sideways, steps down and reverses at "Laterales" triggers, flashes
 * when hit, and fires at random intervals while the scene holds fewer "BalaEnemigo" objects than a
 * cap set by the wave. Start reads the current wave from the "Emitter" object and sets that cap
 * before movement begins. Update handles firing, the flash reset and death, while OnTriggerEnter2D
 * only changes health, colour and direction. On death the enemy hides its sprite and collider and
 * drops its "Enemigo" tag. It stays active until no "Enemigo"-tagged objects remain, then
 * deactivates.
 */
using UnityEngine;

public class Enemigo03Guia : MonoBehaviour {
	public GameObject efectoParticulas;
	private float posicionY;
	public GameObject bala;
	private float angle;
	private float tiempoEntreDisparo;
	private float tiempoSprite;
	private bool disparado;
	private float nextFire;
	private int balasEnEscena;
	private int balasPermitidas;
	private int nivelActual;
	private int vida = 50;
	private float velocidad = 1f;
	public float fireRatep = 2;
	public float fireRatem = 6;
	/// <summary>
	/// Guards the death branch so points and particles are posted once, and stops firing while the
	/// hidden body waits for the other enemies.
	/// </summary>
	private bool sigueVivo = true;
	public bool chocarLaterales = true;

	void Start ()
	{
		nivelActual = GameObject.FindWithTag ("Emitter").GetComponent<Emitter>().currentWave;
		ConfigurarSegunNivel ();

		GetComponent <Rigidbody2D>().velocity = new Vector2(velocidad, 0f);

		// empieza a disparar entre fireRatep y fireRatem segundos
		nextFire = Time.time + Random.Range (fireRatep, fireRatem);

	}
	
	// Update is called once per frame
	void Update () {
		balasEnEscena = FindBalasEnemigos ();


		// Firing needs the timer expired, room under the cap and the enemy alive.
		if (Time.time > nextFire && (balasEnEscena < balasPermitidas) && sigueVivo) {
			Instantiate(bala, new Vector3(transform.position.x,transform.position.y - 0.3f,transform.position.z + 0.1f), Quaternion.identity);
			nextFire = Time.time + Random.Range (fireRatep, fireRatem);
		} 	
		// When the timer runs out with the cap reached, this pushes nextFire forward without a
		// shot, so the enemy waits a whole new random interval instead of firing the moment a
		// bullet leaves the scene.
		if (Time.time > nextFire && (balasEnEscena >= balasPermitidas) && sigueVivo) {
			nextFire = Time.time + Random.Range (fireRatep, fireRatem);
		}

		// Clears the hit colour set in OnTriggerEnter2D after 0.06 s.
		if (disparado == true && (Time.time - tiempoSprite) >= 0.06) {
			disparado = false;
			GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
		}

		if (vida <= 0 && sigueVivo ){
			sigueVivo = false;
		
			NotificationCenter.DefaultCenter().PostNotification(this, "incrementarPuntos", 5);
		
			Instantiate(efectoParticulas, transform.position, Quaternion.identity);
		
			gameObject.GetComponent <SpriteRenderer>().enabled = false;
			gameObject.GetComponent <BoxCollider2D>().enabled = false;
			// Changing the tag keeps this object out of FindEnemigos, so the count below reaches
			// zero only when the other enemies are gone.
			gameObject.tag = "None";
		}
		if (!sigueVivo && FindEnemigos()== 0) {
			// The tag is restored just before deactivation; FindGameObjectsWithTag returns only
			// active objects, so this enemy is not counted afterwards.
			gameObject.tag = "Enemigo";
			gameObject.SetActive(false);
		}
		



	}


	void OnTriggerEnter2D(Collider2D other){
		if (other.gameObject.tag == "Bala") {
			// With vida starting at 50, one Bala hit brings it to 0, and death runs on the next
			// Update.
			vida -= 50;
			tiempoSprite = Time.time;
			GetComponent<SpriteRenderer>().color = new Color(1f, 0f, 0.6f, 1f);
			disparado = true;
			Destroy (other.gameObject);

			NotificationCenter.DefaultCenter().PostNotification(this, "HayBala");
		}

		if (other.gameObject.tag == "Bala2") {
			vida -= 100;
			tiempoSprite = Time.time;
			GetComponent<SpriteRenderer>().color = new Color(1f, 0f, 0.6f, 1f);
			disparado = true;
		}

		if (other.gameObject.tag == "misil") {
			vida -= 50;
			tiempoSprite = Time.time;
			GetComponent<SpriteRenderer>().color = new Color(1f, 0f, 0.6f, 1f);
			disparado = true;
			Destroy (other.gameObject);
		}
		
		if (other.gameObject.tag == "Laterales" && chocarLaterales == true) {
			posicionY = (GetComponent <Rigidbody2D>().transform.position.y - 0.5f);
			GetComponent <Rigidbody2D>().transform.position = new Vector2 (GetComponent <Rigidbody2D>().transform.position.x, posicionY);
			// Multiplying by 1 only flips the sign, so a speed of 1 becomes -1 and then 1 again.
			velocidad = - (velocidad * 1f);
			GetComponent <Rigidbody2D>().velocity = new Vector2(velocidad, 0f);
		}
		if (other.gameObject.tag == "Player") {
			vida = 0;
		}
		
	}

	int FindBalasEnemigos () {
		GameObject[] balasEnEscena = GameObject.FindGameObjectsWithTag("BalaEnemigo");
		return balasEnEscena.Length;
	}

	int FindEnemigos () {
		GameObject[] enemigosEnEscena = GameObject.FindGameObjectsWithTag("Enemigo");
		return enemigosEnEscena.Length;
	}

	/// <summary>
	/// Wave 0 allows 1 bullet, waves 1 to 5 allow 5, and any other wave allows 3.
	/// </summary>
	private void ConfigurarSegunNivel() {
		switch (nivelActual) {
		case 0:
			balasPermitidas = 1;
			break;
		case 1:
			balasPermitidas = 5; 
			break;
		case 2:
			balasPermitidas = 5; 
			break;
		case 3:
			balasPermitidas = 5; 
			break;
		case 4:
			balasPermitidas = 5; 
			break;
		case 5:
			balasPermitidas = 5; 
			break;
		default:
			balasPermitidas = 3; 
			break;
		}
		
	}
}
