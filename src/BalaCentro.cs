/*
 * Moves this bullet straight down from the moment it spawns, pauses its audio when the shared
 * sound setting is 0, and destroys it once it leaves the camera view.
 */
using UnityEngine;

public class BalaCentro : MonoBehaviour {
	
	float velocidadBala = 2f;


	// Use this for initialization
	void Start () {
		if(EstadoJuego.estadoJuego.sonidos == 0){
			GetComponent<AudioSource>().Pause();
		}
		GetComponent<Rigidbody2D> ().velocity = new Vector2(0, -velocidadBala);
	}
	
	// Update is called once per frame
	void Update () {
		// The viewport corners (0,0) and (1,1) give the visible world bounds, recomputed each
		// frame so that a moving camera is followed.
		Vector2 posicionMinimah = Camera.main.ViewportToWorldPoint(new Vector2(0f,0f));;
		Vector2 posicionMaximah = Camera.main.ViewportToWorldPoint(new Vector2(1f,1f));

		if(transform.position.x < posicionMinimah.x || transform.position.x > posicionMaximah.x ||transform.position.y < posicionMinimah.y|| transform.position.y > posicionMaximah.y){
			Destroy(gameObject); 
		}
	}
}
