/*
 * A boss that takes damage from the player's shots, flashes when hit and flips its sprite every
 * 0.2 s. When its health reaches zero it stops its path and its five shooters, grants continues
 * through a notification, stores level 25 as the start level and saves. It then sinks downward,
 * spawning explosions every frame, until it leaves the camera view; there a final explosion spawns
 * and the object is deactivated.
 */
using UnityEngine;


public class Box1 : MonoBehaviour {

    /// <summary>
    /// Health. Bala and misil hits take 50 and Bala2 hits take 100, so 90 Bala hits or 45 Bala2
    /// hits end the fight.
    /// </summary>
    int vida = 4500;
    float posicionY;
    /// <summary>
    /// Time of the last hit; together with disparado it drives the 0.06 s red flash.
    /// </summary>
    private float tiempoSprite;
    private bool disparado;
    public GameObject efectoExplosion;
    bool haMuerto = false;
    private float tiempoFlip;
    bool cambiarFlip= true;
    public GameObject disparo01;
    public GameObject disparo02;
    public GameObject disparo03;
    public GameObject disparo04;
    public GameObject disparo05;
    public GameObject explosionFinal;

    // Use this for initialization
    void Start () {
        tiempoFlip = Time.time;
    }
    void Update()
    {
        // Restores the normal colour once 0.06 s have passed since the last hit tinted the sprite.
        if (disparado && (Time.time - tiempoSprite) >= 0.06)
        {
            disparado = false;
            GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
        }

        if (vida <= 0 && haMuerto==false)
        {

            // Disabling the collider stops further hits, and the downward velocity makes the body
            // sink out of view.
            GetComponent<PolygonCollider2D>().enabled = false;
            GetComponent<Rigidbody2D>().velocity = new Vector2(0f, -1f);

            //Desactivar su disparo
            disparo01.SetActive(false);
            disparo02.SetActive(false);
            disparo03.SetActive(false);
            disparo04.SetActive(false);
            disparo05.SetActive(false);
            // ControladorJuego resets its continues to 12 on this message.
            NotificationCenter.DefaultCenter().PostNotification(this, "addContinues");

            // Sets the level the game starts from, then saves the state.
            EstadoJuego.estadoJuego.nivelInicio = 25;
            EstadoJuego.estadoJuego.Guardar();
            GetComponent<SWS.splineMove>().Stop();

            Instantiate(efectoExplosion, new Vector3(transform.position.x + 1, transform.position.y - 1, 0), Quaternion.identity);
            Instantiate(efectoExplosion, new Vector3(transform.position.x - 1, transform.position.y - 1, 0), Quaternion.identity);
            Instantiate(efectoExplosion, new Vector3(transform.position.x - 1, transform.position.y + 1, 0), Quaternion.identity);
            Instantiate(efectoExplosion, new Vector3(transform.position.x + 1, transform.position.y + 1, 0), Quaternion.identity);
            Instantiate(efectoExplosion, transform.position, Quaternion.identity);


            // This is set at the end of the one-time block, so the block below also runs on this
            // frame and ten explosions appear when health first reaches zero.
            haMuerto = true;

        }

        if (vida <= 0 && haMuerto == true)
        {

            Instantiate(efectoExplosion, new Vector3(transform.position.x + 1, transform.position.y - 1, 0), Quaternion.identity);
            Instantiate(efectoExplosion, new Vector3(transform.position.x - 1, transform.position.y - 1, 0), Quaternion.identity);
            Instantiate(efectoExplosion, new Vector3(transform.position.x - 1, transform.position.y + 1, 0), Quaternion.identity);
            Instantiate(efectoExplosion, new Vector3(transform.position.x + 1, transform.position.y + 1, 0), Quaternion.identity);
            Instantiate(efectoExplosion, transform.position, Quaternion.identity);



            Vector2 cornersMin = Camera.main.ViewportToWorldPoint(new Vector2(0, 0));
            Vector2 cornersMax = Camera.main.ViewportToWorldPoint(new Vector2(1, 1));

            // The bottom test adds 2 to y, so the boss must sink more than 2 units below the
            // bottom edge, while the other edges use the position as is.
            if (transform.position.x < cornersMin.x || transform.position.x > cornersMax.x || (transform.position.y + 2) < cornersMin.y || transform.position.y > cornersMax.y)
            {
                Instantiate(explosionFinal, transform.position, Quaternion.identity);
                gameObject.SetActive(false);
            }



        }

        // Every 0.2 s both flip flags toggle together, turning the sprite 180 degrees and back.
        if ((Time.time - tiempoFlip) >= 0.2)
        {
            if (cambiarFlip == true)
            {
                tiempoFlip = Time.time;
                GetComponent<SpriteRenderer>().flipY = true;
                GetComponent<SpriteRenderer>().flipX = true;
                cambiarFlip = false;
            }
            else
            {
                tiempoFlip = Time.time;
                GetComponent<SpriteRenderer>().flipY = false;
                GetComponent<SpriteRenderer>().flipX = false;
                cambiarFlip = true;
            }
        }
    }

  


    void OnTriggerEnter2D(Collider2D other)
    {

        if (other.gameObject.tag == "Bala")
        {
            // Bala hits are destroyed here and also post HayBala, which Disparar observes; Bala2
            // objects are not destroyed by this method.
            vida=vida-50;
            if (EstadoJuego.estadoJuego.sonidos == 1)
            {
                GetComponent<AudioSource>().Play();
            }

            tiempoSprite = Time.time;
            GetComponent<SpriteRenderer>().color = new Color(1, 0, 0.6f, 1);
            disparado = true;
            Destroy(other.gameObject);
            NotificationCenter.DefaultCenter().PostNotification(this, "HayBala");
        }

        if (other.gameObject.tag == "Bala2")
        {
            vida = vida-100;
            if (EstadoJuego.estadoJuego.sonidos == 1)
            {
                GetComponent<AudioSource>().Play();
            }

            tiempoSprite = Time.time;
            GetComponent<SpriteRenderer>().color = new Color(1, 0, 0.6f, 1);
            disparado = true;
        }


        if (other.gameObject.tag == "misil")
        {
            vida = vida-50;
            if (EstadoJuego.estadoJuego.sonidos == 1)
            {
                GetComponent<AudioSource>().Play();
            }
            tiempoSprite = Time.time;
            GetComponent<SpriteRenderer>().color = new Color(1, 0, 0.6f, 1);
            disparado = true;
            Destroy(other.gameObject);
        }

    }

   
}
