/*
 * Controls a boss that fires volleys on a random timer, flashes when hit and dies in two phases.
 * OnTriggerEnter2D lowers vida and sets a tint that Update clears after 0.06 s. Once vida reaches
 * zero, a one-time block disables collisions and firing and saves the continue point. The boss
 * then sinks, spawning explosions every frame until it leaves the camera view.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Boss02 : MonoBehaviour {
	/// <summary>
	/// Starts at 5000 hit points, so it takes 100 Bala or misil hits at 50 each, or 50 Bala2 hits
	/// at 100 each.
	/// </summary>
	private int vida = 5000;
	private float posicionY;
	private float tiempoSprite;
	private bool disparado;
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
	/// Next allowed firing time. It is rescheduled with a random delay in [fireRatep, fireRatem],
	/// 2–6 s by default.
	/// </summary>
	private float nextFire = 0.0f;
	public float fireRatep = 2f;
	public float fireRatem = 6f;
	private int balasEnEscena;
	private int nivelActual;
	/// <summary>
	/// Limit on BalaEnemigo objects in the whole scene before this boss holds fire. Death sets it
	/// to 0.
	/// </summary>
	private int balasPermitidas = 9;
	

	// Use this for initialization
	void Start () {
		nextFire = Time.time + UnityEngine.Random.Range(fireRatep, fireRatem);
	}
	
	// Update is called once per frame
	void Update () {
		if (disparado == true && Time.time - tiempoSprite >= 0.06) {
			disparado = false;
			GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,1f);
		}
		
		balasEnEscena = FindBalasEnemigos ();
		// Fires twin bala shots at x ± 0.37, 1.5 below, plus an abanicoBala 0.3 below, then draws
		// a new delay.
		if (Time.time > nextFire && balasEnEscena < balasPermitidas) {
			Instantiate(bala, new Vector3(transform.position.x-0.37f, transform.position.y - 1.5f, transform.position.z + 0.1f), Quaternion.identity); 
			Instantiate(bala, new Vector3(transform.position.x+0.37f, transform.position.y - 1.5f, transform.position.z + 0.1f), Quaternion.identity);
			Instantiate(abanicoBala, new Vector3(transform.position.x, transform.position.y - 0.3f, transform.position.z + 0.1f), Quaternion.identity);
			nextFire = Time.time + UnityEngine.Random.Range(fireRatep, fireRatem);
		}
		// If the cap blocked the shot, a new delay is drawn anyway, so no shot fires the moment
		// the count drops.
		if (Time.time > nextFire && balasEnEscena >= balasPermitidas) {
						nextFire = Time.time + UnityEngine.Random.Range(fireRatep, fireRatem);
				}

		// haMuerto makes this block run once. The boss stops firing, loses its collider and sinks
		// at one unit per second. It posts addContinues, saves 50 as the start level and halts the
		// spline movement.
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
			EstadoJuego.estadoJuego.nivelInicio = 50;
			EstadoJuego.estadoJuego.Guardar();
			GetComponent<SWS.splineMove>().Stop ();
			Instantiate (efectoExplosion, new Vector3 (transform.position.x + 1f, transform.position.y - 1f, 0.0f), Quaternion.identity);
			Instantiate (efectoExplosion, new Vector3 (transform.position.x - 1f, transform.position.y - 1f, 0.0f), Quaternion.identity);
			Instantiate (efectoExplosion, new Vector3 (transform.position.x - 1f, transform.position.y + 1f, 0.0f), Quaternion.identity);
			Instantiate (efectoExplosion, new Vector3 (transform.position.x + 1f, transform.position.y + 1f, 0.0f), Quaternion.identity);
			Instantiate (efectoExplosion, transform.position, Quaternion.identity);
			haMuerto = true;
		}

		// Already true in the death frame, so that frame spawns ten explosions and later frames
		// spawn five each. The final explosion fires once the boss is off-screen, allowing two
		// extra units below the bottom edge.
		if (vida <= 0 && haMuerto == true) {
						Instantiate (efectoExplosion, new Vector3 (transform.position.x + 1f, transform.position.y - 1f, 0.0f), Quaternion.identity);
						Instantiate (efectoExplosion, new Vector3 (transform.position.x - 1f, transform.position.y - 1f, 0.0f), Quaternion.identity);
						Instantiate (efectoExplosion, new Vector3 (transform.position.x - 1f, transform.position.y + 1f, 0.0f), Quaternion.identity);
						Instantiate (efectoExplosion, new Vector3 (transform.position.x + 1f, transform.position.y + 1f, 0.0f), Quaternion.identity);
						Instantiate (efectoExplosion, transform.position, Quaternion.identity);
						Vector2 camMin = Camera.main.ViewportToWorldPoint (new Vector2 (0.0f, 0.0f));
						Vector2 camMax = Camera.main.ViewportToWorldPoint (new Vector2 (1.0f, 1.0f));
						if (transform.position.x < camMin.x || transform.position.x > camMax.x || transform.position.y + 2f < camMin.y || transform.position.y > camMax.y) {
								Instantiate (explosionFinal, transform.position, Quaternion.identity);
								gameObject.SetActive (false);
						}	
				}
		
	}
	
	/// <summary>
	/// Each tag deducts its damage, plays the hit sound if sounds is 1 and starts the pink tint.
	/// Only Bala also posts HayBala.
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
	/// Counts only active objects tagged BalaEnemigo, across the whole scene.
	/// </summary>
	int FindBalasEnemigos()
	{
		GameObject[] balas = GameObject.FindGameObjectsWithTag("BalaEnemigo");
		return balas.Length; 
	}
}
