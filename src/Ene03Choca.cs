/*
 * Drives an enemy that grows in from zero scale, then moves sideways. On touching a Laterales
 * object or, while not falling, an Enemigo, it reverses, scales its speed by aumentaVelocidad and
 * drops by bajar. It shoots on a random timer capped by the scene-wide number of enemy bullets and
 * flashes when hit. When its health runs out it posts points and, depending on caer, either
 * disappears at once or falls straight down trailing particles. Update also deactivates it
 * whenever it drops below the camera view.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class Ene03Choca : MonoBehaviour
{
    public GameObject efectoParticulas;
    public GameObject particulasCreacion;
    public float velocidad;
    private float posicionY;

    public GameObject bala;
    private float angle;
    private float tiempoEntreDisparo;

    private float tiempoSprite;
    private bool disparado;
    private float nextFire;

    private int balasEnEscena;
    private int balasPermitidas;
    private int nivelActual;

    private float crecer = 0;

    /// <summary>
    /// Chooses the death behaviour: false deactivates the enemy on the spot, and true makes it
    /// fall.
    /// </summary>
    public bool caer;

    public bool estaCayendo;

    private int vida = 50;


    public float fireRatep = 2;
    public float fireRatem = 6;


    public float tamanyoCrecimiento = 2.4f;

    private bool ahoraSi = true;

    private int numeroDeAnimaciones = 4;

    /// <summary>
    /// Vertical drop, in world units, applied on every bounce.
    /// </summary>
    public float bajar = 0.6f;

    /// <summary>
    /// Speed multiplier at each bounce. A value of 1 keeps speed constant, while 1.1 turns 2 into
    /// -2.2 and then 2.42.
    /// </summary>
    public float aumentaVelocidad = 1;

    void Awake()
    {
        GetComponent<Transform>().localScale = new Vector3(0, 0, 0);

    }
    // Use this for initialization
    IEnumerator Start()
    {
        nextFire = Time.time + Random.Range(fireRatep, fireRatem);

        nivelActual = GameObject.FindWithTag("Emitter").GetComponent<Emitter>().currentWave;

        ConfigurarSegunNivel();

        yield return new WaitForSeconds(1);

        Instantiate(particulasCreacion, new Vector3(transform.position.x, transform.position.y, transform.position.z - 0.1f), Quaternion.identity);

        // With tamanyoCrecimiento 2.4 the scale rises in 0.1 steps for about 24 iterations, each
        // lasting at least one frame.
        for (float j = 0; j < tamanyoCrecimiento; j += 0.1f)
        {

            crecer += 0.1f;
            GetComponent<Transform>().localScale = new Vector3(crecer, crecer, 1);
            yield return new WaitForSeconds(0.001f);

        }

        //comenzar movimiento

        yield return new WaitForSeconds(0.4f);

        GetComponent<Rigidbody2D>().velocity = new Vector2(velocidad, 0);
    }

    // Update is called once per frame
    void Update()
    {



        balasEnEscena = FindBalasEnemigos();

        //se mira si le toca o si llega al numero suficiente de balas

        if (Time.time > nextFire && balasEnEscena < balasPermitidas && !estaCayendo)
        {

            Instantiate(bala, new Vector3(transform.position.x - 0.0f, transform.position.y - 0.3f, transform.position.z+0.1f), Quaternion.identity);

            nextFire = Time.time + Random.Range(fireRatep, fireRatem);
        }
        // At the cap the timer re-rolls, so no shot is owed once a slot frees up.
        if (Time.time > nextFire && balasEnEscena >= balasPermitidas)
        {

            nextFire = Time.time + Random.Range(fireRatep, fireRatem);

        }


        if (disparado && Time.time - tiempoSprite >= 0.06)
        {

            disparado = false;
            GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
        }

        // Points are posted in both branches, and the effect above is spawned on either path. A
        // falling enemy gets a second effect from the trail on the same frame, since ahoraSi
        // starts true.
        if (vida <= 0 && !estaCayendo)
        {

            Instantiate(efectoParticulas, transform.position, Quaternion.identity);

            if (!caer)
            {

                gameObject.SetActive(false);

            }
            else if (caer)
            {

                estaCayendo = true;

                GetComponent<Rigidbody2D>().velocity = new Vector2(0f, -4);

            }

            NotificationCenter.DefaultCenter().PostNotification(this, "incrementarPuntos", 5);


        }

        // Particles come on the first falling frame, then on frames 5, 8, 11 and onward as the
        // counter cycles.
        if (estaCayendo)
        {


            GetComponent<Rigidbody2D>().velocity = new Vector2(0f, -4);


            //creo quenada mas entrar en este if, comienza la caida, entonces tambien empiezan las animaciones
            if (ahoraSi)
            {

                Instantiate(efectoParticulas, transform.position, Quaternion.identity);
                ahoraSi = false;

            }

            numeroDeAnimaciones--;
            if (numeroDeAnimaciones == 0) { numeroDeAnimaciones = 3; ahoraSi = true; }







            Vector2 bottomleft = Camera.main.ViewportToWorldPoint(new Vector2(0, 0));
            Vector2 topRight = Camera.main.ViewportToWorldPoint(new Vector2(1, 1));

            if (transform.position.x < bottomleft.x || transform.position.x > topRight.x || transform.position.y < bottomleft.y || transform.position.y > topRight.y)
            {

                gameObject.SetActive(false);

            }




        }



        // Runs whether or not the enemy is falling, so one that steps down past the bottom edge is
        // deactivated too.
        Vector2 bottomleftCorrecto = Camera.main.ViewportToWorldPoint(new Vector2(0, 0));

        if (transform.position.y < bottomleftCorrecto.y)
        {

            gameObject.SetActive(false);

        }


    }



    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Bala")
        {
            vida = vida - 50;

            tiempoSprite = Time.time;

            GetComponent<SpriteRenderer>().color = new Color(1, 0, 0.6f, 1);

            disparado = true;

            Destroy(other.gameObject);


            NotificationCenter.DefaultCenter().PostNotification(this, "HayBala");

        }

        if (other.gameObject.tag == "Bala2")
        {

            vida = vida - 100;

            tiempoSprite = Time.time;

            GetComponent<SpriteRenderer>().color = new Color(1, 0, 0.6f, 1);

            disparado = true;

        }
        if (other.gameObject.tag == "misil")
        {

            vida = vida - 50;

            tiempoSprite = Time.time;

            GetComponent<SpriteRenderer>().color = new Color(1, 0, 0.6f, 1);

            disparado = true;

            Destroy(other.gameObject);

        }

        if (other.gameObject.tag == "Laterales")
        {

            // Flips and scales the horizontal velocity, then moves the enemy down by bajar. For
            // example, with velocidad 2, aumentaVelocidad 1 and bajar 0.6, a body at y 3 ends up
            // moving at -2 from y 2.4.
            velocidad = -(velocidad * aumentaVelocidad);
            GetComponent<Rigidbody2D>().velocity = new Vector2(velocidad, 0);

            posicionY = GetComponent<Rigidbody2D>().transform.position.y - bajar;
            GetComponent<Rigidbody2D>().transform.position = new Vector2(GetComponent<Rigidbody2D>().transform.position.x, posicionY);

        }

        // Skipped while this enemy is falling, so contacts during the fall do not reverse or shift
        // it.
        if (other.gameObject.tag == "Enemigo" && !estaCayendo)
        {

            velocidad = -(velocidad * aumentaVelocidad);
            GetComponent<Rigidbody2D>().velocity = new Vector2(velocidad, 0);

            posicionY = GetComponent<Rigidbody2D>().transform.position.y - bajar;
            GetComponent<Rigidbody2D>().transform.position = new Vector2(GetComponent<Rigidbody2D>().transform.position.x, posicionY);

        }

        if (other.gameObject.tag == "Player")
        {

            vida = 0;

        }


        // A meteorite removes the enemy immediately, without posting points or falling.
        if (other.gameObject.tag == "Meteorito")
        {

            Instantiate(efectoParticulas, transform.position, Quaternion.identity);
            gameObject.SetActive(false);

        }



    }





    private int FindBalasEnemigos()
    {

        GameObject[] balasEnemigo = GameObject.FindGameObjectsWithTag("BalaEnemigo");


        return balasEnemigo.Length;


    }

    private void ConfigurarSegunNivel()
    {


        // Waves 0 and 1 allow 8 enemy bullets, waves 2 to 5 allow 5, and others allow 3.
        switch (nivelActual)
        {
            case 0:
                balasPermitidas = 8;
                break;
            case 1:
                balasPermitidas = 8;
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
