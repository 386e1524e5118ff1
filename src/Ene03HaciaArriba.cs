/*
 * Drives an enemy that grows in from zero scale and moves sideways. When chocarLaterales is on,
 * each Laterales contact makes it climb one unit and speed up by 10%. Its vertical position wraps
 * between the bottom and top of the camera view, so leaving one edge puts it back at the other. It
 * shoots on a random timer capped by the scene-wide enemy bullet count and flashes when hit. On
 * death it posts points, spawns particles and is deactivated at once, with no fall.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class Ene03HaciaArriba : MonoBehaviour
{
    public GameObject efectoParticulas;
    public GameObject particulasCreacion;
    public float velocidad = 1;
    private float posicionY;

    public GameObject bala;
    private float angle;
    private float tiempoEntreDisparo;

    private float tiempoSprite;
    private bool disparado;
    private float nextFire;

    private int balasEnEscena;
    private int balasPermitidas;

    private float crecer = 0;

    private int nivelActual;

    /// <summary>
    /// 50 health means one Bala or misil hit, one Bala2 hit, or touching Player ends it.
    /// </summary>
    private int vida = 50;


    public float fireRatep = 2;
    public float fireRatem = 6;


    public float tamanyoCrecimiento = 2;

    /// <summary>
    /// When false, Laterales contacts are ignored, and this script does not change the horizontal
    /// velocity after Start.
    /// </summary>
    public bool chocarLaterales = true;

    void Awake()
    {
        GetComponent<Transform>().localScale = new Vector3(0, 0, 0);

    }
    // Use this for initialization
    IEnumerator Start()
    {
        // The first shot comes a random 2 to 6 seconds after spawn with the default rates, since
        // Random.Range on floats can return either end.
        nextFire = Time.time + Random.Range(fireRatep, fireRatem);

        nivelActual = GameObject.FindWithTag("Emitter").GetComponent<Emitter>().currentWave;

        ConfigurarSegunNivel();

        yield return new WaitForSeconds(1);

        Instantiate(particulasCreacion, new Vector3(transform.position.x, transform.position.y, transform.position.z - 0.1f), Quaternion.identity);

        // The default 2 gives about 20 steps of 0.1, each lasting at least one frame.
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

        if (Time.time > nextFire && balasEnEscena < balasPermitidas)
        {

            // Only the timer and the bullet cap gate firing; no other state blocks it.
            Instantiate(bala, new Vector3(transform.position.x, transform.position.y - 0.3f, transform.position.z+0.1f), Quaternion.identity);

            nextFire = Time.time + Random.Range(fireRatep, fireRatem);
        }
        if (Time.time > nextFire && balasEnEscena >= balasPermitidas)
        {

            nextFire = Time.time + Random.Range(fireRatep, fireRatem);

        }


        if (disparado && Time.time - tiempoSprite >= 0.06)
        {

            disparado = false;
            GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
        }

        // Death is handled in the frame it is first seen: points, then particles, then
        // deactivation, which stops further Update calls.
        if (vida <= 0)
        {


            NotificationCenter.DefaultCenter().PostNotification(this, "incrementarPuntos", 5);

            Instantiate(efectoParticulas, transform.position, Quaternion.identity);

            gameObject.SetActive(false);

        }






        Vector2 bottomleft = Camera.main.ViewportToWorldPoint(new Vector2(0, 0));
        Vector2 topRight = Camera.main.ViewportToWorldPoint(new Vector2(1, 1));

        // Wraps by the view's height, to the opposite edge.
        if (transform.position.y < bottomleft.y)
        {

            // For example, with the view spanning y -5 to 5 (height 10), a position of -5.2
            // becomes 4.8, and 5.3 becomes -4.7.
            transform.position = new Vector3(transform.position.x, transform.position.y + (topRight.y - bottomleft.y), transform.position.z);

        }
        else if (transform.position.y > topRight.y) {


            transform.position = new Vector3(transform.position.x, transform.position.y - (topRight.y - bottomleft.y), transform.position.z);
        }

    }



    void OnTriggerEnter2D(Collider2D other)
    {
        // Bala is destroyed on contact, and no notification is posted for it.
        if (other.gameObject.tag == "Bala")
        {
            vida = vida - 50;

            tiempoSprite = Time.time;

            GetComponent<SpriteRenderer>().color = new Color(1, 0, 0.6f, 1);

            disparado = true;

            Destroy(other.gameObject);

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

        // Moves up one unit before reversing, and each contact multiplies speed by 1.1: velocidad
        // 1 becomes -1.1, then 1.21, then -1.331.
        if (other.gameObject.tag == "Laterales" && chocarLaterales)
        {

            posicionY = GetComponent<Rigidbody2D>().transform.position.y + 1;
            GetComponent<Rigidbody2D>().transform.position = new Vector2(GetComponent<Rigidbody2D>().transform.position.x, posicionY);

            velocidad = -(velocidad * 1.1f);
            GetComponent<Rigidbody2D>().velocity = new Vector2(velocidad, 0);





        }


        if (other.gameObject.tag == "Player")
        {

            vida = 0;

        }


        // A meteorite removes the enemy without points.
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


        // Per-wave cap on enemy bullets in the scene. Waves 0 to 5 allow 5 or 8, waves 8, 23, 25
        // and 34 allow 8 to 12, and any other wave allows 6.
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

            default:
                balasPermitidas = 6;
                break;

        }

    }


}
