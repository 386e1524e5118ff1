using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// Enemy that moves sideways, aims at the player only when directly below it, and on hitting a side
/// wall or another enemy reverses and speeds up by 10% while shifting vertically one unit in the
/// direction set by arriba.
/// </summary>
public class E4ChocaArriba : MonoBehaviour {
    public GameObject efectoParticulas;
    public GameObject particulasCreacion;


    private float posicionY, angle; //para la colision de los muros
    public int vida = 50;
    public float velocidad = 1f;
    public bool chocaLaterales = true; //Por defecto sí chocan con los muros laterales

    /*Control de las balas*/
    public GameObject bala;
    private GameObject nave;
    public float fireRatep = 2f; //Cada cuanto tiempo disparará el enemigo
    public float fireRatem = 6f; //Cada cuanto tiempo disparará el enemigo
    private float nextFire = 10.0f;
    private float tiempoSprite;
    private bool disparado = false;
    private int balasEnEscena; // La que disparado el enemigo_01
    private int balasPermitidas;
    private int nivelActual;
    private float crecer;

    bool listoParaDisparar;
    public float tamanyoCrecimiento = 2f;
    public bool arriba = true;



    void Awake() {
        // Starts at zero scale so it stays invisible until the growth loop in Start runs.
        GetComponent<Transform>().localScale = new Vector3(0f, 0f, 0f);
    }

    IEnumerator Start() {


        // Reads the current wave once at spawn, so a wave change later does not alter this enemy's
        // bullet cap.
        nivelActual = GameObject.FindWithTag("Emitter").
        GetComponent<Emitter>().currentWave;

        ConfigurarSegunNivel();

        nave = GameObject.FindWithTag("Player");
        // Start is a coroutine; nothing below runs until this delay ends, so the enemy can neither
        // move nor shoot during it.
        yield return new WaitForSeconds(1.0f); //tiempo antes del crecimiento del enemigo

        //Instantiate Particulas
        Instantiate(particulasCreacion, new Vector3(transform.position.x, transform.position.y, transform.position.z - 0.1f), Quaternion.identity);


        //Crecimienro del enemigo
        for (float i = 0.0f; i < tamanyoCrecimiento; i += 0.1f) {
            // Each step adds 0.1 to the scale, so with tamanyoCrecimiento 2 the loop runs about 20
            // times and ends near scale 2. The 0.001 s wait is shorter than a frame, so each step
            // takes at least one frame.
            crecer += 0.1f;
            GetComponent<Transform>().localScale = new Vector3(crecer, crecer, 1);
            yield return new WaitForSeconds(0.001f);
        }





        // Shooting is enabled before movement; the enemy may fire while still standing still
        // during the 0.4 s wait below.
        listoParaDisparar = true;
        yield return new WaitForSeconds(0.4f); //tiempo extra para el crecimiento del enemigo y que no se produzcan errores por la velocidad en el script

        //Aqui termina la aparicion del enemigo

        /*Control del movimiento del enemigo_01*/
        NotificationCenter.DefaultCenter().AddObserver(this, "velocidadEnemigo");
        // Movement only starts here, after the observer is registered, so a speed notification
        // sent earlier is not received.
        GetComponent<Rigidbody2D>().velocity = new Vector2(velocidad, 0);











        /*Control del disparo enemigo_01*/
        nextFire = Time.time + Random.Range(fireRatep, fireRatem);
    }

    /// <summary>
    /// Handler for the "velocidadEnemigo" notification; data must be a boxed float or the cast
    /// throws. The new speed replaces the current one, including its sign.
    /// </summary>
    void velocidadEnemigo(Notification notificacion) {
        velocidad = (float)notificacion.data;
        GetComponent<Rigidbody2D>().velocity = new Vector2(velocidad, 0);
    }

