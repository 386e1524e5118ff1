/*
 * Drives an enemy that appears by growing from zero scale, then moves sideways, stepping down and
 * reversing each time it touches an object tagged Laterales. It shoots on a random timer limited
 * by a scene-wide count of enemy bullets and flashes when hit. After its health runs out it falls
 * straight down trailing particles until it leaves the camera view. Awake hides it at scale zero,
 * and the Start coroutine runs the appearance and then sets the horizontal velocity. Update
 * handles firing, flash, death and fall, and OnTriggerEnter2D applies damage and bounces.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class Ene03CaeSinCamino : MonoBehaviour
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

    public bool estaCayendo;

    private int vida = 50;


    public float fireRatep = 2;
    public float fireRatem = 6;


    public float tamanyoCrecimiento = 2;

    private bool ahoraSi = true;

    private int numeroDeAnimaciones = 4;

    void Awake()
    {
        // Zero scale keeps it invisible until the Start coroutine grows it.
        GetComponent<Transform>().localScale = new Vector3(0, 0, 0);

    }
    // Use this for initialization
    IEnumerator Start()
    {
        nextFire = Time.time + Random.Range(fireRatep, fireRatem);

        nivelActual = GameObject.FindWithTag("Emitter").GetComponent<Emitter>().currentWave;

        ConfigurarSegunNivel();

        // Update runs the fire timer from spawn, independently of this appearance sequence.
        yield return new WaitForSeconds(1);

        Instantiate(particulasCreacion, new Vector3(transform.position.x, transform.position.y, transform.position.z - 0.1f), Quaternion.identity);

        // Adds 0.1 to the scale per step until j reaches tamanyoCrecimiento, so the default 2
        // takes about 20 steps and ends near scale 2. Each 0.001 second wait lasts at least one
        // frame, so growth spreads over roughly that many frames.
        for (float j = 0; j < tamanyoCrecimiento; j += 0.1f)
        {

            crecer += 0.1f;
            GetComponent<Transform>().localScale = new Vector3(crecer, crecer, 1);
            yield return new WaitForSeconds(0.001f);

        }

        //comenzar movimiento

        yield return new WaitForSeconds(0.4f);

        // Horizontal motion starts only after growth plus a 0.4 second pause, and the sign of
        // velocidad sets the first direction.
        GetComponent<Rigidbody2D>().velocity = new Vector2(velocidad, 0);
    }

    // Update is called once per frame
    void Update()
    {



        // Scene-wide count of BalaEnemigo objects, compared with balasPermitidas below.
        balasEnEscena = FindBalasEnemigos();

        //se mira si le toca o si llega al numero suficiente de balas

        if (Time.time > nextFire && balasEnEscena < balasPermitidas && !estaCayendo)
        {

            Instantiate(bala, new Vector3(transform.position.x - 0.0f, transform.position.y - 0.3f, transform.position.z+0.1f), Quaternion.identity);

            nextFire = Time.time + Random.Range(fireRatep, fireRatem);
        }
        // At the cap the timer is re-rolled rather than held, so shooting resumes only after a
        // fresh 2 to 6 second wait with the default rates.
        if (Time.time > nextFire && balasEnEscena >= balasPermitidas)
        {

            nextFire = Time.time + Random.Range(fireRatep, fireRatem);

        }


        if (disparado && Time.time - tiempoSprite >= 0.06)
        {

            disparado = false;
            GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
        }

        // The guard on estaCayendo makes this run once, posting 5 points a single time.
        if (vida <= 0 && !estaCayendo)
        {

            Instantiate(efectoParticulas, transform.position, Quaternion.identity);

            estaCayendo = true;

            GetComponent<Rigidbody2D>().velocity = new Vector2(0f, -4);

            NotificationCenter.DefaultCenter().PostNotification(this, "incrementarPuntos", 5);


        }

        if (estaCayendo)
        {


            GetComponent<Rigidbody2D>().velocity = new Vector2(0f, -4);


            //creo quenada mas entrar en este if, comienza la caida, entonces tambien empiezan las animaciones
            if (ahoraSi)
            {

                Instantiate(efectoParticulas, transform.position, Quaternion.identity);
                ahoraSi = false;

            }

            // Particles come on the first falling frame, then on frames 5, 8, 11 and onward as the
            // counter cycles.
            numeroDeAnimaciones--;
            if (numeroDeAnimaciones == 0) { numeroDeAnimaciones = 3; ahoraSi = true; }











            Vector2 bottomleft = Camera.main.ViewportToWorldPoint(new Vector2(0, 0));
            Vector2 topRight = Camera.main.ViewportToWorldPoint(new Vector2(1, 1));

            if (transform.position.x < bottomleft.x || transform.position.x > topRight.x || transform.position.y < bottomleft.y || transform.position.y > topRight.y)
            {

                gameObject.SetActive(false);

            }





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

        // Reverses direction at the same speed and moves the enemy 0.6 units down. For example,
        // velocidad 3 becomes -3 and y 2.0 becomes 1.4.
        if (other.gameObject.tag == "Laterales")
        {

            velocidad = -(velocidad * 1);
            GetComponent<Rigidbody2D>().velocity = new Vector2(velocidad, 0);

            posicionY = GetComponent<Rigidbody2D>().transform.position.y - 0.6f;
            GetComponent<Rigidbody2D>().transform.position = new Vector2(GetComponent<Rigidbody2D>().transform.position.x, posicionY);

        }


        if (other.gameObject.tag == "Player")
        {

            vida = 0;

        }


        // Sets vida to 0 and spawns an effect right away, and the next Update then spawns the
        // usual death effect as well.
        if (other.gameObject.tag == "Meteorito")
        {

            vida = 0;
            Instantiate(efectoParticulas, transform.position, Quaternion.identity);

        }



    }





    private int FindBalasEnemigos()
    {

        GameObject[] balasEnemigo = GameObject.FindGameObjectsWithTag("BalaEnemigo");


        return balasEnemigo.Length;


    }

    private void ConfigurarSegunNivel()
    {


        // Waves 0 and 1 allow 8 enemy bullets, waves 2 to 5 allow 5, and any other wave allows 3.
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
