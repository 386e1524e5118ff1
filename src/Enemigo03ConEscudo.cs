/*
 * Enemy that moves sideways, drops and turns at the edges, and fires at random intervals while the
 * scene-wide count of enemy bullets stays under a cap set by the current wave. On death it posts
 * 10 points, spawns particle and shield objects, and deactivates.
 */
using UnityEngine;

public class Enemigo03ConEscudo : MonoBehaviour {
	
	public GameObject bala;
	public GameObject escudo;
	public GameObject efectoParticulas;
	
	private float posicionY;
	private int vida = 50;
	private float velocidad = 2;
	private GameObject nave;
	private float angle;
	private float tiempoEntreDisparo;
	private float tiempoSprite;
	private bool disparado;
	private float nextFire;

	/// <summary>
	/// Bounds in seconds for the random delay between shots.
	/// </summary>
	public float fireRatep = 2f;
	public float fireRatem = 6f;
	
	private int balasEnEscena;
	
	private int balasPermitidas = 3;
	private int nivelActual;
	
	void Start () {
		// Reads the wave index from the object tagged Emitter, which must exist when this enemy
		// starts.
		nivelActual = GameObject.FindWithTag("Emitter").GetComponent<Emitter>().currentWave;
		ConfigurarSegunNivel();
		GetComponent<Rigidbody2D>().velocity = new Vector2(velocidad, 0);
		nave = GameObject.FindWithTag("Player");
		// The first shot comes 2 to 6 seconds after spawning with the default rates.
		nextFire = Time.time +  Random.Range (fireRatep, fireRatem);
	}
	
	void Update () {
		// The bullet count covers every object tagged BalaEnemigo, so all enemies share the cap
		// rather than each having its own.
		balasEnEscena = FindBalasEnemigos();
		// When the cap is reached, no bullet is fired; the next time check will try again.
		if (Time.time > nextFire && balasEnEscena < balasPermitidas) {
			Instantiate (bala, new Vector3 (this.transform.position.x, this.transform.position.y - 0.3f, this.transform.position.z+0.1f), Quaternion.identity);
			nextFire = Time.time + Random.Range (fireRatep, fireRatem);
		}
		
		// The hit tint is reset to white 0.06 seconds after the last hit.
		if (disparado && (Time.time - tiempoSprite) >= 0.06) {
			disparado = false;
			GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
		}
		
		// Deactivating rather than destroying drops this object from tag searches such as the
		// Emitter's enemy count, and stops Update, so the points and spawns happen once.
		if (vida <= 0) {
			NotificationCenter.DefaultCenter().PostNotification(this, "incrementarPuntos", 10);
			Instantiate(efectoParticulas, transform.position, Quaternion.identity);
			Instantiate(escudo, transform.position, Quaternion.identity);
			gameObject.SetActive(false);
		}
	}
	
	void OnTriggerEnter2D(Collider2D other) {
		
		if (other.gameObject.tag == "Bala") { 
			
			// From 50 health, a single hit of any of these three kinds is fatal.
			vida = vida - 50;
			tiempoSprite = Time.time;
			GetComponent<SpriteRenderer>().color = new Color(1f, 0f, 0.6f, 1f);
			disparado = true;
			Destroy(other.gameObject);
			NotificationCenter.DefaultCenter().PostNotification(this, "HayBala");
		}
		
		// Unlike the other two, this collider is not destroyed on contact.
		if (other.gameObject.tag == "Bala2") { 
			
			vida = vida - 100;
			tiempoSprite = Time.time;
			GetComponent<SpriteRenderer>().color = new Color(1f, 0f, 0.6f, 1f);
			disparado = true;   
			
		}
		if (other.gameObject.tag == "misil") { 
			
			vida = vida - 50;
			tiempoSprite = Time.time;
			GetComponent<SpriteRenderer>().color = new Color(1f, 0f, 0.6f, 1f);
			disparado = true;         
			Destroy(other.gameObject);	
		}
		
		// At a side it drops 0.5 and reverses at the same speed, so 2 becomes -2 and then 2 again.
		if (other.gameObject.tag == "Laterales") { 
			posicionY = GetComponent<Rigidbody2D>().transform.position.y - 0.5f;
			GetComponent<Rigidbody2D>().transform.position = new Vector2(GetComponent<Rigidbody2D>().transform.position.x, posicionY);
			velocidad = -(velocidad * 1f);
			GetComponent<Rigidbody2D>().velocity = new Vector2(velocidad, 0);
		}
	}
	int FindBalasEnemigos(){
		GameObject[] balasEnemigos = GameObject.FindGameObjectsWithTag("BalaEnemigo");
		return balasEnemigos.Length;
	}
	/// <summary>
	/// Level 0 allows one enemy bullet on screen, levels 1 to 5 allow five, and any other level
	/// allows three.
	/// </summary>
	void ConfigurarSegunNivel(){
		switch(nivelActual){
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
