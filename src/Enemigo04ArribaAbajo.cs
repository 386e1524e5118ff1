/*
 * Drives one enemy that spawns scaled to zero, grows in, then moves along one or both axes,
 * wrapping around the camera edges, and fires when lined up above the player. Start sets up the
 * fire timer, the bullet cap for the current wave and the player reference before its first yield,
 * so Update can use them from the first frame. The growth and the speed setup run later as a
 * coroutine. Hits from triggers lower vida, flash the sprite and leave the kill to Update, which
 * awards points and deactivates the object.
 */
using UnityEngine;
using System.Collections;

public class Enemigo04ArribaAbajo : MonoBehaviour
{
    public GameObject efectoParticulas;
   
    public bool MovimientoEjeXeY;
    public GameObject particulasCreacion;
    /// <summary>
    /// One hit from "Bala" or "misil" (50) or from "Bala2" (100) brings this to zero or below.
    /// </summary>
    private int vida = 50;
    public bool MovimientoEjeX = true;
    public float velocidadX=3;
    public float velocidadY=3;
	/// <summary>
	/// Holds the single speed used for one-axis movement and, after a notification, for both axes.
	/// </summary>
	private float velocidad;
	public GameObject bala;
	private float posicionY;
	private GameObject nave;
	private float angle;
	public float fireRatep = 2f;
	public float fireRatem = 6f;
	private float tiempoEntreDisparo;
	private float tiempoSprite;
	private bool disparado;
	private float nextFire;
    private int balasEnEscena;
    private int balasPermitidas;
    private int nivelActual;
    /// <summary>
    /// Target scale for the spawn growth, reached in steps of 0.1.
    /// </summary>
    public float tamanyoCrecimiento = 2.4f;
    private float crecer;
	
	void Awake()
	{
		// Starts invisible so the coroutine in Start can grow it from zero.
		GetComponent<Transform>().localScale = new Vector3(0, 0, 0);
		if (MovimientoEjeX && !MovimientoEjeXeY) {
			velocidad = velocidadX;
		} else {
			velocidad = velocidadY;
		}
	}

	IEnumerator Start ()
    {
		nextFire = Time.time + Random.Range(fireRatep,fireRatem);
		// Needs an object tagged "Emitter" with an Emitter component, or this line throws.
		nivelActual = GameObject.FindWithTag("Emitter").GetComponent<Emitter>().currentWave;//Obtenemos el nivel actual
		ConfigurarSegunNivel();//Configuramos las balas a disparar segun el nivel
        nave = GameObject.FindWithTag ("Player");

        
      
        yield return new WaitForSeconds (1f);
     
			Instantiate (particulasCreacion, new Vector3 (transform.position.x, transform.position.y, transform.position.z - 0.1f), Quaternion.identity);
			// With the default 2.4 this runs about 24 times, adding 0.1 to the scale each time.
			// Each wait lasts at least one frame, so the growth takes about 24 frames.
			for (float i = 0f; i < tamanyoCrecimiento; i += 0.1f) {
				crecer += 0.1f;
				GetComponent<Transform> ().localScale = new Vector3 (crecer, crecer, 1);
				yield return new WaitForSeconds (0.001f);
			}
		
		yield return new WaitForSeconds (0.4f);

        // Registered only after the growth, so speed notifications posted earlier never reach this
        // enemy.
        NotificationCenter.DefaultCenter().AddObserver(this, "velocidadEnemigo");
			// Two-axis movement uses the separate X and Y speeds here. The one-axis cases use
			// velocidad, picked in Awake.
			if (MovimientoEjeXeY) {
				GetComponent<Rigidbody2D> ().velocity = new Vector2 (velocidadX, velocidadY);
			} else if (MovimientoEjeX) {
				GetComponent<Rigidbody2D> ().velocity = new Vector2 (velocidad, 0);
			} else if (MovimientoEjeXeY == false) {
				GetComponent<Rigidbody2D> ().velocity = new Vector2 (0, velocidad);
			}
        
        


    }

    void velocidadEnemigo(Notification notificacion)
    {
            // The notification data must be a boxed float, or the cast throws. In two-axis mode
            // both components then get this same value.
            velocidad = ((float)notificacion.data);
			if (MovimientoEjeXeY) {
				GetComponent<Rigidbody2D> ().velocity = new Vector2 (velocidad, velocidad);
			} else if (MovimientoEjeX) {
				GetComponent<Rigidbody2D> ().velocity = new Vector2 (velocidad, 0);
			} else {
				GetComponent<Rigidbody2D> ().velocity = new Vector2 (0, velocidad);
			}
    }

