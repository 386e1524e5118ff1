/*
 * A fan-shooting enemy that appears by growing from zero scale, then moves sideways and fires fan
 * bullets on a random timer. Awake hides it, and the Start coroutine reads the wave, sets the
 * "BalaAbanico" cap, waits a second, spawns the creation effect, grows the scale, and only then
 * registers for "velocidadEnemigo" and starts moving. Update has no readiness flag, so firing
 * depends only on the cooldown, which Start sets before the growth begins. Damage, sounds, the
 * 15-point award and wall turns follow the same rules as the non-growing fan enemy, with a
 * configurable drop.
 */
using UnityEngine;
using System.Collections;

public class Enemigo01Nuevo : MonoBehaviour {
	
	
	private int vida=200;
	public float velocidad=1f;
	public float fireRatep=2f;
	public float fireRatem=6f;
    public GameObject efectoParticulas;
    public GameObject particulasCreacion;
    private float posicionY;
    public GameObject abanicoBalas;
    float angle;
    float tiempoEntreDisparo;
    float tiempoSprite;
    bool disparado;
    float nextFire;
    private int balasEnEscena;
    public int balasPermitidas;
    int nivelActual;
    public float tamanyoCrecimiento=2.4f;
    private float crecer;
    /// <summary>
    /// Distance moved down at each wall turn; with 0.5 the drop matches the fixed drop of the
    /// non-growing version.
    /// </summary>
    public float bajar=0.5f;
    /// <summary>
    /// The reverse of a "bounce on walls" flag: left false, the enemy turns at side walls; set
    /// true, it passes through.
    /// </summary>
    public bool noLaterales;

	// Use this for initialization
    void Awake() {
        GetComponent<Transform>().localScale = new Vector3(0, 0, 0);
    }
	IEnumerator Start () {
        // The cooldown starts before the 1 s delay and the growth, so a shot comes at least
        // fireRatep seconds after spawn and may come while the enemy is still small.
        nextFire = Time.time + Random.Range(fireRatep, fireRatem);
		nivelActual = GameObject.FindWithTag ("Emitter").GetComponent<Emitter> ().currentWave;
	
		ConfigurarSegunNivel();
        yield return new WaitForSeconds(1f);
        Instantiate(particulasCreacion, new Vector3(transform.position.x, transform.position.y, transform.position.z - 0.1f), Quaternion.identity);
        // Steps scale by 0.1 until tamanyoCrecimiento, about 24 steps for 2.4, each resuming no
        // sooner than the next frame.
        for (float i = 0; i < tamanyoCrecimiento; i+=0.1f) {
            crecer+=0.1f;
            GetComponent<Transform>().localScale = new Vector3(crecer, crecer, 1.0f);
            yield return new WaitForSeconds(0.001f);
            
        }
        yield return new WaitForSeconds(0.4f);
		// Speed notifications sent during the growth are not received, and the enemy gains no
		// velocity until the line below.
		NotificationCenter.DefaultCenter().AddObserver(this, "velocidadEnemigo");
        GetComponent<Rigidbody2D>().velocity = new Vector2(velocidad, 0);
	}

	void velocidadEnemigo(Notification notificacion){
		velocidad = (float)notificacion.data;
		GetComponent<Rigidbody2D>().velocity = new Vector2(velocidad, 0);
	}
	// Update is called once per frame
	void Update () {
        balasEnEscena = FindBalasEnemigos();
        // Fires whenever the cooldown has expired and fewer fan bullets than the cap are active,
        // whatever the player's position.
        if (Time.time > nextFire && balasEnEscena < balasPermitidas) {
            Instantiate(abanicoBalas, new Vector3(transform.position.x, transform.position.y - 0.3f, transform.position.z + 0.1f), Quaternion.identity);

            nextFire = Time.time + Random.Range(fireRatep, fireRatem);
        }
        if (Time.time > nextFire && balasEnEscena >= balasPermitidas) {
            nextFire = Time.time + Random.Range(fireRatep, fireRatem);
        }

        if (disparado && (Time.time - tiempoSprite) >= 0.06) {
            disparado = false;
            GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
        }
		// Deactivation stops Update, so the points and particles are produced only once.
		if (vida <= 0) {
            NotificationCenter.DefaultCenter().PostNotification(this, "incrementarPuntos", 15);
            Instantiate(efectoParticulas, transform.position, Quaternion.identity);
            gameObject.SetActive(false);
        }

    }
    void OnTriggerEnter2D(Collider2D other) {
        if (other.gameObject.tag == "Bala") {
            vida -= 50;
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
		// Lowers the enemy by bajar and reverses its speed with unchanged magnitude.
		if (other.gameObject.tag == "Laterales"&&!noLaterales) {
            posicionY = GetComponent<Rigidbody2D>().transform.position.y-bajar;
            GetComponent<Rigidbody2D>().transform.position=new Vector2(GetComponent<Rigidbody2D>().transform.position.x,posicionY);
            velocidad=-(velocidad*1f);
            GetComponent<Rigidbody2D>().velocity = new Vector2 (velocidad, 0);
        }
        if (other.gameObject.tag == "Player") {
            if (EstadoJuego.estadoJuego.sonidos == 1) {
                GetComponent<AudioSource>().Play();
            }
            // Health goes straight to zero, so the next Update posts 15 points and removes the
            // enemy.
            vida = 0;
        }
		// A meteorite costs 50 health and flashes the sprite but does not remove the enemy or the
		// meteorite.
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
        GameObject[] balasEnemigos = GameObject.FindGameObjectsWithTag("BalaAbanico"); //cuenta los componentes  con ese tag y los mete en un vector
        return balasEnemigos.Length;
    }

    /// <summary>
    /// Wave 0 allows 7 fan bullets, waves 1–5 allow 5, and every other wave falls to 3.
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

            default:
                balasPermitidas = 3;

                break;
        }
    }
}
