/*
 * Fires an enemy bullet straight down. Its speed is chosen from the current wave number, which it
 * reads from the object tagged "Emitter".
 */
using UnityEngine;

public class BalaEnemigo01 : MonoBehaviour
{
	private float velocidadBala = 2f;
	public ControladorJuego controlarDisparos;
	private int nivelActual;

	void Start ()
	{
		nivelActual = GameObject.FindWithTag("Emitter").GetComponent<Emitter>().currentWave;
		// Must run before the velocity is set, because the velocity is assigned only once from
		// velocidadBala.
		ConfigurarSegunNivel();
		GetComponent<Rigidbody2D>().velocity = new Vector2(0, -velocidadBala);
		if (EstadoJuego.estadoJuego.sonidos == 0){
        GetComponent<AudioSource>().Pause();
    }
	}
	
	void Update ()
	{
		Vector2 bordeInf = Camera.main.ViewportToWorldPoint(new Vector2(0, 0));
		Vector2 bordeSup = Camera.main.ViewportToWorldPoint(new Vector2(1, 1));
		if (transform.position.x < bordeInf.x || transform.position.x > bordeSup.x || transform.position.y < bordeInf.y || transform.position.y > bordeSup.y)
			Destroy(gameObject);
	}

	private void ConfigurarSegunNivel(){
		// Waves 0 to 5 give 2 units per second and the listed waves give 3 to 4. Any other wave,
		// for example wave 10, falls to the default of 2.5.
		switch(nivelActual){
			case 0: velocidadBala = 2f;
				break;
			case 1: velocidadBala = 2f;
				break;
			case 2: velocidadBala = 2f;
				break;
			case 3: velocidadBala = 2f;
				break;
			case 4: velocidadBala = 2f;
				break;
			case 5: velocidadBala = 2f;
				break;
			case 30: velocidadBala = 3f;
				break;
			case 33: velocidadBala = 4f;
				break;
			case 49: velocidadBala = 4f;
				break;
			case 25: velocidadBala = 3f;
				break;
			case 64: velocidadBala = 3.5f;
				break;
			case 66: velocidadBala = 3f;
				break;
			case 67: velocidadBala = 3f;
				break;
			case 70: velocidadBala = 3f;
				break;
			case 71: velocidadBala = 3f;
				break;
			default: velocidadBala = 2.5f;
				break;
		}
	}
}
