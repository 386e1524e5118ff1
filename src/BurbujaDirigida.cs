/*
 * A projectile that heads toward where the player was on its first frame and keeps that straight
 * line. It speeds up and grows every frame and destroys itself once it leaves the camera view. Its
 * starting speed comes from the Emitter's current wave.
 */
using UnityEngine;


public class BurbujaDirigida : MonoBehaviour {

    GameObject nave;
    public float velocidadBala = 6.5f;
    bool haDisparado = true;

    Vector2 direccion;
    Vector2 direction;

    private int nivelActual;


    // Use this for initialization
    void Start () {
        // Objects tagged Player and Emitter must exist when this starts, since both lookups are
        // used directly.
        nave = GameObject.FindWithTag("Player");

        if (EstadoJuego.estadoJuego.sonidos == 1)
        {
            GetComponent<AudioSource>().Play();
        }

        //Velocidad dependiendo del nivel
        nivelActual = GameObject.FindWithTag("Emitter").GetComponent<Emitter>().currentWave;
        ConfigurarSegunNivel();
    }

    // Update is called once per frame
    void Update()
    {
        
        // The direction is taken once, on the first Update, and divided by its length so that
        // speed alone sets the distance covered.
        if(haDisparado == true)
        {
            haDisparado = false;
            direccion = nave.transform.position - transform.position;
            float magnitud = direccion.magnitude;
            
            direction = direccion/magnitud;
        }

        // Speed grows per frame, not per second: at 60 frames per second a start speed of 3
        // reaches 9 after one second.
        velocidadBala = velocidadBala + 0.1f;

        transform.Translate(direction * Time.deltaTime * velocidadBala);

        //Pequeño aumento de tamaño
        GetComponent<Transform>().localScale = GetComponent<Transform>().localScale +(new Vector3(0.07f, 0.07f, 0));

        //Destruccion bala si sale de la escena
        Vector2 cornersMin = Camera.main.ViewportToWorldPoint(new Vector2(0, 0));
        Vector2 cornersMax = Camera.main.ViewportToWorldPoint(new Vector2(1, 1));

        if (transform.position.x < cornersMin.x || transform.position.x > cornersMax.x || transform.position.y < cornersMin.y || transform.position.y > cornersMax.y)
        {
            Destroy(gameObject);
        }

    }


    /// <summary>
    /// Sets the start speed from the wave, replacing the inspector value. Waves 0 to 5 use 3, waves
    /// 24, 25 and 45 use 4.5, and any other wave uses 4, so wave 10 gives 4.
    /// </summary>
    void ConfigurarSegunNivel()
    {


        switch (nivelActual)
        {

            case 0:
                velocidadBala = 3;
                break;
            case 1:
                velocidadBala = 3;
                break;
            case 2:
                velocidadBala = 3;
                break;
            case 3:
                velocidadBala = 3;
                break;
            case 4:
                velocidadBala = 3;
                break;
            case 5:
                velocidadBala = 3;
                break;
            case 24:
                velocidadBala = 4.5f;
                break;
            case 25:
                velocidadBala = 4.5f;
                break;
            case 45:
                velocidadBala = 4.5f;
                break;
            default:
                velocidadBala = 4f;
                break;

        }



    }
}
