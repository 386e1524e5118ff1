/*
 * Fires an enemy bullet aimed at the player's position at the moment of its first frame. After
 * that it flies in a straight line and does not follow the player. Its speed depends on the
 * current wave, read from the object tagged "Emitter".
 */
using UnityEngine;

public class BalaEnemigoDirigida : MonoBehaviour
{
    
    private GameObject nave;
    private float velocidadBala = 3f;
	private Vector2 direccion;
	private Vector2 direction;
    private bool haDisparado = true;
    private int nivelActual;

	void Start ()
	{
		nave = GameObject.FindWithTag ("Player");
		if (EstadoJuego.estadoJuego.sonidos == 0){
        GetComponent<AudioSource>().Pause();
    }
		nivelActual = GameObject.FindWithTag("Emitter").GetComponent<Emitter>().currentWave;
		ConfigurarSegunNivel();
	}
	
	void Update ()
	{
		// The aim is taken only once, so later player movement does not change the bullet's path.
		if (haDisparado == true)
        {
            haDisparado = false;
            direccion = nave.transform.position - transform.position;
            float distancia = direccion.magnitude;
            // Divides by the distance to get a unit vector. For example, an offset of (3,4) has a
            // distance of 5, which gives the direction (0.6,0.8).
            direction = direccion / distancia;
        }
        // Multiplying by deltaTime makes velocidadBala a speed in units per second, whatever the
        // frame rate.
        transform.Translate(direction * Time.deltaTime * velocidadBala);
		Vector2 bordeInf = Camera.main.ViewportToWorldPoint(new Vector2(0, 0));
		Vector2 bordeSup = Camera.main.ViewportToWorldPoint(new Vector2(1, 1));
		if (transform.position.x < bordeInf.x || transform.position.x > bordeSup.x || transform.position.y < bordeInf.y || transform.position.y > bordeSup.y)
			Destroy(gameObject);
	}

	private void ConfigurarSegunNivel(){
		// Waves 0 to 5 give 3, waves 24, 25 and 45 give 4.5, and every other wave gives 4.
		switch(nivelActual){
			case 0: velocidadBala = 3f;
				break;
			case 1: velocidadBala = 3f;
				break;
			case 2: velocidadBala = 3f;
				break;
			case 3: velocidadBala = 3f;
				break;
			case 4: velocidadBala = 3f;
				break;
			case 5: velocidadBala = 3f;
				break;
			case 24: velocidadBala = 4.5f;
				break;
			case 25: velocidadBala = 4.5f;
				break;
			case 45: velocidadBala = 4.5f;
				break;
			default: velocidadBala = 4f;
				break;
		}
	}
}
