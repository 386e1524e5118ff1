using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// Enemy with 200 health that fires bullet fans at random intervals within a per-wave cap, wraps on
/// all four screen edges, and on hitting walls or other enemies reverses and drops 0.6 units.
/// </summary>
public class Ene01Choca : MonoBehaviour {
    public GameObject efectoParticulas;

    public GameObject particulasCreacion;

    private float posicionY, angle; //para la colision de los muros
    private int vida = 200;
    public float velocidad = 1f;
    public bool chocaLaterales = true; //Por defecto sí chocan con los muros laterales

    /*Control de las balas*/
    public GameObject abanicoBalas;
    public float fireRatep = 2f; //Cada cuanto tiempo disparará el enemigo
    public float fireRatem = 6f; //Cada cuanto tiempo disparará el enemigo
    private float tiempoEntreDisparo;
    private float nextFire;
    private float tiempoSprite;
    private bool disparado = false;
    private int balasEnEscena; // La que disparado el enemigo_01
    public int balasPermitidas;
    private int nivelActual;
    private float crecer;



    void Awake() {
        GetComponent<Transform>().localScale = new Vector3(0f, 0f, 0f);
    }

    IEnumerator Start() {




        /*Codigo para cambiar la velocidad de disparo de las balas*/
        nextFire = Time.time + Random.Range(fireRatep, fireRatem);

        nivelActual = GameObject.FindWithTag("Emitter").
        GetComponent<Emitter>().currentWave;

        ConfigurarSegunNivel();

        //Creacion del Enemigo
        yield return new WaitForSeconds(1.0f); //tiempo antes del crecimiento del enemigo

        //Instantiate Particulas
        Instantiate(particulasCreacion, new Vector3(transform.position.x, transform.position.y, transform.position.z - 0.1f), Quaternion.identity);


        //Crecimienro del enemigo
        for (float i = 0.0f; i < 2.4f; i += 0.1f) {
            crecer += 0.1f;
            GetComponent<Transform>().localScale = new Vector3(crecer, crecer, 1);
            yield return new WaitForSeconds(0.001f);
        }
        yield return new WaitForSeconds(0.4f); //tiempo extra para el crecimiento del enemigo y que no se produzcan errores por la velocidad en el script

        //Aqui termina la aparicion del enemigo

        /*Control del movimiento del enemigo_01*/
        NotificationCenter.DefaultCenter().AddObserver(this, "velocidadEnemigo");
        // Horizontal movement starts only after the 1 s delay, the growth loop and the extra 0.4 s
        // wait.
        GetComponent<Rigidbody2D>().velocity = new Vector2(velocidad, 0);
    }





    void velocidadEnemigo(Notification notificacion) {
        velocidad = (float)notificacion.data;
        GetComponent<Rigidbody2D>().velocity = new Vector2(velocidad, 0);
    }

    void Update() {
        // The cap counts BalaAbanico objects, so it limits fans from every enemy of this kind
        // together.
        balasEnEscena = FindBalasEnemigos();
        if (Time.time > nextFire && balasEnEscena < balasPermitidas) {

            Instantiate(abanicoBalas, new Vector3(transform.position.x, transform.position.y - 0.3f, transform.position.z + 0.1f),
            Quaternion.identity);
            nextFire = Time.time + Random.Range(fireRatep, fireRatem);
        }
        if (Time.time > nextFire && balasEnEscena >= balasPermitidas) {

            nextFire = Time.time + Random.Range(fireRatep, fireRatem);
        }

        /*Codigo para detectar cuando un enemigo recibe un impacto de una bala y que se vea de color blanco */
        if (disparado && (Time.time - tiempoSprite) >= 0.06) {
            disparado = false;
            GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
        }

        if (vida <= 0) {

            NotificationCenter.DefaultCenter().PostNotification(this, "incrementarPuntos", 15);
            Instantiate(efectoParticulas, transform.position, Quaternion.identity);
            gameObject.SetActive(false);
        }



        /*Control de salida del Enemigo_01 por la parte izquierda y derecha de la pantalla*/
        Vector2 vInferior = Camera.main.ViewportToWorldPoint(new Vector2(0, 0));//Esquina inferior izquierda
        Vector2 vSuperior = Camera.main.ViewportToWorldPoint(new Vector2(1, 1));//Esquina superior derecha
        // Wraps move by the view's width or height. Only one axis is corrected
        // per frame because of the else-if chain.
        if (transform.position.x < vInferior.x) {
            transform.position = new Vector3(transform.position.x + (vSuperior.x - vInferior.x), transform.position.y,
            transform.position.z);
        } else if (transform.position.x > vSuperior.x) {
            transform.position = new Vector3(transform.position.x - (vSuperior.x - vInferior.x), transform.position.y,
                    transform.position.z);
        } else if (transform.position.y < vInferior.y) {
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
            vida -= 50;

            // The hit sound plays only when the global sonidos setting is 1.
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


        /*Control de las colisiones del Enemigo_01 con todo lo que pueda */

        if (other.gameObject.tag == "Laterales" && chocaLaterales) {

            // The enemy always moves down 0.6 units, whatever its direction, so repeated bounces
            // walk it toward the bottom wrap.
            posicionY = GetComponent<Rigidbody2D>().transform.position.y - 0.6f; //Transporta al Enemigo_01 y no rebota en el muro
            GetComponent<Rigidbody2D>().transform.position =
                new Vector2(GetComponent<Rigidbody2D>().transform.position.x, posicionY);

            // Multiplying by 1 only flips the direction; speed does not grow, unlike
            // E4ChocaArriba.
            velocidad = -(velocidad * 1f);
            GetComponent<Rigidbody2D>().velocity = new Vector2(velocidad, 0);
        }
        if (other.gameObject.tag == "Enemigo") {

            velocidad = -(velocidad * 1f);
            GetComponent<Rigidbody2D>().velocity = new Vector2(velocidad, 0);
            posicionY = GetComponent<Rigidbody2D>().transform.position.y - 0.6f; //Transporta al Enemigo_01 y no rebota en el muro
            GetComponent<Rigidbody2D>().transform.position =
                new Vector2(GetComponent<Rigidbody2D>().transform.position.x, posicionY);
        }if (other.gameObject.tag == "Player") {
            if (EstadoJuego.estadoJuego.sonidos == 1) {
                GetComponent<AudioSource>().Play();
            }
            vida = 0;
        }
        if (other.gameObject.tag == "Meteorito") {
            // A meteor costs 50 health here, so four meteor hits destroy a full-health enemy.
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
        // The count covers every object tagged BalaAbanico in the scene.
        GameObject[] balas = GameObject.FindGameObjectsWithTag("BalaAbanico");
        return balas.Length;
    }

    /// <summary>
    /// Wave 0 allows 7 fans, waves 1 to 5 allow 5, and any other wave allows 3.
    /// </summary>
    void ConfigurarSegunNivel() {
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