    void Update()
    {

        // Counts every "BalaEnemigo" in the scene, not only bullets from this enemy.
        balasEnEscena = FindBalasEnemigos();

        
            // The angle is measured from the player to the enemy. About 90 degrees means the enemy
            // is almost straight above the player.
            angle = Mathf.Atan2 (transform.position.y - nave.transform.position.y, transform.position.x -
                nave.transform.position.x) * Mathf.Rad2Deg;

			// If the timer runs out while not lined up, nextFire stays in the past, so it fires as
			// soon as alignment and the cap allow.
			if(angle>89 && angle<91 && Time.time>nextFire && balasEnEscena<balasPermitidas)
			{
				Instantiate(bala,new Vector3(transform.position.x,transform.position.y-0.5f,transform.position.z+0.1f),Quaternion.identity);
				nextFire = Time.time + Random.Range(fireRatep,fireRatem);
			}
        // At the cap, a due shot is dropped and a new random delay of 2 to 6 seconds (defaults) is
        // scheduled instead.
        if(Time.time>nextFire && balasEnEscena >= balasPermitidas)
         {
                nextFire = Time.time + Random.Range(fireRatep,fireRatem);
         }

            if (disparado)
            {
                // Returns the sprite to white 0.06 seconds after the hit flash started.
                if(Time.time-tiempoSprite>=0.06)
                {
                    disparado = false;
                    GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
                }
            }
        // Kills are handled here, so the trigger cases that set vida only take effect on the next
        // Update.
        if (vida <= 0)
        {
             NotificationCenter.DefaultCenter().PostNotification(this, "incrementarPuntos", 5);
            Instantiate(efectoParticulas, transform.position, Quaternion.identity);
			gameObject.SetActive(false);
        }

		Vector2 puntoMinimo=Camera.main.ViewportToWorldPoint(new Vector2(0,0));
		Vector2 puntoMaximo=Camera.main.ViewportToWorldPoint(new Vector2(1,1));

		// The wrap uses the viewport's width and height. Only one axis is
		// corrected per frame.
		if(transform.position.x<puntoMinimo.x)
		{
			transform.position = new Vector3 (transform.position.x + (puntoMaximo.x - puntoMinimo.x), transform.position.y, transform.position.z);
		}
		else if(transform.position.x>puntoMaximo.x)
		{
			transform.position=new Vector3 (transform.position.x - (puntoMaximo.x - puntoMinimo.x), transform.position.y, transform.position.z);
		}
		else if(transform.position.y<puntoMinimo.y)
		{
			transform.position=new Vector3 (transform.position.x, transform.position.y + (puntoMaximo.y - puntoMinimo.y), transform.position.z);
		}
		else if(transform.position.y>puntoMaximo.y)
		{
			transform.position=new Vector3 (transform.position.x, transform.position.y - (puntoMaximo.y - puntoMinimo.y), transform.position.z);
		}
			
	
    }

    /// <summary>
    /// Damage is tag-based. "Bala" and "misil" are destroyed on contact, while "Bala2" stays in the
    /// scene.
    /// </summary>
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Bala")
        {
            vida -= 50;
            tiempoSprite = Time.time;
            GetComponent<SpriteRenderer>().color = new Color(1f, 0f, 0.6f, 1f);
                disparado = true;
            Destroy(other.gameObject);
            NotificationCenter.DefaultCenter().PostNotification(this, "HayBala");
        }
        if (other.gameObject.tag == "Bala2")
        {
            vida -= 100;
            tiempoSprite = Time.time;
            GetComponent<SpriteRenderer>().color = new Color(1f, 0f, 0.6f, 1f);
            disparado = true;
        }
        if (other.gameObject.tag == "misil")
        {
            vida -= 50;
            tiempoSprite = Time.time;
            GetComponent<SpriteRenderer>().color = new Color(1f, 0f, 0.6f, 1f);
            disparado = true;
            Destroy(other.gameObject);
        }
		if (other.gameObject.tag == "Player")
		{
			// Touching the player kills this enemy on the next Update, which still awards the 5
			// points.
			vida = 0;
		}
        if (other.gameObject.tag == "Meteorito")
        {
            // Meteorite contact deactivates the enemy at once and posts no points.
            Instantiate(efectoParticulas, transform.position, Quaternion.identity);
            gameObject.SetActive(false);
        }

    }

    //Metodo para contar las balas enemigas que hay en escena
    private int FindBalasEnemigos()
    {
        GameObject[] balasEnemigo;
        balasEnemigo = GameObject.FindGameObjectsWithTag("BalaEnemigo");
        return balasEnemigo.Length;
    }

    //Metodo para setear el numero de balas permitidas dependiendo del nivel actual
    private void ConfigurarSegunNivel()
    {
        // Wave 0 and waves 54 and 63 allow 12 bullets, and wave 67 allows 13. Every other wave,
        // including 1 to 5, allows 5.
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
            case 54:
                balasPermitidas = 12;
                break;
            case 63:
                balasPermitidas = 12;
                break;
            case 67:
                balasPermitidas = 13;
                break;
            default:
                balasPermitidas = 5;
                break;
        }
    }
}
