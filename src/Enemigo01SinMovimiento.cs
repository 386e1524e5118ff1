/*
 * Enemy that fires one bullet downward when the assigned ship is almost directly below it, at most
 * once every 5 seconds. It flashes pink briefly when hit, loses health per bullet type, and is
 * destroyed once health reaches 0.
 */
using UnityEngine;

public class Enemigo01SinMovimiento : MonoBehaviour {

	public GameObject bala;
	public GameObject nave;

	private float posicionY;
	private int vida = 100;
	private float velocidad = 1;
	private float angle;
	private float tiempoEntreDisparo;
	private float tiempoSprite;
	private bool disparar = true;
	private bool disparado;
	void Start () {
	
	}

	void Update () {
		// Atan2 of this position minus the ship's gives 90 degrees when the ship is straight below
		// (x difference 0, y difference positive).
		angle = Mathf.Atan2 (transform.position.y - nave.transform.position.y, transform.position.x - nave.transform.position.x) * Mathf.Rad2Deg;

		// A 2-degree window around 90 means the ship must be nearly aligned horizontally before a
		// shot.
		if (angle > 89f && angle < 91f && disparar) {
			Instantiate (bala, new Vector3 (this.transform.position.x, this.transform.position.y - 0.5f, this.transform.position.z+0.1f), Quaternion.identity);
			disparar = false;
			tiempoEntreDisparo = Time.time;
		}

		// Re-arms the shot 5 seconds after the last one was fired.
		if ((Time.time - tiempoEntreDisparo) >= 5f) {
			disparar = true;
		}

		// The hit tint is reset to white 0.05 seconds after the last hit.
		if (disparado && (Time.time - tiempoSprite) >= 0.05) {
			disparado = false;
			GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
		}

		// Health is checked here rather than in the trigger, so destruction happens on the next
		// Update after the fatal hit.
		if (vida <= 0) {
			Destroy(this.gameObject);
		}
	}

	void OnTriggerEnter2D(Collider2D other) {
		
		if (other.gameObject.tag == "Bala") { 

			// From 100, two hits of this kind kill; the bullet is consumed and a HayBala
			// notification is posted.
			vida = vida - 50;
			tiempoSprite = Time.time;
			GetComponent<SpriteRenderer>().color = new Color(1f, 0f, 0.6f, 1f);
			disparado = true;
			Destroy(other.gameObject);	
			NotificationCenter.DefaultCenter().PostNotification(this, "HayBala");
		}

		if (other.gameObject.tag == "Bala2") { 
			
			// One hit of this kind kills outright, and the colliding object is left in place.
			vida = vida - 100;
			tiempoSprite = Time.time;
			GetComponent<SpriteRenderer>().color = new Color(1f, 0f, 0.6f, 1f);
			disparado = true;   
			
		}

		if (other.gameObject.tag == "Laterales") { 
            // On touching a side, it steps 0.3 down and reverses with 1.2 times the speed: 1, then
            // -1.2, then 1.44.
            posicionY = GetComponent<Rigidbody2D>().transform.position.y - 0.3f;
            GetComponent<Rigidbody2D>().transform.position = new Vector2(GetComponent<Rigidbody2D>().transform.position.x, posicionY);
            velocidad = -(velocidad * 1.2f);
			GetComponent<Rigidbody2D>().velocity = new Vector2(velocidad, 0);
		}
	}
}
