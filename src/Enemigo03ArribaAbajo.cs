/*
 * Runs an enemy that grows in, then moves along X, Y or both, and wraps to the opposite screen
 * edge instead of bouncing. Awake zeroes the scale and picks velocidad from the axis flags. The
 * Start coroutine reads the wave from the "Emitter" object and sets the fire timer, then waits,
 * spawns creation particles and grows the scale. After a second wait it subscribes to speed
 * notifications and sets the velocity. Update fires under a cap shared by all enemy bullets,
 * clears the hit flash, handles death with 5 points and wraps the position using the main camera's
 * view. Meteor contact removes the enemy without points.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.Advertisements;

public class Enemigo03ArribaAbajo : MonoBehaviour
{
    public GameObject efectoParticulas;
    public GameObject particulasCreacion;

    public bool MovimientoEjeX = true;
    /// <summary>
    /// MovimientoEjeXeY takes priority: when set, the enemy moves diagonally with velocidadX and
    /// velocidadY whatever MovimientoEjeX says.
    /// </summary>
    public bool MovimientoEjeXeY = false;

    /// <summary>
    /// The single-axis speed: velocidadX when moving only on X, otherwise velocidadY; speed
    /// notifications also overwrite it.
    /// </summary>
    float velocidad = 0;
    public float velocidadX = 3;
    public float velocidadY = 3;
    float posicionY;
    public GameObject bala;

    float angle;
    float tiempoEntreDisparo;
    float tiempoSprite;
    bool disparado = false;
    /// <summary>
    /// A single 50-point hit from a normal bullet or missile, or one Bala2 at 100, brings 50 to 0.
    /// </summary>
    int vida = 50;
    public float fireRatep = 2.0f;
    public float fireRatem = 6.0f;
    float nextFire;
    float crecer;


    public float tamanyoCrecimiento = 2.4f;


    int balasEnEscena;
    int balasPermitidas;
    int nivelActual;

    /// <summary>
    /// Runs before Start, so velocidad is chosen from the inspector flags before the coroutine uses
    /// it.
    /// </summary>
    void Awake()
    {
        //1 La escala
        GetComponent<Transform>().localScale = new Vector3(0, 0, 0);
        //2 miramos si queremos hacer uno con movimiento 1x1 e 1xy
        if (MovimientoEjeX == true && MovimientoEjeXeY == false)
        {
            // Example: X only with velocidadX 3 gives velocidad 3; X off, or both flags on, gives
            // velocidadY.
            velocidad = velocidadX;
        }
        else
        {
            velocidad = velocidadY;
        }
    }
    IEnumerator Start()
    {
        //3 El tiempo de disparo
        nextFire = Time.time + Random.Range(fireRatep, fireRatem);
        nivelActual = GameObject.FindWithTag("Emitter").GetComponent<Emitter>().currentWave;
        ConfigurarSegunNivel();

        // Esperamos unos segundos.           
        yield return new WaitForSeconds(1.0f);

        // Creamos las partículas de creacion
        Instantiate(particulasCreacion, new Vector3(transform.position.x, transform.position.y, transform.position.z - 0.1f), Quaternion.identity);

        //Un bucle para cambiar la altura del enemigo
        for (float i = 0; i < tamanyoCrecimiento; i += 0.1f)
        {
            // About 24 steps of 0.1 for the default 2.4, each waiting at least one frame, so the
            // final scale is about 2.4 on X and Y with Z kept at 1.
            crecer += 0.1f;
            GetComponent<Transform>().localScale = new Vector3(crecer, crecer, 1);
            yield return new WaitForSeconds(0.001f);
        }

        yield return new WaitForSeconds(0.4f);

        //4 Observers para saber cuando cambiar la velocidad
        NotificationCenter.DefaultCenter().AddObserver(this, "velocidadEnemigo");
        // Diagonal movement is checked first; with only X set the enemy moves horizontally at
        // velocidad, and with both flags off it moves vertically at velocidadY through velocidad.
        if (MovimientoEjeXeY == true)
        {
            GetComponent<Rigidbody2D>().velocity = new Vector2(velocidadX, velocidadY);
        }
        else if (MovimientoEjeX == true)
        {
            GetComponent<Rigidbody2D>().velocity = new Vector2(velocidad, 0);
        }
        else if (MovimientoEjeXeY == false)
        {
            GetComponent<Rigidbody2D>().velocity = new Vector2(0, velocidad);
        }

    }
    /// <summary>
    /// The notified speed keeps the movement's axes: both with MovimientoEjeXeY, else X or Y.
    /// </summary>
    void velocidadEnemigo(Notification notificacion)
    {
        // The posted data must be a boxed float, or the unboxing cast throws; in the diagonal case
        // one value is used for both axes, so different velocidadX and velocidadY become equal
        // after a notification.
        velocidad = (float)notificacion.data;
        if (MovimientoEjeXeY == true)
        {
            GetComponent<Rigidbody2D>().velocity = new Vector2(velocidad, velocidad);
        }
        else if (MovimientoEjeX == true)
        {
            GetComponent<Rigidbody2D>().velocity = new Vector2(velocidad, 0);
        }
        else
        {
            GetComponent<Rigidbody2D>().velocity = new Vector2(0, velocidad);
        }

    }

    void Update()
    {
        // Counts every active "BalaEnemigo" in the scene, so the cap is shared across all enemies.
        balasEnEscena = FindBalasEnemigos();

        //1 solo si tencemos menos de balasPermitidas en escena creamos balas nuevas
        if (Time.time > nextFire && balasEnEscena < balasPermitidas)
        {
            Instantiate(bala, new Vector3(transform.position.x, transform.position.y - 0.3f, transform.position.z + 0.1f), Quaternion.identity);
            nextFire = Time.time + Random.Range(fireRatep, fireRatem);
        }
        // Reached only when no shot fired this frame; a shot blocked by the cap is dropped and the
        // wait is redrawn.
        if (Time.time > nextFire && balasEnEscena >= balasPermitidas)
        {
            nextFire = Time.time + Random.Range(fireRatep, fireRatem);
        }

        //2 el color del sprite si ha sido disparado
        if (disparado == true && Time.time - tiempoSprite >= 0.06)
        {
            disparado = false;
            GetComponent<SpriteRenderer>().color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
        }
        //3 SI ES 0 o menos la vida, a quitarse de encima
        if (vida <= 0)
        {
            NotificationCenter.DefaultCenter().PostNotification(this, "incrementarPuntos", 5);
            Instantiate(efectoParticulas, this.transform.position, Quaternion.identity);

            this.gameObject.SetActive(false);
        }

        //4 Miramos la cámara y teletransportamos a la pantalla opuesta si es necesario
        Vector2 limiteInferior = Camera.main.ViewportToWorldPoint(new Vector2(0, 0));
        Vector2 limiteSuperior = Camera.main.ViewportToWorldPoint(new Vector2(1, 1));

        // Jumps are the view's width across and its height up or down, so wrapping lands back on
        // screen. Only one axis is corrected per frame.
        if (transform.position.x < limiteInferior.x)
        {
            // Example: with a view from x -5 to 5, a position of -5.2 moves to -5.2 + 10 = 4.8,
            // just inside the right edge.
            transform.position = new Vector3(transform.position.x + (limiteSuperior.x - limiteInferior.x), transform.position.y, transform.position.z);
        }
        else if (transform.position.x > limiteSuperior.x)
        {
            transform.position = new Vector3(transform.position.x - (limiteSuperior.x - limiteInferior.x), transform.position.y, transform.position.z);
        }
        else if (transform.position.y < limiteInferior.y)
        {
            // Example: with a view from y -3 to 3, a position of -3.1 moves to -3.1 + 6 = 2.9.
            transform.position = new Vector3(transform.position.x, transform.position.y + (limiteSuperior.y - limiteInferior.y), transform.position.z);
        }
        else if (transform.position.y > limiteSuperior.y)
        {
            transform.position = new Vector3(transform.position.x, transform.position.y - (limiteSuperior.y - limiteInferior.y), transform.position.z);
        }

    }
    void OnTriggerEnter2D(Collider2D other)
    {
        //1 BALAS DE TODOS LOS TIIPOS ENEMIGMAS
        if (other.gameObject.tag == "Bala")
        {


            vida -= 50;
            tiempoSprite = Time.time;
            GetComponent<SpriteRenderer>().color = new Color(1.0f, 0.0f, 0.6f, 1.0f);
            disparado = true;
            Destroy(other.gameObject);
            // Only normal bullets post "HayBala"; normal bullets and missiles are destroyed on
            // contact, while a Bala2 is not destroyed here.
            NotificationCenter.DefaultCenter().PostNotification(this, "HayBala");


        }

        if (other.gameObject.tag == "Bala2")
        {
            vida -= 100;
            tiempoSprite = Time.time;
            GetComponent<SpriteRenderer>().color = new Color(1.0f, 0.0f, 0.6f, 1.0f);
            disparado = true;
        }

        if (other.gameObject.tag == "misil")
        {
            vida -= 50;
            tiempoSprite = Time.time;
            GetComponent<SpriteRenderer>().color = new Color(1.0f, 0.0f, 0.6f, 1.0f);
            disparado = true;
            Destroy(other.gameObject);
        }


        // Setting vida to 0 lets the next Update post the 5 points and deactivate the enemy.
        if (other.gameObject.tag == "Player")
        {
            vida = 0; //destruimos directametne al enemigo
        }
        if (other.gameObject.tag == "Meteorito")
        {
            // A meteor deactivates the enemy directly, bypassing the death branch in Update, so no
            // points are posted.
            Instantiate(efectoParticulas, transform.position, Quaternion.identity);

            gameObject.SetActive(false);
        }



    }

    int FindBalasEnemigos()
    {
        GameObject[] balasEnemigos = GameObject.FindGameObjectsWithTag("BalaEnemigo");
        return balasEnemigos.Length;
    }
    void ConfigurarSegunNivel()
    {
        // Waves 0, 51 and 67 allow 12 bullets, wave 57 allows 8, and waves 1 to 5 and any other
        // wave allow 5.
        switch (nivelActual)
        {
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

            case 51:
                balasPermitidas = 12;
                break;

            case 57:
                balasPermitidas = 8;
                break;

            case 67:
                balasPermitidas = 12;
                break;

            default:
                balasPermitidas = 5;
                break;
        }
    }
}
