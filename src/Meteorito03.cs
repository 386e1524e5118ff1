/*
 * Drives a meteor that drifts with a random physics velocity, flickers its sprite horizontally,
 * and wraps around the edges of the camera view. Awake picks the velocity and measures the view
 * bounds, and Start hands that velocity to the Rigidbody2D. Every frame the meteor checks whether
 * any object tagged "Enemigo" remains. Once none remain it stops wrapping and is destroyed when it
 * leaves the view. Trigger contacts destroy it and post score notifications through
 * NotificationCenter, depending on the other object's tag.
 */
using UnityEngine;
using UnityEngine.UI;
public class Meteorito03 : MonoBehaviour
{

    public float velocidadX = 3;
    public float velocidadY = 3;
    private float tiempoSprite;
    private float tiempoFlip;
    bool cambiarFlip = true;
    int nivelActual;
    public GameObject efectoParticulas;
    bool desaparecer = false;
    Vector2 min;
    Vector2 max;

    // Use this for initialization
    void Awake()
    {
        // Awake overwrites any inspector value, so the public defaults of 3 never reach the
        // Rigidbody2D; each axis gets a random speed between -4 and 4.
        velocidadX = Random.Range(-4.0f, 4.0f);
        velocidadY = Random.Range(-4.0f, 4.0f);
        // The bounds are measured once, from the viewport corners (0,0) and (1,1), and are shared
        // by the wrap and despawn checks.
        min = Camera.main.ViewportToWorldPoint(new Vector2(0, 0));
        max = Camera.main.ViewportToWorldPoint(new Vector2(1, 1));
    }
    void Start()
    {
        tiempoFlip = Time.time;
        // Start runs after Awake, so the Rigidbody2D receives the randomized velocity; from then
        // on physics moves the meteor.
        GetComponent<Rigidbody2D>().velocity = new Vector2(velocidadX, velocidadY);
    }

    // Update is called once per frame
    void Update()
    {
        // Each branch restarts the timer, so flipX alternates about every 0.15 seconds.
        if (Time.time - tiempoFlip >= 0.15f)
        {
            if (cambiarFlip == true)
            {
                tiempoFlip = Time.time;
                GetComponent<SpriteRenderer>().flipX = true;
                cambiarFlip = false;
            }
            else
            {
                tiempoFlip = Time.time;
                GetComponent<SpriteRenderer>().flipX = false;
                cambiarFlip = true;
            }
           

        }
        // The flag is only ever set to true, so once it is set the meteor stops wrapping and
        // drifts off screen until the bounds check destroys it.
        if (desaparecer == true)
        {
            if (transform.position.x < min.x || transform.position.x > max.x || transform.position.y < min.y || transform.position.y > max.y)//solución provicional
            {
                Destroy(gameObject);
            }
        }
        else
        {
            // Wrapping shifts by the measured bounds' width and height. The else-if chain
            // corrects only one axis per frame, so a meteor past a corner is moved back over two
            // frames.
            if (transform.position.x < min.x)
            {
                transform.position = new Vector3(transform.position.x + (max.x - min.x), transform.position.y, transform.position.z);
            }
            else
            if (transform.position.x > max.x)
            {
                transform.position = new Vector3(transform.position.x - (max.x - min.x), transform.position.y, transform.position.z);
            }
            else
            if (transform.position.y < min.y)
            {
                transform.position = new Vector3(transform.position.x, transform.position.y + (max.y - min.y), transform.position.z);
            }
            else
            if (transform.position.y > max.y)
            {
                transform.position = new Vector3(transform.position.x, transform.position.y - (max.y - min.y), transform.position.z);
            }
        }
        // Counts tagged enemies every frame; zero switches the meteor permanently into leaving
        // mode.
        if (FindEnemigos() == 0)
        {
            desaparecer = true;
        }

    }
    /// <summary>
    /// A collider has a single tag, so at most one branch runs per contact.
    /// </summary>
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Bala")
        {
            Instantiate(efectoParticulas, transform.position, Quaternion.identity);

            Destroy(gameObject);
            Destroy(other.gameObject);
            // Destroy takes effect at the end of the frame, so these notifications still post; the
            // bullet and the meteor are both removed and 15 points are added.
            NotificationCenter.DefaultCenter().PostNotification(this, "incrementarPuntos", 15);
            NotificationCenter.DefaultCenter().PostNotification(this, "HayBala");
        }
        // An enemy shield removes the meteor without awarding points.
        if (other.gameObject.tag == "escudoEnemigo")
        {
            Instantiate(efectoParticulas, transform.position, Quaternion.identity);
            Destroy(gameObject);
        }
        // Only the meteor is destroyed here, so this projectile keeps flying.
        if (other.gameObject.tag == "Bala2")
        {
            Instantiate(efectoParticulas, transform.position, Quaternion.identity);
            NotificationCenter.DefaultCenter().PostNotification(this, "incrementarPuntos", 15);
            Destroy(gameObject);
        }
        if (other.gameObject.tag == "misil")
        {
            Instantiate(efectoParticulas, transform.position, Quaternion.identity);
            NotificationCenter.DefaultCenter().PostNotification(this, "incrementarPuntos", 15);
            Destroy(gameObject);
            Destroy(other.gameObject);
        }
        if (other.gameObject.tag == "escudo")
        {
            // The shield is deactivated rather than destroyed, so it can be re-enabled later.
            other.gameObject.SetActive(false);
            NotificationCenter.DefaultCenter().PostNotification(this, "incrementarPuntos", 15);
            Instantiate(efectoParticulas, transform.position, Quaternion.identity);
            Destroy(gameObject);
        }
        if (other.gameObject.tag == "Player")
        {

            // Touching the player also adds 15 points but spawns no particle effect.
            NotificationCenter.DefaultCenter().PostNotification(this, "incrementarPuntos", 15);
            Destroy(gameObject);

        }
    }
    int FindEnemigos()
    {
        GameObject[] enemigos = GameObject.FindGameObjectsWithTag("Enemigo");

        return enemigos.Length;
    }
}
