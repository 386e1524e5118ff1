/*
 * Fires a player bullet straight up and destroys it once it leaves the camera view.
 */
using UnityEngine;


public class Bala1 : MonoBehaviour
{
	public float velocidadBala = 6f;

	void Start ()
	{
		// Velocity is set once, so the bullet keeps its speed without any force applied each
		// frame.
		GetComponent<Rigidbody2D>().velocity = new Vector2(0, velocidadBala);
        if (EstadoJuego.estadoJuego.sonidos == 0){
        GetComponent<AudioSource>().Pause();
    }
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Recomputed every frame so the screen bounds stay correct if the camera moves.
		Vector2 bordeInf = Camera.main.ViewportToWorldPoint(new Vector2(0, 0));
		Vector2 bordeSup = Camera.main.ViewportToWorldPoint(new Vector2(1, 1));
		if (transform.position.x < bordeInf.x || transform.position.x > bordeSup.x || transform.position.y < bordeInf.y || transform.position.y > bordeSup.y)
			Destroy(gameObject);
	}
}
