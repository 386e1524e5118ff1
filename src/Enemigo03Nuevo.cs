/*
 * Drives an enemy that appears by growing from zero scale, then slides sideways, stepping down and
 * reversing at each "Laterales" trigger, with its speed multiplied by aumentaVelocidad on every
 * bounce. Awake hides it at zero scale. The Start coroutine reads the wave from the "Emitter"
 * object, sets the bullet cap, plays the growth, and only then subscribes to "velocidadEnemigo"
 * and starts moving. Update fires when a random timer expires and fewer "BalaEnemigo" objects
 * exist than the cap, and resets the hit flash. It deactivates the object on death or, when
 * chocarLaterales is set, once the enemy leaves the camera's vertical range. OnTriggerEnter2D
 * applies damage by tag and handles wall, player and meteor contacts.
 */
using UnityEngine;
using System.Collections;

public class Enemigo03Nuevo : MonoBehaviour {
	public GameObject efectoParticulas;
	public GameObject particulasCreacion;
	public int vida = 50;
	public float velocidad = 1;
	public float tamanyoCrecimiento = 2.4f;
	public float bajar = 0.5f;
	private float posicionY;
	public GameObject bala;
	private float angle;
	private float crecer;
	private float tiempoEntreDisparo;
	private float tiempoSprite;
	private bool disparado;
	private float nextFire;
	private int balasEnEscena;
	private int balasPermitidas;
	private int nivelActual;
	public float fireRatep = 2;
	public float fireRatem = 6;
	public bool chocarLaterales = true;
	/// <summary>
	/// Multiplies the speed at each wall bounce along with the sign flip; a value of 1 keeps the
	/// speed unchanged.
	/// </summary>
	public float aumentaVelocidad = 1;
	
	void Awake () {

					
		
		// Zero scale keeps the enemy invisible until the growth in Start.
		GetComponent<Transform>().localScale = new Vector3 (0, 0, 0);
	}

	IEnumerator Start ()
	{

		// The fire timer starts here, before the growth wait, so shots are not held back until the
		// enemy begins to move.
		nextFire = Time.time + Random.Range (fireRatep, fireRatem);
		nivelActual = GameObject.FindWithTag ("Emitter").GetComponent<Emitter>().currentWave;
		ConfigurarSegunNivel ();
		yield return new WaitForSeconds (1f);
		
		Instantiate(particulasCreacion, new Vector3(transform.position.x,transform.position.y,transform.position.z - 0.1f), Quaternion.identity);
		// Scale rises by 0.1 per step until the counter reaches tamanyoCrecimiento. With 2.4 that
		// is about 24 steps, each waiting at least one frame, so the final size ends near 2.4.
		for (float i = 0; i < tamanyoCrecimiento; i+= 0.1f) {
			crecer += 0.1f;
			GetComponent<Transform>().localScale = new Vector3 (crecer, crecer, 1);
			yield return new WaitForSeconds(0.001f);
		}
		yield return new WaitForSeconds (0.4f);
		// Subscribing only after growth means speed broadcasts sent earlier do not reach this
		// enemy.
		NotificationCenter.DefaultCenter().AddObserver(this, "velocidadEnemigo");
		GetComponent <Rigidbody2D>().velocity = new Vector2 (velocidad, 0f);
		
	}
	
	void velocidadEnemigo(Notification notificacion)
	{
		// The notification data must be a boxed float. The new value replaces velocidad, so later
		// wall bounces flip and scale it.
		velocidad = (float) notificacion.data;			
		GetComponent <Rigidbody2D>().velocity = new Vector2 (velocidad, 0f);
		
	}
	
	// Update is called once per frame
	void Update () {		
		balasEnEscena = FindBalasEnemigos ();
		if (Time.time > nextFire && balasEnEscena < balasPermitidas) {
			Instantiate(bala, new Vector3(transform.position.x,transform.position.y - 0.3f,transform.position.z + 0.1f), Quaternion.identity);
			nextFire = Time.time + Random.Range (fireRatep, fireRatem);
		} 	
		if (Time.time > nextFire && balasEnEscena >= balasPermitidas) {
			nextFire = Time.time + Random.Range (fireRatep, fireRatem);
		}

		

		if (disparado == true && (Time.time - tiempoSprite) >= 0.06) {
			disparado = false;
			GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
		}
		
		// There is no alive flag here because SetActive(false) stops further Update calls, so
		// points are posted once.
		if (vida <= 0 ){
				NotificationCenter.DefaultCenter().PostNotification(this, "incrementarPuntos", 5);
			
			Instantiate(efectoParticulas, transform.position, Quaternion.identity);
				
			gameObject.SetActive (false);			
		}
		
		if (chocarLaterales) {
			// Viewport corners (0,0) and (1,1) give the world-space bottom-left and top-right of
			// the main camera's view; only the y limits are used.
			Vector2 min = Camera.main.ViewportToWorldPoint(new Vector2(0,0));
			Vector2 max = Camera.main.ViewportToWorldPoint(new Vector2(1,1));
			if (transform.position.y > max.y || transform.position.y < min.y) {
				gameObject.SetActive (false);
			}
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
			posicionY = (GetComponent <Rigidbody2D>().transform.position.y - bajar);
			GetComponent <Rigidbody2D>().transform.position = new Vector2 (GetComponent <Rigidbody2D>().transform.position.x, posicionY);
			// With aumentaVelocidad 1.2 and velocidad 1, successive bounces give -1.2, then 1.44,
			// then -1.728.
			velocidad = - (velocidad * aumentaVelocidad);
			GetComponent <Rigidbody2D>().velocity = new Vector2(velocidad, 0f);
		}
		if (other.gameObject.tag == "Player") {
			vida = 0;
		}

		// Meteor contact removes the enemy without posting points.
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
	/// Only the listed waves change the cap; every other wave gets 5.
	/// </summary>
	private void ConfigurarSegunNivel() {
		switch (nivelActual) {
		case 0:
			balasPermitidas = 5;
			break;
		case 1:
			balasPermitidas = 5;
			break;
		case 2:
			balasPermitidas = 5;
			break;
		case 3:
			balasPermitidas = 8;
			break;
		case 4:
			balasPermitidas = 5;
			break;
		case 5:
			balasPermitidas = 5;
			break;
		case 50:
			balasPermitidas = 8;
			break;
		case 53:
			balasPermitidas = 12;
			break;
		case 58:
			balasPermitidas = 10;
			break;
		case 60:
			balasPermitidas = 12;
			break;
		case 64:
			balasPermitidas = 13;
			break;
		case 70:
			balasPermitidas = 12;
			break;
		case 72:
			balasPermitidas = 12;
			break;
		default:
			balasPermitidas = 5;
			break;
		}

	}
}
