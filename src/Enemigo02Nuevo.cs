/*
 * Runs an enemy that spawns invisibly, grows in, then moves horizontally, fires under a shared
 * bullet cap and takes damage from tagged colliders. Awake zeroes the scale. The Start coroutine
 * reads the wave from the "Emitter" object and sets the fire timer, then waits a second, spawns
 * creation particles and grows the scale step by step. After a further 0.4-second wait it
 * subscribes to speed notifications and starts moving. Update runs from the first frame,
 * independent of the coroutine, so firing, the hit flash and death checks are live during the
 * growth. Death posts 10 points, spawns particles and deactivates the object.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.Advertisements;

public class Enemigo02Nuevo : MonoBehaviour
{
    public GameObject efectoParticulas;
    public GameObject particulasCreacion;
    float posicionY;
    public GameObject bala;

    float angle;
    public float velocidad = 1.0f;
    float tiempoEntreDisparo;
    float tiempoSprite;
    bool disparado = false;
    /// <summary>
    /// Public so the inspector can change it; at 250 it takes five 50-point hits, or one 200-point
    /// Bala2 plus one 50-point hit.
    /// </summary>
    public int vida = 250;
    float nextFire;
    public float fireRatep = 2.0f;
    public float fireRatem = 6.0f;
    public float tamanyoCrecimiento = 2.4f;
    float crecer;
    /// <summary>
    /// When true, "Laterales" triggers are ignored and the enemy keeps its direction.
    /// </summary>
    public bool noLaterales = false;

    int balasEnEscena;
    int balasPermitidas;
    int nivelActual;

    void Awake()
    {
        //1 la escala en 0 0
        GetComponent<Transform>().localScale = new Vector3(0.0f, 0.0f, 0.0f);
        

    }
    /// <summary>
    /// Returning IEnumerator makes Unity run Start as a coroutine, so the waits below delay only
    /// this method, not Update.
    /// </summary>
    IEnumerator Start()
    {
        //2 El tiempo de disparo
        nextFire = Time.time + Random.Range(fireRatep, fireRatem);
        nivelActual = GameObject.FindWithTag("Emitter").GetComponent<Emitter>().currentWave;
        ConfigurarSegunNivel();

        //3 Esperamos unos segundos
        yield return new WaitForSeconds(1.0f);

        //4 Creamos las particulas
        Instantiate(particulasCreacion, new Vector3(transform.position.x, transform.position.y, transform.position.z - 0.1f), Quaternion.identity);

        //5 Un bucle para cambiar la altura del enemigo
        for(float i = 0.0f; i < tamanyoCrecimiento; i+= 0.1f)
        {
            // With tamanyoCrecimiento 2.4 the loop runs about 24 times and ends near scale 2.4,
            // with Z kept at 1; a 0.001-second wait resumes no sooner than the next frame, so
            // growth takes roughly one frame per step.
            crecer += 0.1f;
            GetComponent<Transform>().localScale = new Vector3(crecer, crecer, 1);
            yield return new WaitForSeconds(0.001f);
        }

        yield return new WaitForSeconds(0.4f);

        // Speed notifications posted before this line are not received, and the first velocity
        // uses velocidad as it stands at this point.
        NotificationCenter.DefaultCenter().AddObserver(this, "velocidadEnemigo");
        GetComponent<Rigidbody2D>().velocity = new Vector2(velocidad, 0);


    }
    void velocidadEnemigo(Notification notificacion)
    {
        velocidad = (float)notificacion.data;
        this.GetComponent<Rigidbody2D>().velocity = new Vector2(velocidad, 0);
    }


    void Update()
    {
        // Counts every active "BalaEnemigo" in the scene, so the cap is shared by all enemies
        // rather than kept per enemy.
        balasEnEscena = FindBalasEnemigos();

        //olo si tencemos menos de balasPermitidas en escena creamos balas nuevas
        if (Time.time > nextFire && balasEnEscena < balasPermitidas)
        {
            Instantiate(bala, new Vector3(transform.position.x, transform.position.y-0.3f, transform.position.z+0.1f), Quaternion.identity);
            nextFire = Time.time + Random.Range(fireRatep, fireRatem);
        }
        // Reached only when the first branch did not fire; a shot blocked by the cap is skipped
        // and a new wait, 2 to 6 seconds with the default rates, is drawn.
        if (Time.time > nextFire && balasEnEscena >= balasPermitidas)
        {
            nextFire = Time.time + Random.Range(fireRatep, fireRatem);
        }

        if (disparado == true && Time.time - tiempoSprite >= 0.06)
        {
            disparado = false;
            GetComponent<SpriteRenderer>().color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
        }
        // Once deactivated the object gets no more Update calls, so the points and particles
        // happen once.
        if (vida <= 0)
        {
            NotificationCenter.DefaultCenter().PostNotification(this, "incrementarPuntos", 10);
            Instantiate(efectoParticulas, this.transform.position, Quaternion.identity);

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
            // Normal bullets and missiles are destroyed on contact; after a normal bullet a
            // "HayBala" notification is also posted.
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
        if (other.gameObject.tag == "misil")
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

        if (other.gameObject.tag == "Laterales" && noLaterales == false)
        {
            posicionY = GetComponent<Rigidbody2D>().transform.position.y - 0.5f;
            GetComponent<Rigidbody2D>().transform.position = new Vector2(GetComponent<Rigidbody2D>().transform.position.x, posicionY);
            // Drops 0.5 units and flips the horizontal direction, so velocidad 1 becomes -1.
            velocidad = -(velocidad * 1.0f);
            GetComponent<Rigidbody2D>().velocity = new Vector2(velocidad, 0);
        }

        if (other.gameObject.tag == "Player")
        {
			if (EstadoJuego.estadoJuego.sonidos == 1) 
			{
				GetComponent<AudioSource>().Play ();
			}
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
        GameObject[] balasEnemigos = GameObject.FindGameObjectsWithTag("BalaEnemigo");
        return balasEnemigos.Length;
    }

    void ConfigurarSegunNivel()
    {
        // Wave 0 allows 9 bullets, waves 1 to 5 allow 5, and any other wave allows 3.
        switch (nivelActual)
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

            default:
                balasPermitidas = 3;
                break;
        }
    }
}
