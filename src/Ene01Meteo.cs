using UnityEngine;

/// <summary>
/// Stationary enemy with 700 health that takes damage only while ahora is true, and fires
/// three-bullet fans.
/// </summary>
public class Ene01Meteo : MonoBehaviour {
    public GameObject efectoParticulas;

    private float posicionY, angle; //para la colision de los muros

    public int vida = 700;

    public bool ahora;
    public float velocidad = 1f;
    /*Control de las balas*/
    public GameObject abanico3Balas;
    public float fireRatep = 2f; //Cada cuanto tiempo disparará el enemigo
    public float fireRatem = 6f; //Cada cuanto tiempo disparará el enemigo
    private float tiempoEntreDisparo;
    private float nextFire;
    private float tiempoSprite;
    private bool disparado = false;
    private int balasEnEscena;
    /// <summary>
    /// balasEnEscena is never refreshed here, so it stays 0 and only the random interval limits
    /// firing, not this cap.
    /// </summary>
    public int balasPermitidas = 7;



    void Start() {
        /*Codigo para cambiar la velocidad de disparo de las balas*/
        nextFire = Time.time + Random.Range(fireRatep, fireRatem);
    }








    void Update() {

        // With no spawn delay, firing can begin once the first interval after Start has passed.
        if (Time.time > nextFire && balasEnEscena < balasPermitidas) {

            Instantiate(abanico3Balas, new Vector3(transform.position.x, transform.position.y - 0.3f, transform.position.z + 0.1f),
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

            // Worth 15 points; deactivating the object stops later frames from posting again.
            NotificationCenter.DefaultCenter().PostNotification(this, "incrementarPuntos", 15);
            Instantiate(efectoParticulas, transform.position, Quaternion.identity);
            gameObject.SetActive(false);
        }






    }

    private void OnTriggerEnter2D(Collider2D other) {
        /*Control de daño causado por la bala normal*/
        if (other.gameObject.tag == "Bala" && ahora) {
            vida -= 50;

            if (EstadoJuego.estadoJuego.sonidos == 1) {
                GetComponent<AudioSource>().Play();
            }
            tiempoSprite = Time.time;
            GetComponent<SpriteRenderer>().color = new Color(1f, 0f, 0.6f, 1);
            disparado = true;
            Destroy(other.gameObject);
        }

        /*Control de daño causado por el disparo-masivo */
        if (other.gameObject.tag == "Bala2" && ahora) {
            vida -= 100;

            if (EstadoJuego.estadoJuego.sonidos == 1) {
                GetComponent<AudioSource>().Play();
            }
            tiempoSprite = Time.time;
            GetComponent<SpriteRenderer>().color = new Color(1f, 0f, 0.6f, 1);
            disparado = true;
        }
        /*Control del daño causado por los misiles*/
        if (other.gameObject.tag == "misil" && ahora) {
            vida -= 50;
            if (EstadoJuego.estadoJuego.sonidos == 1) {
                GetComponent<AudioSource>().Play();
            }
            tiempoSprite = Time.time;
            GetComponent<SpriteRenderer>().color = new Color(1f, 0f, 0.6f, 1);
            disparado = true;
            Destroy(other.gameObject);
        }




    }

    int FindMeteoritos() {
        GameObject[] meteoritos = GameObject.FindGameObjectsWithTag("Meteorito");
        return meteoritos.Length;
    }






}
