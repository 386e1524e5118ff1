/*
 * Drives one enemy ship that moves horizontally, fires at random intervals and takes damage from
 * tagged colliders. Start reads the current wave from the object tagged "Emitter" to choose a
 * bullet cap, sets the initial velocity and subscribes to speed notifications. Each Update counts
 * every active "BalaEnemigo" in the scene, fires only under the cap, and clears the hit flash
 * after 0.06 seconds. Once vida is 0 or less, Update posts points, spawns particles and
 * deactivates the object. OnTriggerEnter2D only changes vida, color and direction; the death
 * itself is handled in the next Update.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class Enemigo02 : MonoBehaviour
{
    public GameObject efectoParticulas;
    float posicionY;
    public GameObject bala;

    float angle;
    public float velocidad = 1.0f;
    float tiempoEntreDisparo;
    float tiempoSprite;
    bool disparado = false;
    /// <summary>
    /// Hit points: five normal bullets or missiles at 50 each bring 250 to 0, as does one Bala2 at
    /// 200 plus one 50-point hit.
    /// </summary>
    int vida = 250;
    float nextFire;
    public float fireRatep = 2.0f;
    public float fireRatem = 6.0f;
  
    int balasEnEscena;
    int balasPermitidas;
    int nivelActual;


    void Start()
    { 
        nivelActual= GameObject.FindWithTag("Emitter").GetComponent<Emitter>().currentWave;
        ConfigurarSegunNivel();

        this.GetComponent<Rigidbody2D>().velocity = new Vector2(velocidad, 0);
        // With the default rates the first shot comes a random 2 to 6 seconds after spawn;
        // Random.Range on floats picks inside [fireRatep, fireRatem].
        nextFire = Time.time + Random.Range(fireRatep, fireRatem);
        // The observer is called by message name, so the method below must keep the name
        // velocidadEnemigo; the posted data must be a boxed float, or the unboxing cast throws.
        NotificationCenter.DefaultCenter().AddObserver(this, "velocidadEnemigo");
    }
    void velocidadEnemigo(Notification notificacion)
    {
        velocidad = (float)notificacion.data;
        this.GetComponent<Rigidbody2D>().velocity = new Vector2(velocidad, 0);
    }


    void Update()
    {
        // The count is scene-wide, so all enemies share one cap: with balasPermitidas 5 and five
        // enemy bullets alive, none of them fires.
        balasEnEscena = FindBalasEnemigos();

        //olo si tencemos menos de balasPermitidas en escena creamos balas nuevas
        if (Time.time > nextFire && balasEnEscena < balasPermitidas)
        {
            Instantiate(bala, new Vector3(transform.position.x, transform.position.y-0.3f, transform.position.z + 0.1f), Quaternion.identity);
            nextFire = Time.time + Random.Range(fireRatep, fireRatem);
        }
        // Reached only if the first branch did not fire, since firing moves nextFire into the
        // future; a shot blocked by the cap is dropped and a new wait is drawn rather than retried
        // next frame.
        if (Time.time > nextFire && balasEnEscena >= balasPermitidas)
        {
            nextFire = Time.time + Random.Range(fireRatep, fireRatem);
        }

        // Restores the normal tint about 0.06 seconds after the last hit; each new hit restarts
        // the timer through tiempoSprite.
        if (disparado == true && Time.time - tiempoSprite >= 0.06)
        {
            disparado = false;
            GetComponent<SpriteRenderer>().color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
        }
        // Deactivating stops further Update calls, so the 10 points are posted once per death.
        if (vida <= 0)
        {
            NotificationCenter.DefaultCenter().PostNotification(this, "incrementarPuntos", 10);
            Instantiate(efectoParticulas, this.transform.position, Quaternion.identity );
            this.gameObject.SetActive(false);
        }

    }
    void OnTriggerEnter2D(Collider2D other)
    {
        //2 tiremos de la bala normal
        if (other.gameObject.tag == "Bala")
        {
            vida -= 50;
			if (EstadoJuego.estadoJuego.sonidos == 1) 
			{
				GetComponent<AudioSource>().Play ();
			}
            tiempoSprite = Time.time;
            GetComponent<SpriteRenderer>().color = new Color(1.0f, 0.0f, 0.6f, 1.0f);
            disparado = true;
            Destroy(other.gameObject);
            //-1 bala del count encmena
            NotificationCenter.DefaultCenter().PostNotification(this, "HayBala");

        }

        //2 tiremos de la bala void electromagnetica
        if (other.gameObject.tag == "Bala2")
        {
            vida -= 200;
			if (EstadoJuego.estadoJuego.sonidos == 1) 
			{
				GetComponent<AudioSource>().Play ();
			}
            tiempoSprite = Time.time;
            GetComponent<SpriteRenderer>().color = new Color(1.0f, 0.0f, 0.6f, 1.0f);
            disparado = true;
        }

        //2 tiremos de la bala misil. al tener 100 de vida da dos tiros con la bala normal
        if (other.gameObject.tag == "misil" )
        {
            vida -= 50;
			if (EstadoJuego.estadoJuego.sonidos == 1) 
			{
				GetComponent<AudioSource>().Play ();
			}
            tiempoSprite = Time.time;
            GetComponent<SpriteRenderer>().color = new Color(1.0f, 0.0f, 0.6f, 1.0f);
            disparado = true;
            Destroy(other.gameObject);
        }

        if (other.gameObject.tag == "Laterales")
        {
            posicionY = GetComponent<Rigidbody2D>().transform.position.y - 0.5f;
            GetComponent<Rigidbody2D>().transform.position = new Vector2(GetComponent<Rigidbody2D>().transform.position.x, posicionY);
            // After stepping down 0.5 units the horizontal direction flips: a speed of 1 becomes
            // -1, and -1 becomes 1.
            velocidad = -(velocidad * 1.0f);
            GetComponent<Rigidbody2D>().velocity = new Vector2(velocidad, 0);
        }

        if(other.gameObject.tag == "Player")
        {
			if (EstadoJuego.estadoJuego.sonidos == 1) 
			{
				GetComponent<AudioSource>().Play ();
			}
            // Zeroing vida leaves the scoring and particle effect to the next Update.
            vida = 0; //destruimos directametne al enemigo
        }
        if (other.gameObject.tag == "Meteorito")
        {
            vida -= 50;
			if (EstadoJuego.estadoJuego.sonidos == 1) 
			{
				GetComponent<AudioSource>().Play ();
			}
            tiempoSprite = Time.time;
            GetComponent<SpriteRenderer>().color = new Color(1.0f, 0.0f, 0.6f, 1.0f);
            disparado = true;
        }
    }


    int FindBalasEnemigos()
    {
        // FindGameObjectsWithTag returns only active objects, so deactivated bullets are not
        // counted.
        GameObject[] balasEnemigos = GameObject.FindGameObjectsWithTag("BalaEnemigo");
        return balasEnemigos.Length;
    }

    void ConfigurarSegunNivel()
    {
        // Maps the wave index to a cap: waves 0 and 73 allow 9 bullets, waves 1 to 5 allow 5, and
        // any other wave allows 3.
        switch(nivelActual)
        {
            case 0:
                balasPermitidas = 9;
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

            case 73:
                balasPermitidas = 9;
                break;


            default:
                balasPermitidas = 3;
                break;
        }
    }
}
