/*
 * Drives an enemy that shoots at random intervals while a scene-wide cap on enemy bullets allows
 * it, and flashes when hit. When its health runs out it stops its spline movement and falls
 * straight down, trailing particle effects until it leaves the camera view and is deactivated.
 * Start reads the current wave from the object tagged Emitter to pick the cap. Update runs the
 * fire timer, hit flash, death and fall each frame, while OnTriggerEnter2D only lowers vida and
 * starts the flash, leaving death to the next Update.
 */
using UnityEngine;
using DG.Tweening;

public class Ene03CAE : MonoBehaviour
{
    
    public GameObject efectoParticulas;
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

    public bool estaCayendo;

    /// <summary>
    /// Starts at 50, so one Bala or misil hit (50) or one Bala2 hit (100) brings it to zero or
    /// below.
    /// </summary>
    private int vida = 50;


    public float fireRatep = 2;
    public float fireRatem = 6;


    public float tamanyoCrecimiento = 2;

    private bool ahoraSi = true;

    private int numeroDeAnimaciones = 4;

    // Use this for initialization
    void Start()
    {
        // The first shot comes a random 2 to 6 seconds after spawn with the default fireRatep and
        // fireRatem, since Random.Range on floats can return either end.
        nextFire = Time.time + Random.Range(fireRatep, fireRatem);

        nivelActual = GameObject.FindWithTag("Emitter").GetComponent<Emitter>().currentWave;

        ConfigurarSegunNivel();
    }

    // Update is called once per frame
    void Update()
    {

        // Counts every active object tagged BalaEnemigo, whoever spawned it, so the cap is shared
        // across the scene.
        balasEnEscena = FindBalasEnemigos();

        //se mira si le toca o si llega al numero suficiente de balas

        if (Time.time > nextFire && balasEnEscena < balasPermitidas && !estaCayendo)
        {

            Instantiate(bala, new Vector3(transform.position.x , transform.position.y - 0.3f, transform.position.z+0.1f), Quaternion.identity);

            nextFire = Time.time + Random.Range(fireRatep, fireRatem);
        }
        // At the cap the timer is re-rolled instead of held, so a freed slot does not cause an
        // immediate shot. This also keeps re-rolling while falling.
        if (Time.time > nextFire && balasEnEscena >= balasPermitidas)
        {

            nextFire = Time.time + Random.Range(fireRatep, fireRatem);

        }


        // Restores the white tint 0.06 seconds after the last hit set disparado.
        if (disparado && Time.time - tiempoSprite >= 0.06)
        {

            disparado = false;
            GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
        }




        // The !estaCayendo guard lets this run once, so points are posted a single time even if
        // more hits arrive during the fall.
        if (vida <= 0 && !estaCayendo)
        {

            Instantiate(efectoParticulas, transform.position, Quaternion.identity);

            GetComponent<SWS.splineMove>().Stop();

            estaCayendo = true;

            GetComponent<Rigidbody2D>().velocity = new Vector2(0f, -4);

            NotificationCenter.DefaultCenter().PostNotification(this, "incrementarPuntos", 5);


        }

        // Velocity is reset to (0, -4) every frame, keeping the fall steady. Particles appear on
        // falling frames 1, 5, 8, 11 and so on, because the first cycle counts down from 4 and
        // later ones from 3.
        if (estaCayendo)
        {

            GetComponent<Rigidbody2D>().velocity = new Vector2(0f, -4);

            if (ahoraSi)
            {

                Instantiate(efectoParticulas, transform.position, Quaternion.identity);
                ahoraSi = false;

            }

            numeroDeAnimaciones--;
            if (numeroDeAnimaciones == 0) { numeroDeAnimaciones = 3; ahoraSi = true; }

            Vector2 bottomleft = Camera.main.ViewportToWorldPoint(new Vector2(0, 0));
            Vector2 topRight = Camera.main.ViewportToWorldPoint(new Vector2(1, 1));



            // Deactivated, not destroyed, once its position leaves the main camera's view
            // rectangle.
            if (transform.position.x < bottomleft.x || transform.position.x > topRight.x || transform.position.y < bottomleft.y || transform.position.y > topRight.y)
            {
                gameObject.SetActive(false);

            }




        }



    }



    /// <summary>
    /// Tags are tested one after another, not as else-if. Bala and misil are destroyed on contact,
    /// and only Bala posts HayBala. Player and Meteorito set vida to 0 so the next Update runs the
    /// death path.
    /// </summary>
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

        if (other.gameObject.tag == "Player")
        {

            vida = 0;

        }


        if (other.gameObject.tag == "Meteorito")
        {

            vida = 0;


        }



    }





    private int FindBalasEnemigos()
    {

        GameObject[] balasEnemigo = GameObject.FindGameObjectsWithTag("BalaEnemigo");


        return balasEnemigo.Length;


    }

    private void ConfigurarSegunNivel()
    {


        // Wave 31 allows 8 enemy bullets in the scene; every other wave allows 3.
        switch (nivelActual)
        {
            case 31:
                balasPermitidas = 8;
                break;
           
                default:
                balasPermitidas = 3;
                break;

        }


    }


}