    void Update() {

        // Counts every object tagged BalaEnemigo in the scene, so the cap is shared with other
        // enemies that use that tag, not per enemy.
        balasEnEscena = FindBalasEnemigos();

        // Angle from the player to this enemy. 90 degrees means the enemy is straight above the
        // player, so the 89 to 91 window fires only when the player is almost exactly below.
        angle =
        Mathf.Atan2(transform.position.y - nave.transform.position.y,
            transform.position.x - nave.transform.position.x) * Mathf.Rad2Deg;



        if (angle > 89 && angle < 91 && Time.time > nextFire &&
            balasEnEscena < balasPermitidas && listoParaDisparar) {

            Instantiate(bala, new Vector3(transform.position.x, transform.position.y - 0.5f, transform.position.z + 0.1f),
            Quaternion.identity);
            nextFire = Time.time + Random.Range(fireRatep, fireRatem);
        }
        // When the cap is full, the timer is pushed back instead of firing later in a burst once
        // the cap frees up.
        if (Time.time > nextFire && balasEnEscena >= balasPermitidas) {

            nextFire = Time.time + Random.Range(fireRatep, fireRatem);
        }

        /*Codigo para detectar cuando un enemigo recibe un impacto de una bala y que se vea de color blanco */
        if (disparado && (Time.time - tiempoSprite) >= 0.06) {
            disparado = false;
            GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
        }

        // Score is posted and the object deactivated in the same frame; since it is deactivated
        // rather than destroyed, Update stops and no second score is sent.
        if (vida <= 0) {

            NotificationCenter.DefaultCenter().PostNotification(this, "incrementarPuntos", 5);
            Instantiate(efectoParticulas, transform.position, Quaternion.identity);

            gameObject.SetActive(false);
        }



        /*Control de salida del Enemigo_01 por la parte superior y inferior de la pantalla*/
        Vector2 vInferior = Camera.main.ViewportToWorldPoint(new Vector2(0, 0));//Esquina inferior izquierda
        Vector2 vSuperior = Camera.main.ViewportToWorldPoint(new Vector2(1, 1));//Esquina superior derecha
        // Vertical wrap moves the enemy by the view's height, to the opposite edge.
        if (transform.position.y < vInferior.y) {
            transform.position = new Vector3(transform.position.x, transform.position.y + (vSuperior.y - vInferior.y),
            transform.position.z);
        } else if (transform.position.y > vSuperior.y) {
            transform.position = new Vector3(transform.position.x, transform.position.y - (vSuperior.y - vInferior.y),
                    transform.position.z);
        }
    }

    private void OnTriggerEnter2D(Collider2D other) {
        /*Control de daño causado por la bala normal*/
        if (other.gameObject.tag == "Bala") {
            // A 50-damage bullet against the default vida of 50 kills in one hit.
            vida -= 50;
            tiempoSprite = Time.time;
            GetComponent<SpriteRenderer>().color = new Color(1f, 0f, 0.6f, 1);
            disparado = true;
            Destroy(other.gameObject);
            NotificationCenter.DefaultCenter().PostNotification(this, "HayBala");
        }

        /*Control de daño causado por el disparo-masivo */
        if (other.gameObject.tag == "Bala2") {
            vida -= 100;
            tiempoSprite = Time.time;
            GetComponent<SpriteRenderer>().color = new Color(1f, 0f, 0.6f, 1);
            disparado = true;
        }
        /*Control del daño causado por los misiles*/
        if (other.gameObject.tag == "misil") {
            vida -= 50;
            tiempoSprite = Time.time;
            GetComponent<SpriteRenderer>().color = new Color(1f, 0f, 0.6f, 1);
            disparado = true;
            Destroy(other.gameObject);
        }


        /*Control de las colisiones del Enemigo_01 con todo lo que pueda */

        if (other.gameObject.tag == "Laterales" && chocaLaterales) {

            // The vertical shift keeps the enemy from touching the same wall again on the next
            // frame and re-triggering the bounce.
            if (arriba) {
                posicionY = GetComponent<Rigidbody2D>().transform.position.y + 1f;//Transporta al Enemigo_01 y no rebota en el muro
            } else {
                posicionY = GetComponent<Rigidbody2D>().transform.position.y - 1f;
            }

            GetComponent<Rigidbody2D>().transform.position = new Vector2(GetComponent<Rigidbody2D>().transform.position.x, posicionY);

            // Each bounce multiplies speed by 1.1, so after 5 bounces a speed of 1 becomes about
            // 1.61; this has no upper limit.
            velocidad = -(velocidad * 1.1f);
            GetComponent<Rigidbody2D>().velocity = new Vector2(velocidad, 0);
        }
        if (other.gameObject.tag == "Enemigo") {

            velocidad = -(velocidad * 1.1f);
            GetComponent<Rigidbody2D>().velocity = new Vector2(velocidad, 0);

            if (arriba) {
                posicionY = GetComponent<Rigidbody2D>().transform.position.y + 1f;//Transporta al Enemigo_01 y no rebota en el muro
            } else {
                posicionY = GetComponent<Rigidbody2D>().transform.position.y - 1f;
            }

            GetComponent<Rigidbody2D>().transform.position = new Vector2(GetComponent<Rigidbody2D>().transform.position.x, posicionY);
        }
        if (other.gameObject.tag == "Player") {
            vida = 0;
        }
        // A meteor removes the enemy without awarding points, because it skips the vida <= 0 path.
        if (other.gameObject.tag == "Meteorito") {
            Instantiate(efectoParticulas, transform.position, Quaternion.identity);
            gameObject.SetActive(false);
        }

    }
    private int FindBalasEnemigos() { /*Este método se ejecuta dentro del Update() del Enemigo_01*/
        GameObject[] balas = GameObject.FindGameObjectsWithTag("BalaEnemigo");
        return balas.Length;
    }
    /// <summary>
    /// Waves 1 to 5 allow 5 bullets, wave 0 allows 12, and any other wave, including negatives,
    /// allows 3.
    /// </summary>
    void ConfigurarSegunNivel() {
        switch (nivelActual) {
            case 0:
                balasPermitidas = 12;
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
