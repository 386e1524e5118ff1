/*
 * Runs one enemy from spawn to removal: Awake hides it at zero scale, and Start reads the wave
 * from the Emitter, sets the bullet cap, waits a second, spawns a creation effect, grows the enemy
 * in steps, shows the halo and only then listens for speed notifications. Each frame, Update fires
 * a shot on a random timer while the count of BalaEnemigo objects in the scene stays under the
 * cap, clears the hit tint, and posts points before deactivating once vida reaches zero.
 * OnTriggerEnter2D lowers vida by the tag of what it touches, starts the tint, and turns the enemy
 * around at side walls.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class Ene02Oscilante : MonoBehaviour {
    public GameObject efectoParticulas;
    public GameObject particulasCreacion;
    private float posicionY, angle;
    public GameObject bala;

    private float tiempoEntreDisparo;
    private float tiempoSprite;
    private bool disparado = false;
    private float nextFire;

    private int vida = 250;
    public float velocidad = 1f;
    private int balasEnEscena;
    private int balasPermitidas;
    private int nivelActual;

    public float fireRatep = 2f; //Cada cuanto tiempo disparará el enemigo
    public float fireRatem = 6f; //Cada cuanto tiempo disparará el enemigo
    private float crecer;

    public GameObject Halo;
    /// <summary>
    /// Starting at zero scale hides the enemy until the growth loop in Start scales it up.
    /// </summary>
    void Awake() {
        GetComponent<Transform>().localScale = new Vector3(0f, 0f, 0f);
    }



    IEnumerator Start() {


        // The first shot comes a random fireRatep to fireRatem seconds after spawn; with the
        // defaults that is 2 to 6 seconds.
        nextFire = Time.time + Random.Range(fireRatep, fireRatem);

        nivelActual = GameObject.FindWithTag("Emitter").
        GetComponent<Emitter>().currentWave;

        // Until this runs, balasPermitidas is 0, so the fire check in Update cannot pass, since no
        // count is below 0.
        ConfigurarSegunNivel();

        //Creacion
        yield return new WaitForSeconds(1.0f); //tiempo antes del crecimiento del enemigo

        //Instantiate Particulas
        Instantiate(particulasCreacion, new Vector3(transform.position.x, transform.position.y, transform.position.z - 0.1f), Quaternion.identity);





        //Crecimienro del enemigo
        for (float i = 0.0f; i < 2.4f; i += 0.1f) {
            // The float counter makes about 24 steps of 0.1, so the scale ends near 2.4; each wait
            // lasts at least one frame, so growth takes about 24 frames.
            crecer += 0.1f;
            GetComponent<Transform>().localScale = new Vector3(crecer, crecer, 1);
            yield return new WaitForSeconds(0.001f);
        }

        // The halo appears only once growth is done.
        Halo.SetActive(true);
        yield return new WaitForSeconds(0.4f); //tiempo extra para el crecimiento del enemigo y que no se produzcan errores por la velocidad en el script


        /*Control del movimiento del enemigo_01*/
        NotificationCenter.DefaultCenter().AddObserver(this, "velocidadEnemigo");


    }

    void velocidadEnemigo(Notification notificacion) {
        // The notification data must hold a boxed float, or this unboxing cast throws; speed is
        // applied on the x axis only.
        velocidad = (float)notificacion.data;
        GetComponent<Rigidbody2D>().velocity = new Vector2(velocidad, 0);
    }

    void Update() {



        /*Codigo para cambiar la velocidad de disparo de las balas*/
        balasEnEscena = FindBalasEnemigos();
        // The cap counts every BalaEnemigo in the scene, including bullets fired by other enemies.
        if (Time.time > nextFire && balasEnEscena < balasPermitidas) {

            Instantiate(bala, new Vector3(transform.position.x, transform.position.y - 0.3f, transform.position.z + 0.1f),
            Quaternion.identity);
            nextFire = Time.time + Random.Range(fireRatep, fireRatem);
        }
        // While the cap is reached, the timer is pushed forward, so a shot waits a fresh random
        // delay instead of firing the moment the count drops.
        if (Time.time > nextFire && balasEnEscena >= balasPermitidas) {

            nextFire = Time.time + Random.Range(fireRatep, fireRatem);

        }

        /*Codigo para detectar cuando un enemigo recibe un impacto de una bala y que se vea de color blanco */
        if (disparado && (Time.time - tiempoSprite) >= 0.06) {
            // The hit tint from OnTriggerEnter2D lasts at least 0.06 seconds before white is
            // restored.
            disparado = false;
            GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);

        }

        if (vida <= 0) {
            // Deactivating stops Update, so the 10 points are posted once.
            NotificationCenter.DefaultCenter().PostNotification(this, "incrementarPuntos", 10);
            Instantiate(efectoParticulas, transform.position, Quaternion.identity);
            gameObject.SetActive(false);
        }

    }


    private void OnTriggerEnter2D(Collider2D other) {
        /*Control de daño causado por la bala normal*/
        if (other.gameObject.tag == "Bala") {
            // A normal bullet costs 50, so 5 hits clear the starting 250; the bullet is removed
            // and HayBala is posted.
            vida -= 50;
            if (EstadoJuego.estadoJuego.sonidos == 1) {
                GetComponent<AudioSource>().Play();
            }
            tiempoSprite = Time.time;
            GetComponent<SpriteRenderer>().color = new Color(1f, 0f, 0.6f, 1);
            disparado = true;
            Destroy(other.gameObject);
            NotificationCenter.DefaultCenter().PostNotification(this, "HayBala");
        }

        /*Control de daño causado por el disparo-masivo */
        if (other.gameObject.tag == "Bala2") {
            vida -= 100;
            if (EstadoJuego.estadoJuego.sonidos == 1) {
                GetComponent<AudioSource>().Play();
            }
            tiempoSprite = Time.time;
            GetComponent<SpriteRenderer>().color = new Color(1f, 0f, 0.6f, 1);
            disparado = true;
        }
        /*Control del daño causado por los misiles*/
        if (other.gameObject.tag == "misil") {
            vida -= 50;
            if (EstadoJuego.estadoJuego.sonidos == 1) {
                GetComponent<AudioSource>().Play();
            }
            tiempoSprite = Time.time;
            GetComponent<SpriteRenderer>().color = new Color(1f, 0f, 0.6f, 1);
            disparado = true;
            Destroy(other.gameObject);
        }


        if (other.gameObject.tag == "Laterales") {
            // The enemy drops 0.5 units and its speed keeps its size but flips sign; for example,
            // 1 becomes -1.
            posicionY = GetComponent<Rigidbody2D>().transform.position.y - 0.5f; //Transporta al Enemigo_01 y no rebota en el muro
            GetComponent<Rigidbody2D>().transform.position =
                new Vector2(GetComponent<Rigidbody2D>().transform.position.x, posicionY);

            velocidad = -(velocidad * 1f);
            GetComponent<Rigidbody2D>().velocity = new Vector2(velocidad, 0);
        }
        if (other.gameObject.tag == "Player") {
             if (EstadoJuego.estadoJuego.sonidos == 1) {
                GetComponent<AudioSource>().Play();
            }
            // Touching the player sets vida to 0, so the next Update awards the points and removes
            // the enemy.
            vida = 0;
        }
        // A meteor costs 50 but, unlike bullets and missiles, is not destroyed here.
        if (other.gameObject.tag == "Meteorito") {
            vida -= 50;
                                        if (EstadoJuego.estadoJuego.sonidos == 1) {
                GetComponent<AudioSource>().Play();
            }
            tiempoSprite = Time.time;
            GetComponent<SpriteRenderer>().color = new Color(1f, 0f, 0.6f, 1);
            disparado = true;
        }


    }

    private int FindBalasEnemigos() { /*Este método se ejecuta dentro del Update() del Enemigo_01*/
        // The whole scene is searched by tag on every call, and Update calls this each frame.
        GameObject[] balas = GameObject.FindGameObjectsWithTag("BalaEnemigo");
        return balas.Length;
    }
    void ConfigurarSegunNivel() {
        // Wave 0 allows 9 bullets, waves 1 to 5 allow 5, and any other wave number allows 3.
        switch (nivelActual) {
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
