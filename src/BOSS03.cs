/*
 * Drives a boss that fires, takes hits and dies in two phases. Every frame, Update first clears
 * the damage tint set by OnTriggerEnter2D. It then fires a volley when the timer allows and the
 * scene-wide enemy-bullet count is below the cap. Once vida reaches zero it runs a one-time
 * shutdown, then sinks while spawning explosions until it leaves the camera view. Separately, the
 * sprite is mirrored back and forth on a fixed timer for the whole life of the object.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;


public class BOSS03 : MonoBehaviour {
	/// <summary>
	/// Hit points, lowered only in OnTriggerEnter2D: 50 per Bala or misil and 100 per Bala2.
	/// Starting from 5500, that is 110 Bala hits or 55 Bala2 hits.
	/// </summary>
	private int vida = 5500;
	private float posicionY;
	private float tiempoSprite;
	private float tiempoFlip;
	private bool disparado;
	private bool cambiarFlip = true;
	public GameObject efectoExplosion;
	private bool haMuerto = false;
	public GameObject disparo01;
	public GameObject disparo02;
	public GameObject disparo03;
	public GameObject disparo04;
	public GameObject disparo05;
	public GameObject explosionFinal;
	public GameObject bala;
	public GameObject abanicoBala;
	/// <summary>
	/// Absolute Time.time after which the next volley may fire. Each new delay is a random value in
	/// [fireRatep, fireRatem], 2 to 6 seconds by default.
	/// </summary>
	private float nextFire = 0.0f;
	public float fireRatep = 2f;
	public float fireRatem = 6f;
	private int balasEnEscena;
	private int nivelActual;
	/// <summary>
	/// Cap on BalaEnemigo-tagged objects in the scene. It counts every enemy's bullets, not just
	/// this boss's, and is set to 0 on death to stop firing.
	/// </summary>
	private int balasPermitidas = 9;
	
	// Use this for initialization
	void Start () {
		nextFire = Time.time + UnityEngine.Random.Range(fireRatep, fireRatem);
	}
	
	// Update is called once per frame
	void Update () {
		// Restores the normal colour 0.06 s after the last hit, so each hit shows as a brief
		// flash.
		if (disparado == true && Time.time - tiempoSprite >= 0.06) {
			disparado = false;
			GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,1f);
		}
		
		balasEnEscena = FindBalasEnemigos ();
		// One volley is two bala shots 0.37 units either side of centre, 1.5 below, plus one
		// abanicoBala 0.3 below. All sit 0.1 further along z.
		if (Time.time > nextFire && balasEnEscena < balasPermitidas) {
			Instantiate(bala, new Vector3(transform.position.x-0.37f, transform.position.y - 1.5f, transform.position.z + 0.1f), Quaternion.identity); 
			Instantiate(bala, new Vector3(transform.position.x+0.37f, transform.position.y - 1.5f, transform.position.z + 0.1f), Quaternion.identity);
			Instantiate(abanicoBala, new Vector3(transform.position.x, transform.position.y - 0.3f, transform.position.z + 0.1f), Quaternion.identity);
			nextFire = Time.time + UnityEngine.Random.Range(fireRatep, fireRatem);
		}
		// When the cap blocks a shot, the timer still restarts. The boss then waits a fresh 2–6 s
		// instead of firing as soon as the bullet count drops.
		if (Time.time > nextFire && balasEnEscena >= balasPermitidas) {
			nextFire = Time.time + UnityEngine.Random.Range(fireRatep, fireRatem);
		}
		
		// Runs once, guarded by haMuerto. Disabling the collider stops further hits, and the
		// downward velocity starts the sink. The continue save point is set to 75 and saved before
		// the path mover is stopped.
		if (vida <= 0 && haMuerto == false) {
			balasPermitidas = 0;
			GetComponent<PolygonCollider2D>().enabled = false;
			GetComponent<Rigidbody2D>().velocity = new Vector2(0f,-1f);
			disparo01.SetActive(false);
			disparo02.SetActive(false);
			disparo03.SetActive(false);
			disparo04.SetActive(false);
			disparo05.SetActive(false);
			NotificationCenter.DefaultCenter().PostNotification(this, "addContinues");
			EstadoJuego.estadoJuego.nivelInicio = 75;
			EstadoJuego.estadoJuego.Guardar();
			GetComponent<SWS.bezierMove>().Stop ();
			Instantiate (efectoExplosion, new Vector3 (transform.position.x + 1f, transform.position.y - 1f, 0.0f), Quaternion.identity);
			Instantiate (efectoExplosion, new Vector3 (transform.position.x - 1f, transform.position.y - 1f, 0.0f), Quaternion.identity);
			Instantiate (efectoExplosion, new Vector3 (transform.position.x - 1f, transform.position.y + 1f, 0.0f), Quaternion.identity);
			Instantiate (efectoExplosion, new Vector3 (transform.position.x + 1f, transform.position.y + 1f, 0.0f), Quaternion.identity);
			Instantiate (efectoExplosion, transform.position, Quaternion.identity);
			haMuerto = true;
		}
		
		// Also runs in the same frame as the block above, because haMuerto was just set. The death
		// frame therefore spawns ten explosions, and every later frame spawns five.
		if (vida <= 0 && haMuerto == true) {
			Instantiate (efectoExplosion, new Vector3 (transform.position.x + 1f, transform.position.y - 1f, 0.0f), Quaternion.identity);
			Instantiate (efectoExplosion, new Vector3 (transform.position.x - 1f, transform.position.y - 1f, 0.0f), Quaternion.identity);
			Instantiate (efectoExplosion, new Vector3 (transform.position.x - 1f, transform.position.y + 1f, 0.0f), Quaternion.identity);
			Instantiate (efectoExplosion, new Vector3 (transform.position.x + 1f, transform.position.y + 1f, 0.0f), Quaternion.identity);
			Instantiate (efectoExplosion, transform.position, Quaternion.identity);
			Vector2 camMin = Camera.main.ViewportToWorldPoint (new Vector2 (0.0f, 0.0f));
			Vector2 camMax = Camera.main.ViewportToWorldPoint (new Vector2 (1.0f, 1.0f));
			// The y + 2 test lets the boss sink two units below the bottom edge before the final
			// explosion replaces it.
			if (transform.position.x < camMin.x || transform.position.x > camMax.x || transform.position.y + 2f < camMin.y || transform.position.y > camMax.y) {
				Instantiate (explosionFinal, transform.position, Quaternion.identity);
				gameObject.SetActive (false);
			}	
		}
		// Alternates flipX every 0.2 s. cambiarFlip starts true, so the first toggle, at about 0.2
		// s, mirrors the sprite.
		if (Time.time - tiempoFlip >= 0.2) {
						if (cambiarFlip == true) {
								tiempoFlip = Time.time;
								GetComponent<SpriteRenderer> ().flipX = true;
								cambiarFlip = false;
						} else {
								tiempoFlip = Time.time;
								GetComponent<SpriteRenderer> ().flipX = false;
								cambiarFlip = true;
						}

				}
	}
	
	/// <summary>
	/// Each matching tag lowers vida, plays the hit sound when sound is on and starts the 0.06 s
	/// tint. It also destroys the projectile. Only Bala additionally posts HayBala.
	/// </summary>
	void OnTriggerEnter2D (Collider2D other)
	{
		if (other.gameObject.tag == "Bala") {
			vida -= 50;
			if (EstadoJuego.estadoJuego.sonidos == 1) {
				GetComponent<AudioSource> ().Play ();
			}
			tiempoSprite = Time.time;
			GetComponent<SpriteRenderer> ().color = new Color (1f, 0f, 0.6f, 1f);
			disparado = true;
			Destroy (other.gameObject);
			NotificationCenter.DefaultCenter ().PostNotification (this, "HayBala");
		}
			
		if (other.gameObject.tag == "Bala2") {
			vida -= 100;
			if (EstadoJuego.estadoJuego.sonidos == 1) {
				GetComponent<AudioSource> ().Play ();
			}
			tiempoSprite = Time.time;
			GetComponent<SpriteRenderer> ().color = new Color (1f, 0f, 0.6f, 1f);
			disparado = true;
			Destroy (other.gameObject);
		}
		
		if (other.gameObject.tag == "misil") {
			vida -= 50;
			if (EstadoJuego.estadoJuego.sonidos == 1) {
				GetComponent<AudioSource> ().Play ();
			}
			tiempoSprite = Time.time;
			GetComponent<SpriteRenderer> ().color = new Color (1f, 0f, 0.6f, 1f);
			disparado = true;
			Destroy (other.gameObject);
		}
		
	}
	
	/// <summary>
	/// Counts the active objects with the BalaEnemigo tag. The tag search runs every frame.
	/// </summary>
	int FindBalasEnemigos()
	{
		GameObject[] balas = GameObject.FindGameObjectsWithTag("BalaEnemigo");
		return balas.Length; 
	}
}
