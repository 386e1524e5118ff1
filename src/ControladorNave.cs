using UnityEngine;



/// <summary>
/// The player ship animates and clamps its horizontal position each frame and picks up power-ups.
/// On a damaging contact it loses a life and blinks invulnerable for 4 s, or at zero lives shuts
/// itself and its power-up objects down. It reports hits, extra lives and death through
/// NotificationCenter messages and listens for continuar and addVidaNave to restore lives. The
/// bubble trap is shared with Burbuja: this class disables the joystick when the ship is trapped,
/// and Burbuja enables it again.
/// </summary>
public class ControladorNave : MonoBehaviour {

    //Juego
    public ControladorJuego juego;
    /// <summary>
    /// The ship's own life count, kept apart from juego.vidas; both start at 3, and continuar
    /// resets both.
    /// </summary>
    private int vidasNave = 3;
    public Disparar disparo;
	private Animator animator;

    /// <summary>
    /// Allows one life to be taken per blink period; it is set again only when blinking ends.
    /// </summary>
    bool quitarVida = true;

    //Parpadeo
    public bool naveParpadea;
    public float tiempoParpadeo;
    private float tiempoParpadeando;

    //Movimiento
    private float dist;
    private float leftBorder;
    private float rightBorder;
    bool cambiar = true;

    //Powerups
    public GameObject escudo;
    public GameObject burbuja;
    GameObject joystickNave;
    //Powerup escudo
    public GameObject sonidoDesactivacionEscudo;

    //Powerup misiles
    public GameObject barraMisiles;

    //Powerup laser
    public GameObject barraLaser;



	// Use this for initialization
	void Start () {

		animator = GetComponent<Animator>();
        NotificationCenter.DefaultCenter().AddObserver(this, "continuar");
        NotificationCenter.DefaultCenter().AddObserver(this, "addVidaNave");


        // With sounds off, the ship's audio source is paused at start.
        if (EstadoJuego.estadoJuego.sonidos == 0)
        {

            GetComponent<AudioSource>().Pause();
        }

        
    }

    void continuar(Notification notificacion)
    {

        naveParpadea = true;
        // Restarts the 4 s blink window, so the ship cannot be hit right after a continue.
        tiempoParpadeo = Time.time;
        vidasNave = 3;
        juego.vidas = 3;

    }

    void addVidaNave(Notification notificacion)
    {
        vidasNave++;


    }

