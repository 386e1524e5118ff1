/*
 * An enemy that moves sideways and fires a fan-bullet prefab on a random timer, no matter where
 * the player is. Start reads the wave, sets the cap on "BalaAbanico" objects, sets the velocity
 * and cooldown, and subscribes to "velocidadEnemigo" speed changes. Update fires while the scene
 * holds fewer fan bullets than the cap, clears the hit flash, and on death posts 15 points and
 * deactivates. OnTriggerEnter2D applies damage, plays the AudioSource when
 * EstadoJuego.estadoJuego.sonidos is 1, and turns the enemy back and down at side walls.
 */
using UnityEngine;

public class Enemigo01 : MonoBehaviour {
	
	
	/// <summary>
	/// At 200, it takes four "Bala" or "misil" hits, or two "Bala2" hits, to kill.
	/// </summary>
	private int vida=200;
	public float velocidad=1f;
	public float fireRatep=2f;
	public float fireRatem=6f;
   	public GameObject efectoParticulas;
    private float posicionY;
    public GameObject abanico3Balas;
    float angle;
    float tiempoEntreDisparo;
    float tiempoSprite;
    bool disparado;
    float nextFire;
    private int balasEnEscena;
    /// <summary>
    /// Public, but Start overwrites it through ConfigurarSegunNivel, so any value set in the
    /// Inspector is replaced.
    /// </summary>
    public int balasPermitidas;
    public bool chocarLaterales = true;
    int nivelActual;

	// Use this for initialization
	void Start () {
	
		nivelActual = GameObject.FindWithTag ("Emitter").GetComponent<Emitter> ().currentWave;
	
		ConfigurarSegunNivel();
		GetComponent<Rigidbody2D>().velocity = new Vector2(velocidad, 0);
        nextFire = Time.time + Random.Range(fireRatep, fireRatem);


		NotificationCenter.DefaultCenter().AddObserver(this, "velocidadEnemigo");
	}

	void velocidadEnemigo(Notification notificacion){
		velocidad = (float)notificacion.data;
		GetComponent<Rigidbody2D>().velocity = new Vector2(velocidad, 0);
	}
	// Update is called once per frame
	void Update () {
        balasEnEscena = FindBalasEnemigos();
        // Each expired cooldown either fires, if under the cap, or is re-rolled by the next check,
        // so the timer never stays expired while the cap is full.
        if (Time.time > nextFire && balasEnEscena < balasPermitidas) {
            Instantiate(abanico3Balas, new Vector3(transform.position.x, transform.position.y - 0.3f, transform.position.z + 0.1f), Quaternion.identity);

            nextFire = Time.time + Random.Range(fireRatep, fireRatem);
        }
        if (Time.time > nextFire && balasEnEscena >= balasPermitidas) {
            nextFire = Time.time + Random.Range(fireRatep, fireRatem);
        }

        if (disparado && (Time.time - tiempoSprite) >= 0.06) {
            disparado = false;
            GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
        }
		// Deactivation stops Update, so the 15 points are posted once.
		if (vida <= 0) {
            NotificationCenter.DefaultCenter().PostNotification(this, "incrementarPuntos", 15);
            Instantiate(efectoParticulas, transform.position, Quaternion.identity);
            gameObject.SetActive(false);
        }

    }
    void OnTriggerEnter2D(Collider2D other) {
        if (other.gameObject.tag == "Bala") {
            vida -= 50;
            // The hit sound plays only when the shared game state has sounds set to 1; this check
            // repeats in each damage branch.
            if (EstadoJuego.estadoJuego.sonidos == 1) {
                GetComponent<AudioSource>().Play();
            }
            tiempoSprite = Time.time;
            GetComponent<SpriteRenderer>().color = new Color (1f, 0f, 0.6f, 1f);
            disparado = true;
            Destroy(other.gameObject);
            NotificationCenter.DefaultCenter().PostNotification(this, "HayBala");
        }
        if (other.gameObject.tag == "Bala2") {
            vida -= 100;
            if (EstadoJuego.estadoJuego.sonidos == 1) {
                GetComponent<AudioSource>().Play();
            }
            tiempoSprite = Time.time;
            GetComponent<SpriteRenderer>().color = new Color (1f, 0f, 0.6f, 1f);
            disparado = true;
        }
        if (other.gameObject.tag == "misil") {
            vida -= 50;
            if (EstadoJuego.estadoJuego.sonidos == 1) {
                GetComponent<AudioSource>().Play();
            }
            tiempoSprite = Time.time;
            GetComponent<SpriteRenderer>().color = new Color (1f, 0f, 0.6f, 1f);
            disparado = true;
            Destroy(other.gameObject);
        }
		// chocarLaterales set to false lets the enemy pass through side walls without turning.
		if (other.gameObject.tag == "Laterales"&&chocarLaterales) {
            posicionY = GetComponent<Rigidbody2D>().transform.position.y-0.5f;
            GetComponent<Rigidbody2D>().transform.position=new Vector2(GetComponent<Rigidbody2D>().transform.position.x,posicionY);
            velocidad=-(velocidad*1f);
            GetComponent<Rigidbody2D>().velocity = new Vector2 (velocidad, 0);
        }
        if (other.gameObject.tag == "Player") {
            if (EstadoJuego.estadoJuego.sonidos == 1) {
                GetComponent<AudioSource>().Play();
            }
            vida = 0;
        }
		// Unlike the other enemies shown, a meteorite here deals 50 damage and flashes the sprite
		// instead of removing the enemy, and the meteorite is left in place.
		if (other.gameObject.tag == "Meteorito") {
            vida -= 50;
            if (EstadoJuego.estadoJuego.sonidos == 1) {
                GetComponent<AudioSource>().Play();
            }
            tiempoSprite = Time.time;
            GetComponent<SpriteRenderer>().color = new Color (1f, 0f, 0.6f, 1f);
            disparado = true;
        }
	}
    private int FindBalasEnemigos() {
        // Counts fan bullets under their own tag, so this cap is separate from the "BalaEnemigo"
        // cap.
        GameObject[] balasEnemigos = GameObject.FindGameObjectsWithTag("BalaAbanico"); //cuenta los componentes  con ese tag y los mete en un vector
        return balasEnemigos.Length;
    }

    /// <summary>
    /// Waves 1–5 and 37 allow 5, waves 0 and 73 allow 7, and any other wave allows 3.
    /// </summary>
    private void ConfigurarSegunNivel() {
        switch (nivelActual) {
            case 0:
                balasPermitidas = 7;
	
                break;
            case 1:
                balasPermitidas = 5;
	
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
            case 37:
                balasPermitidas = 5;
                break;
            case 73:
                balasPermitidas = 7;
                break;
            default:
                balasPermitidas = 3;

                break;
        }
    }
}
