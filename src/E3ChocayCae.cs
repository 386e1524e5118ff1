/*
 * Runs an enemy that grows in, moves sideways and, once killed, falls off-screen. Start is a
 * coroutine: it reads the current wave to choose a bullet cap, waits, scales the enemy up from
 * zero and then launches it horizontally. Update fires while it is not falling and handles death.
 * In the falling phase it forces a downward velocity and spawns particles at intervals.
 * OnTriggerEnter2D applies damage and reverses direction on walls or other living enemies of this
 * type.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class E3ChocayCae : MonoBehaviour {
	public GameObject efectoParticulas;
	public GameObject particulasCreacion;
	public float velocidad;
	private float posicionY;
	public GameObject bala;
	private float angle;
	private float tiempoEntreDisparo;
	private int vida = 50;
	private float tiempoSprite;
	private bool disparado;
	private float nextFire = 0.0f;
	public float fireRatep = 2f;
	public float fireRatem = 6f;
	private float crecer;
	/// <summary>
	/// Target scale for the grow-in. The loop adds 0.1 per step, so 2.4 takes about 24 steps.
	/// </summary>
	public float tamanyoCrecimiento = 2.4f;
	private int balasEnEscena;
	/// <summary>
	/// Set from the wave in ConfigurarSegunNivel; it is 0 until Start has run.
	/// </summary>
	private int balasPermitidas;
	private int nivelActual;
	public bool estaCayendo;
	private bool ahoraSi = true;
	/// <summary>
	/// Frame counter that spaces out falling particles. It starts at 4, then cycles in threes.
	/// </summary>
	private int numeroDeAnimaciones = 4;
	void Awake ()
	{
		// Starts invisible, at zero scale, so nothing shows before the grow-in.
		GetComponent<Transform> ().localScale = new Vector3 (0, 0, 0);
	}
	IEnumerator Start(){
		nextFire = Time.time +  UnityEngine.Random.Range(fireRatep, fireRatem);
		// Requires an object tagged Emitter carrying an Emitter component.
		nivelActual = GameObject.FindWithTag ("Emitter").GetComponent<Emitter>().currentWave;
		ConfigurarSegunNivel (nivelActual);
		yield return new WaitForSeconds (1);
		Instantiate (particulasCreacion, new Vector3 (transform.position.x, transform.position.y, transform.position.z - 0.1f), Quaternion.identity);
		// Each step yields at least one frame, so growth takes about 24 frames rather than 24 ms.
		for (float i=0f; i < tamanyoCrecimiento; i+=0.1f) {
						crecer += 0.1f;
						this.GetComponent<Transform> ().localScale = new Vector3 (crecer, crecer, 1);
						yield return new WaitForSeconds (0.001f);
				}	

		yield return new WaitForSeconds (0.4f);
		GetComponent<Rigidbody2D> ().velocity = new Vector2 (velocidad, 0);
	}

	void Update(){
		balasEnEscena = FindBalasEnemigos ();

				// Fires one bala 0.3 below, only while alive and below the scene-wide bullet cap.
				if (Time.time > nextFire && balasEnEscena < balasPermitidas && estaCayendo == false) {
						Instantiate (bala, new Vector3 (transform.position.x, transform.position.y - 0.3f, transform.position.z + 0.1f), Quaternion.identity);
						nextFire = Time.time + UnityEngine.Random.Range(fireRatep, fireRatem);
				}
				if (Time.time > nextFire && balasEnEscena >= balasPermitidas) {
						nextFire = Time.time + UnityEngine.Random.Range(fireRatep, fireRatem);
				}

		if (disparado == true && Time.time - tiempoSprite >= 0.06) {
			disparado = false;
			GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,1f);
		}

		// Death happens on the first Update with vida ≤ 0. It awards 5 points via
		// incrementarPuntos and turns on estaCayendo, which stops firing.
		if (vida <= 0 && estaCayendo == false) {
			Instantiate (efectoParticulas, transform.position, Quaternion.identity);
			estaCayendo = true;
			GetComponent<Rigidbody2D>().velocity = new Vector2 (0,-4);
			NotificationCenter.DefaultCenter().PostNotification(this,"incrementarPuntos", 5);
		}

		// Velocity is reapplied every frame, so bounces from collisions cannot change the fall.
		// Particles come on the death frame, then on frames 5, 8, 11 and so on: the counter runs
		// 3, 2, 1 and then resets to 3.
		if (estaCayendo == true) {
			GetComponent<Rigidbody2D>().velocity = new Vector2 (0,-4);
			if(ahoraSi == true){
				ahoraSi = false;
				Instantiate (efectoParticulas, transform.position, Quaternion.identity);
			}
			numeroDeAnimaciones -= 1;
			if(numeroDeAnimaciones == 0){
				numeroDeAnimaciones = 3;
				ahoraSi = true;
			}
						Vector2 camMinL = Camera.main.ViewportToWorldPoint (new Vector2 (0, 0));
						Vector2 camMaxL = Camera.main.ViewportToWorldPoint (new Vector2 (1.0f, 1.0f));
						if (transform.position.x < camMinL.x || transform.position.x > camMaxL.x || transform.position.y < camMinL.y || transform.position.y > camMaxL.y) {
							gameObject.SetActive (false);
				}	
		}

		// Also deactivates a non-falling enemy that drifts below the bottom edge.
		Vector2 camMin = Camera.main.ViewportToWorldPoint (new Vector2 (0, 0));
		if (transform.position.y < camMin.y) {
			gameObject.SetActive (false);
		}	
	}
	
	/// <summary>
	/// With 50 hit points, one Bala or misil, or a Player contact, is enough to kill it.
	/// </summary>
	void OnTriggerEnter2D (Collider2D other)
	{
		if (other.gameObject.tag == "Bala") {
			vida -= 50;
			tiempoSprite = Time.time;
			GetComponent<SpriteRenderer>().color = new Color (1f,0f,0.6f,1f);
			disparado = true;
			Destroy (other.gameObject);
			NotificationCenter.DefaultCenter ().PostNotification (this, "HayBala");
		}
		if (other.gameObject.tag == "Bala2") {
			vida -= 100;
			tiempoSprite = Time.time;
			GetComponent<SpriteRenderer>().color = new Color (1f,0f,0.6f,1f);
			disparado = true;
		}	
		if (other.gameObject.tag == "misil") {
			vida -= 50;
			tiempoSprite = Time.time;
			GetComponent<SpriteRenderer>().color = new Color (1f,0f,0.6f,1f);
			disparado = true;
			Destroy (other.gameObject);
		}	

		// Reverses horizontal direction and steps the enemy down 0.6 units on each wall contact.
		if (other.gameObject.tag == "Laterales") {
			velocidad = - (velocidad*1f);
			GetComponent<Rigidbody2D>().velocity = new Vector2 (velocidad,0);
			posicionY = GetComponent<Rigidbody2D>().transform.position.y-0.6f;
			GetComponent<Rigidbody2D>().transform.position = new Vector2(GetComponent<Rigidbody2D>().transform.position.x, posicionY);
		}

		// Any Enemigo-tagged object touching this one must carry E3ChocayCae, because its vida is
		// read directly. Dead ones are ignored.
		if (other.gameObject.tag == "Enemigo" && estaCayendo == false && other.gameObject.GetComponent<E3ChocayCae>().vida > 0) {
			velocidad = - (velocidad*1f);
			GetComponent<Rigidbody2D>().velocity = new Vector2 (velocidad,0);
			posicionY = GetComponent<Rigidbody2D>().transform.position.y-0.6f;
			GetComponent<Rigidbody2D>().transform.position = new Vector2(GetComponent<Rigidbody2D>().transform.position.x, posicionY);
		}

		if (other.gameObject.tag == "Player") {
			vida = 0;
		}

		// A meteor removes the enemy at once: it spawns particles but awards no points and does
		// not fall.
		if (other.gameObject.tag == "Meteorito") {
			Instantiate (efectoParticulas, transform.position, Quaternion.identity);
			gameObject.SetActive (false);
		}

	}

	int FindBalasEnemigos()
	{
		GameObject[] balas = GameObject.FindGameObjectsWithTag("BalaEnemigo");
		return balas.Length; 
	}

	/// <summary>
	/// Maps the wave number to a bullet cap: waves 0–1 allow 8, waves 2–5 allow 5, and any other
	/// value allows 3.
	/// </summary>
	private void ConfigurarSegunNivel(int nivel){
		switch (nivel) {
				case 0:
						balasPermitidas = 8;
						break;
				case 1:
						balasPermitidas = 8;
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
