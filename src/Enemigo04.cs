/*
 * Drives an enemy that moves sideways, steps down and reverses at "Laterales" triggers, and fires
 * only when it sits almost straight above the player's ship. Start reads the wave from the
 * "Emitter" object to set the cap on "BalaEnemigo" objects, looks up the "Player" object once,
 * starts moving and subscribes to "velocidadEnemigo" speed broadcasts. Update measures the angle
 * to the ship each frame and shoots when that angle, the random timer and the bullet cap all allow
 * it. It then handles the hit flash and death. OnTriggerEnter2D applies damage by tag and handles
 * wall, player and meteor contacts.
 */
using UnityEngine;

public class Enemigo04 : MonoBehaviour {
	public GameObject efectoParticulas;
	private float posicionY;
	public GameObject bala;
	private GameObject nave;
	private float angle;
	private float tiempoSprite;
	private bool disparado;
	private float nextFire;
	private int balasEnEscena;
	private int balasPermitidas;
	private int nivelActual;
	private int vida = 50;
	public float velocidad = 1;
	public float fireRatep = 2;
	public float fireRatem = 6;
	public bool chocarLaterales = true;
	
	void Start ()
	{
		nivelActual = GameObject.FindWithTag ("Emitter").GetComponent<Emitter>().currentWave;
		ConfigurarSegunNivel ();
		GetComponent <Rigidbody2D>().velocity = new Vector2(velocidad, 0f);
		// Looked up once; Update reads this object's position every frame.
		nave = GameObject.FindWithTag ("Player");
		// empieza a disparar entre fireRatep y fireRatem segundos
		nextFire = Time.time + Random.Range (fireRatep, fireRatem);
		NotificationCenter.DefaultCenter().AddObserver(this, "velocidadEnemigo");
	}

	void velocidadEnemigo(Notification notificacion)
	{
		velocidad = (float) notificacion.data;			
		GetComponent <Rigidbody2D>().velocity = new Vector2 (velocidad, 0f);
		
	}
	
	// Update is called once per frame
	void Update () {
		balasEnEscena = FindBalasEnemigos ();

		// Atan2 of this enemy's offset from the ship gives 90 degrees when the enemy is directly
		// above it. An offset of (0, 3) yields 90, while (0.1, 3) yields about 88.1 and falls
		// outside the window.
		angle = Mathf.Atan2 (transform.position.y - nave.transform.position.y,
		                     transform.position.x - nave.transform.position.x) * Mathf.Rad2Deg;
		
		// The 89 to 91 window is an angle, so the allowed sideways offset grows with height: about
		// 0.05 units at a height of 3. If the timer expires while the enemy is unaligned and below
		// the cap, nextFire stays in the past and the shot goes out on the first aligned frame.
		if (angle > 89 && angle < 91) {
			if (Time.time > nextFire && balasEnEscena < balasPermitidas) {
				Instantiate(bala, new Vector3(transform.position.x,transform.position.y - 0.5f,transform.position.z + 0.1f), Quaternion.identity);
				nextFire = Time.time + Random.Range (fireRatep, fireRatem);
			} 	
		}
		// This reset runs regardless of alignment, so while the cap is reached the timer keeps
		// rolling forward.
		if (Time.time > nextFire && balasEnEscena >= balasPermitidas) {
			nextFire = Time.time + Random.Range (fireRatep, fireRatem);
		}

		if (disparado == true && (Time.time - tiempoSprite) >= 0.06) {
			disparado = false;
			GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
		}
		
		// Points are posted only here; the meteor branch below deactivates without them.
		if (vida <= 0 ){
			NotificationCenter.DefaultCenter().PostNotification(this, "incrementarPuntos", 5);
			Instantiate(efectoParticulas, transform.position, Quaternion.identity);
			gameObject.SetActive (false);			
		}
	}
	
	
	
	void OnTriggerEnter2D(Collider2D other){
		if (other.gameObject.tag == "Bala") {
			vida -= 50;
			tiempoSprite = Time.time;
			GetComponent<SpriteRenderer>().color = new Color(1f, 0f, 0.6f, 1f);
			disparado = true;
			Destroy (other.gameObject);
			NotificationCenter.DefaultCenter().PostNotification(this, "HayBala");
		}
		
		if (other.gameObject.tag == "Bala2") {
			// A Bala2 hit of 100 takes the starting health of 50 below zero at once.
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
			// Multiplying by 1 only flips the sign, keeping the speed's size.
			velocidad = - (velocidad * 1f);
			GetComponent <Rigidbody2D>().velocity = new Vector2(velocidad, 0f);
		}
		if (other.gameObject.tag == "Player") {
			vida = 0;
		}
		
		if (other.gameObject.tag == "Meteorito") {
			Instantiate(efectoParticulas, transform.position, Quaternion.identity);
			gameObject.SetActive (false);
		}
		
	}
	
	int FindBalasEnemigos () {
		GameObject[] balasEnEscena = GameObject.FindGameObjectsWithTag("BalaEnemigo");
		return balasEnEscena.Length;
	}

	/// <summary>
	/// Only the listed waves change the cap; every other wave gets 6, the same as wave 0.
	/// </summary>
	private void ConfigurarSegunNivel() {
		switch (nivelActual) {
		case 0:
			balasPermitidas = 6;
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
		case 8:
			balasPermitidas = 8;
			break;
		case 23:
			balasPermitidas = 12;
			break;
		case 25:
			balasPermitidas = 9;
			break;
		case 55:
			balasPermitidas = 9;
			break;
		case 61:
			balasPermitidas = 7;
			break;
		case 62:
			balasPermitidas = 13;
			break;
		case 73:
			balasPermitidas = 13;
			break;
		default:
			balasPermitidas = 6;
			break;
		}
		
	}
}
