/*
 * Moves this bullet down and to the right from spawn, pauses its audio when the shared sound
 * setting is 0, and destroys it outside the camera view.
 */
using UnityEngine;

public class BalaDerecha : MonoBehaviour {
	
	float velocidadBala = 1.9f;

	
	// Use this for initialization
	void Start () {
		if(EstadoJuego.estadoJuego.sonidos == 0){
			GetComponent<AudioSource>().Pause();
		}
		// Half the speed sideways: 1.9 gives a velocity of (0.95, -1.9), a shallow drift to the
		// right.
		GetComponent<Rigidbody2D> ().velocity = new Vector2(velocidadBala/2, -velocidadBala);
	}
	
	// Update is called once per frame
	void Update () {
		// The bounds come from the viewport corners and are read again every frame.
		Vector2 posicionMinimah = Camera.main.ViewportToWorldPoint(new Vector2(0f,0f));;
		Vector2 posicionMaximah = Camera.main.ViewportToWorldPoint(new Vector2(1f,1f));
		
		if(transform.position.x < posicionMinimah.x || transform.position.x > posicionMaximah.x ||transform.position.y < posicionMinimah.y|| transform.position.y > posicionMaximah.y){
			Destroy(gameObject); 
		}
	}
}
