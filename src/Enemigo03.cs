/*
 * Controls a weaker enemy with 50 hit points that moves horizontally, fires under a wave-dependent
 * cap shared with all enemy bullets, and leaves the game when killed, rammed or hit by a meteor.
 * Start takes the wave from the object tagged "Emitter", picks the cap, sets the velocity and
 * subscribes to speed notifications. Update fires, clears the hit flash and handles death with 5
 * points. When chocarLaterales is set, Update also deactivates the enemy once it falls below the
 * bottom edge of the main camera's view. OnTriggerEnter2D applies damage, bounces off "Laterales"
 * and handles meteor contact directly.
 */
using UnityEngine;

public class Enemigo03 : MonoBehaviour {

    public GameObject efectoParticulas;
    public float velocidad = 1.0f;
    float posicionY;
    public GameObject bala;

    float angle;
    float tiempoEntreDisparo;
    float tiempoSprite;
    bool disparado = false;
    /// <summary>
    /// A single normal bullet or missile (50) or Bala2 (100) brings this to 0, so any one of them
    /// kills on the next Update.
    /// </summary>
    int vida = 50;
    public float fireRatep = 2.0f;
    public float fireRatem = 6.0f;
    float nextFire;

    /// <summary>
    /// Turns on both the edge bounce in OnTriggerEnter2D and the below-screen removal in Update.
    /// </summary>
    public bool chocarLaterales = true;
    

    int balasEnEscena;
    int balasPermitidas;
    int nivelActual;




    void Start () {

        nivelActual = GameObject.FindWithTag("Emitter").GetComponent<Emitter>().currentWave;
        ConfigurarSegunNivel();

        GetComponent<Rigidbody2D>().velocity = new Vector2(velocidad, 0);
        nextFire = Time.time + Random.Range(fireRatep, fireRatem);
        // The posted speed must be a boxed float, or the unboxing cast in velocidadEnemigo throws.
        NotificationCenter.DefaultCenter().AddObserver(this, "velocidadEnemigo");	
	}
    void velocidadEnemigo(Notification notificacion)
    {
        velocidad = (float)notificacion.data;
        this.GetComponent<Rigidbody2D>().velocity = new Vector2(velocidad, 0);
    }

    // Update is called once per frame
    void Update () {

        balasEnEscena = FindBalasEnemigos();

        //olo si tencemos menos de balasPermitidas en escena creamos balas nuevas
        if (Time.time > nextFire && balasEnEscena < balasPermitidas)
        {
            Instantiate(bala, new Vector3(transform.position.x, transform.position.y - 0.3f, transform.position.z + 0.1f), Quaternion.identity);
            nextFire = Time.time + Random.Range(fireRatep, fireRatem);
        }
        // Reached only if no shot was fired this frame; a shot blocked by the cap is dropped and
        // the wait is redrawn.
        if (Time.time > nextFire && balasEnEscena >= balasPermitidas)
        {
            nextFire = Time.time + Random.Range(fireRatep, fireRatem);
        }

        if (disparado == true && Time.time - tiempoSprite >= 0.06)
        {
            disparado = false;
            GetComponent<SpriteRenderer>().color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
        }
        if (vida <= 0)
        {
            // Deactivation ends Update calls, so the 5 points are posted once per kill.
            NotificationCenter.DefaultCenter().PostNotification(this, "incrementarPuntos", 5);
            Instantiate(efectoParticulas, this.transform.position, Quaternion.identity);

            this.gameObject.SetActive(false);
        }
        if (chocarLaterales == true)
        {
            // Viewport (0,0) is the bottom-left corner, so limit.y is the lowest visible world y;
            // Camera.main needs a camera tagged MainCamera.
            Vector2 limit = Camera.main.ViewportToWorldPoint(new Vector2(0, 0));
            if (transform.position.y < limit.y)
            {
                this.gameObject.SetActive(false);
            }
        }



    }
void OnTriggerEnter2D(Collider2D other)
{
        if (other.gameObject.tag == "Bala")
        {
            vida -= 50;
           
            tiempoSprite = Time.time;
            GetComponent<SpriteRenderer>().color = new Color(1.0f, 0.0f, 0.6f, 1.0f);
            disparado = true;
            Destroy(other.gameObject);

        }
        //2 tiremos de la bala void electromagnetica
        if (other.gameObject.tag == "Bala2")
        {
            vida -= 100;
            
            tiempoSprite = Time.time;
            GetComponent<SpriteRenderer>().color = new Color(1.0f, 0.0f, 0.6f, 1.0f);
            disparado = true;
        }

        //2 tiremos de la bala misil. al tener 100 de vida da dos tiros con la bala normal
        if (other.gameObject.tag == "misil")
        {
            vida -= 50;
           
            tiempoSprite = Time.time;
            GetComponent<SpriteRenderer>().color = new Color(1.0f, 0.0f, 0.6f, 1.0f);
            disparado = true;
            Destroy(other.gameObject);
        }

        if (other.gameObject.tag == "Laterales"&& chocarLaterales  == true)
        {
            posicionY = GetComponent<Rigidbody2D>().transform.position.y - 0.5f;
            GetComponent<Rigidbody2D>().transform.position = new Vector2(GetComponent<Rigidbody2D>().transform.position.x, posicionY);
            // After stepping down 0.5 units the direction flips, so velocidad 1 becomes -1.
            velocidad = -(velocidad * 1.0f);
            GetComponent<Rigidbody2D>().velocity = new Vector2(velocidad, 0);



        }

        if (other.gameObject.tag == "Player")
        {
            // Setting vida to 0 makes the next Update post 5 points and deactivate the enemy.
            vida = 0; //destruimos directametne al enemigo
        }
        if (other.gameObject.tag == "Meteorito")
        {
            // A meteor removes the enemy at once, with particles but bypassing the death branch in
            // Update, so no points are posted.
            Instantiate(efectoParticulas, transform.position, Quaternion.identity);

            gameObject.SetActive(false);
        }


    }
/// <summary>
/// Only active objects are found, so deactivated bullets are not counted.
/// </summary>
int FindBalasEnemigos()
{
    GameObject[] balasEnemigos = GameObject.FindGameObjectsWithTag("BalaEnemigo");
    return balasEnemigos.Length;
}

void ConfigurarSegunNivel()
{
            // Waves 1, 2, 8 and 55 allow 8 bullets; 23, 52, 56, 62, 66, 71 and 73 allow 12; 25
            // allows 9; 34 allows 10; 0 and 3 to 5 allow 5; any other wave allows 6.
            switch (nivelActual)
            {
                case 0:
                balasPermitidas = 5;
                    break;
            case 1:
                balasPermitidas = 8;
                break;

            case 2:
                balasPermitidas = 8;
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

            case 8:
                balasPermitidas = 8;
                break;

            case 23:
                balasPermitidas = 12;
                break;

            case 25:
                balasPermitidas = 9;
                break;

            case 34:
                balasPermitidas = 10;
                break;

            case 52:
                balasPermitidas = 12;
                break;

            case 55:
                balasPermitidas = 8;
                break;

            case 56:
                balasPermitidas = 12;
                break;

            case 62:
                balasPermitidas = 12;
                break;

            case 66:
                balasPermitidas = 12;
                break;

            case 71:
                balasPermitidas = 12;
                break;
            case 73:
                balasPermitidas = 12;
                break;
            default:
                balasPermitidas = 6;
                break;
            }
      }
}
