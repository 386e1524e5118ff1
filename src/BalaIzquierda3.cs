/*
 * Moves this bullet sharply leftward and down, pauses its audio when the sound setting is 0, and
 * destroys it outside the camera view.
 */
using UnityEngine;

public class BalaIzquierda3 : MonoBehaviour {
	
	float velocidadBala = 1.4f;

	
	// Use this for initialization
	void Start () {
		if(EstadoJuego.estadoJuego.sonidos == 0){
			GetComponent<AudioSource>().Pause();
		}
		// Subtracting 1 from x gives (-2.4, -1.4), the flattest leftward angle of these bullets.
		GetComponent<Rigidbody2D> ().velocity = new Vector2(-velocidadBala-1f, -velocidadBala);
	}
	
	// Update is called once per frame
	void Update () {
		// Leaving the rectangle on any side destroys the bullet.
		Vector2 posicionMinimah = Camera.main.ViewportToWorldPoint(new Vector2(0f,0f));;
		Vector2 posicionMaximah = Camera.main.ViewportToWorldPoint(new Vector2(1f,1f));
		
		if(transform.position.x < posicionMinimah.x || transform.position.x > posicionMaximah.x ||transform.position.y < posicionMinimah.y|| transform.position.y > posicionMaximah.y){
			Destroy(gameObject); 
		}
	}
}