    // Update is called once per frame
    void Update()
    {
		//Animaciones
		float h = ETCInput.GetAxis("Horizontal");



		if (h < 0)
		{
			// Animator direction values: 1 when moving left, 2 when moving right, 0 when the axis
			// reads exactly zero.
			animator.SetInteger("direccion", 1);
		}
		if (h > 0)
		{
			animator.SetInteger("direccion", 2);
		}
		if (h == 0)
		{
			animator.SetInteger("direccion", 0);
		}



		//Movimiento
		dist = (transform.position-Camera.main.transform.position).z;
		// Viewport x 0 and 1 at the ship's depth give the screen edges in world units; each is
		// pulled 0.6 units inward before the position is clamped.
		leftBorder = Camera.main.ViewportToWorldPoint(new Vector3(0, 0, dist)).x + 0.6f;
		rightBorder = Camera.main.ViewportToWorldPoint(new Vector3(1, 0, dist)).x - 0.6f;
        

        transform.position = new Vector3(Mathf.Clamp(transform.position.x, leftBorder, rightBorder), transform.position.y, transform.position.z);

        //Parpadeo
        if (naveParpadea == true && (Time.time - tiempoParpadeo) <= 4f)
        {
            // For up to 4 s after tiempoParpadeo the collider is off, so no hits register. The
            // sprite shows the pink tint for 0.1 s, then white for one frame, then the tint again.
            GetComponent<PolygonCollider2D>().enabled = false;

            if (cambiar == true)
            {
                tiempoParpadeando = Time.time;
                GetComponent<SpriteRenderer>().color = new Color(1, 0, 0.6f, 1);
                cambiar = false;
            }
            if ((Time.time - tiempoParpadeando) >= 0.1)
            {
                GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
                cambiar = true;
            }
        }
        else
        {
            // Outside the blink window everything returns to normal, and quitarVida is rearmed for
            // the next hit.
            GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
            GetComponent<PolygonCollider2D>().enabled = true;
            cambiar = true;
            naveParpadea = false;
            quitarVida = true;
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        // Shield pickup: the pickup is destroyed, and the shield object and its deactivation sound
        // object are switched on.
        if (other.gameObject.tag == "escudo")
        {
            Destroy(other.gameObject);
            escudo.SetActive(true);
            sonidoDesactivacionEscudo.SetActive(true);
        }

        // A bubble shot encloses the ship and turns off the joystick's horizontal axis and the
        // joystick itself, so movement stays blocked until Burbuja re-enables them.
        if (other.gameObject.tag == "BalaBurbuja")
        {
            Destroy(other.gameObject);
            burbuja.SetActive(true);
            //Desactivar joystick
            GameObject.FindWithTag("Joystick").GetComponent<ETCJoystick>().axisX.enable = false;
            GameObject.FindWithTag("Joystick").GetComponent<ETCJoystick>().activated = false;

        }

        // The shot power-ups only set flags on Disparar; these pickup objects are not destroyed
        // here.
        if (other.gameObject.tag == "BonusDisparo")
        {
            disparo.disparoAbanico = true;
        }

        if (other.gameObject.tag == "PowerUpDisparoDoble")
        {
            disparo.disparoDoble = true;
        }

        // ExtraLife raises the ship's own count and posts addVida.
        if (other.gameObject.tag == "ExtraLife")
        {
            Destroy(other.gameObject);
            vidasNave++;
            //Avisar a vidas controller para añadir
            NotificationCenter.DefaultCenter().PostNotification(this, "addVida");

        }

        // Any damaging tag clears both shot power-ups, and the sound plays on every such contact
        // even when no life is taken.
        if (other.gameObject.tag == "escudoEnemigo" || other.gameObject.tag == "Bala" || other.gameObject.tag == "Meteorito" 
            || other.gameObject.tag == "BalaEnemigo" || other.gameObject.tag == "BalaDirigida" || other.gameObject.tag == "BalaAbanico" ||
            other.gameObject.tag == "Enemigo")
        {

            //Perder power ups de disparo
            disparo.disparoAbanico = false;
            disparo.disparoDoble = false;

            if (EstadoJuego.estadoJuego.sonidos == 1)
            {
                GetComponent<AudioSource>().Play();
            }
            // Only the first contact in a blink period costs a life; for example, three separate
            // hits from 3 lives leave 0 and end the ship.
            if (quitarVida == true)
            {
                quitarVida = false;

                vidasNave--;
                NotificationCenter.DefaultCenter().PostNotification(this, "naveAlcanzada");
            }
            // The death check runs on every damaging contact, so a contact at 0 lives goes
            // straight to the shutdown branch.
            if (vidasNave > 0)
            {
                naveParpadea = true;
                tiempoParpadeo = Time.time;

            }
            else
            {
                // Death posts haMuerto and deactivates the ship with its laser bar, missile bar,
                // bubble and shield. It also re-enables the joystick, which the bubble may have
                // disabled.
                NotificationCenter.DefaultCenter().PostNotification(this, "haMuerto");
                gameObject.SetActive(false);

                //Desactivar barras, burbuja y escudo
                barraLaser.SetActive(false);
                barraMisiles.SetActive(false);
                burbuja.SetActive(false);
                escudo.SetActive(false);

                //Activar joystick
                GameObject.FindWithTag("Joystick").GetComponent<ETCJoystick>().axisX.enable = true;
                GameObject.FindWithTag("Joystick").GetComponent<ETCJoystick>().activated = true;
            }
        }


    }
}
