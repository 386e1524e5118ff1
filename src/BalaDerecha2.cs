/*
 * Moves this bullet diagonally down-right, pauses its audio when sounds are set to 0, and destroys
 * it once it leaves the visible area.
 */
using UnityEngine;

public class BalaDerecha2 : MonoBehaviour {
	
	float velocidadBala = 1.7f;

	
	// Use this for initialization
	void Start () {
		if(EstadoJuego.estadoJuego.sonidos == 0){
			GetComponent<AudioSource>().Pause();
		}
		// Equal components, (1.7, -1.7), send it down at 45 degrees to the right.
		GetComponent<Rigidbody2D> ().velocity = new Vector2(velocidadBala, -velocidadBala);
	}
	
	// Update is called once per frame
	void Update () {
		// The bounds are the world positions of viewport corners (0,0) and (1,1).
		Vector2 posicionMinimah = Camera.main.ViewportToWorldPoint(new Vector2(0f,0f));;
		Vector2 posicionMaximah = Camera.main.ViewportToWorldPoint(new Vector2(1f,1f));
		
		if(transform.position.x < posicionMinimah.x || transform.position.x > posicionMaximah.x ||transform.position.y < posicionMinimah.y|| transform.position.y > posicionMaximah.y){
			Destroy(gameObject); 
		}
	}
}
