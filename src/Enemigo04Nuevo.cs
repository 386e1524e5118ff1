using UnityEngine;
using System.Collections;

/// <summary>
/// Enemy that grows in from zero scale, then moves sideways. At a side wall it steps down by bajar
/// and reverses. It fires only when the ship is almost straight below, and only while the scene
/// holds fewer enemy bullets than the wave allows.
/// </summary>
public class Enemigo04Nuevo : MonoBehaviour
{
	//Vida inicial
	public int vida = 50;
	
	//Velocidad del enemigo
	public float velocidad=1;
	
	//Boolean para saber si el enemigo chocara con los laterales
	//En según que niveles no se quiere que choque;
	public bool chocarLaterales=true;
	
	//Si es en true, tiene que cambiar su coordenada y a mayor para que no cambie indefinidamente la dirección
	public float bajar=0.5f;
	
	//Variable velocidad de disparo
	public float fireRatep=2;

	public float fireRatem=6;
	
	//Efecto de partículas al destruirse
	public GameObject efectoParticulas;
	
	//Controlar el disparo del Enemigo
	//Last Target el enemigo, entre el enemigo y la nave va a haber un angulo
	//angulo controlar que la nave esta debajo del enemigo, que se alinea de forma vertical
	//nextFire para disparar cada x tiempo----->Cuando se dispara mas al final de la pantalla que dispara más 
	private float nextFire=10;
	
	//Variable tamanyo
	public float tamanyoCrecimiento=2.4f;
	
	public GameObject particulasCreacion;
	
	//Posición Y
	private float posicionY;
	
	//Bala
	public GameObject bala;
	
	//Nave
	private GameObject nave;
	
	//angle
	private float angle;
	
	//Sprite
	private float tiempoSprite;
	
	//Controlar color
	private bool disparado;
	
	//Balas que hay en escena
	private int balasEnEscena;
	
	//Balas que se pueden crear
	private int balasPermitidas;
	
	//Nivel actual
	private int nivelActual;
	
	//Cuando crece
	private float crecer;
	
	//listo para disparar
	private bool listoParaDisparar;
	
	
	/// <summary>
	/// Zero scale keeps it invisible until the growth loop in Start scales it up.
	/// </summary>
	void Awake(){
		//Tamaño a 0
		GetComponent<Transform>().localScale = new Vector3(0.0f, 0.0f, 0.0f);
	}
	
	// Use this for initialization
	IEnumerator Start ()
	{
		
		//Nivel actual
		nivelActual = GameObject.FindWithTag("Emitter").GetComponent<Emitter>().currentWave;
		
		//Inicializar las balas que el enemigo abra que crear
		ConfigurarSegunNivel();
		
		//Hacemos referencia a la nave
		nave = GameObject.FindWithTag("Player");
		
		// The ship reference and the bullet cap are set before this wait, so Update can use them
		// from the first frame.
		yield return new WaitForSeconds(1.0f); 
		
		//Efecto creación
		Instantiate(particulasCreacion ,new Vector3(transform.position.x,transform.position.y,transform.position.z-0.1f),Quaternion.identity);
		
		//Crecimiento del enemigo
		float crearTamanyo;
		// Steps of 0.1 up to tamanyoCrecimiento: 2.4 gives about 24 steps, ending near scale 2.4.
		// A 0.001 s wait is shorter than a frame, so each step takes one frame.
		for(crearTamanyo=0;crearTamanyo<tamanyoCrecimiento;crearTamanyo+=0.1f){
			crecer+=0.1f;
			GetComponent<Transform>().localScale = new Vector3(crecer, crecer,1);
			yield return new WaitForSeconds(0.001f);
		}
		
		//Empieza a andar
		if(listoParaDisparar==false){
			listoParaDisparar=true;
		}
		yield return new WaitForSeconds(0.4f);
		
		// Registered only after growth, so speed notifications posted before this point are not
		// received.
		NotificationCenter.DefaultCenter().AddObserver(this, "velocidadEnemigo");
		
		//Velocidad
		GetComponent<Rigidbody2D>().velocity = new Vector2(velocidad, 0f);
		
		//Primer disparo tras un tiempo aleatorio
		nextFire = Time.time+Random.Range(fireRatep, fireRatem);
	}
	
	/// <summary>
	/// The posted data must be a boxed float, or the cast throws. Its sign sets the direction, so a
	/// posted 2 always sends the enemy right.
	/// </summary>
	void velocidadEnemigo(Notification notificacion){
		velocidad = (float)(notificacion.data);
		GetComponent<Rigidbody2D>().velocity = new Vector2(velocidad, 0f);
	}
	
	// Update is called once per frame
	void Update ()
	{
		//Balas que hay en escena
		balasEnEscena = FindBalasEnemigos();
		
		//Vector de la posicion a la nave
		angle = Mathf.Atan2((transform.position.y-nave.transform.position.y),(transform.position.x-nave.transform.position.x)) * Mathf.Rad2Deg;
		
		//Si el angulo esta entre esos valores, la nave estará debajo del enemigo (ángulo un poco influenciado por la posición del jugador)
		if(angle>89&&angle<91&&Time.time > nextFire && balasEnEscena<balasPermitidas && listoParaDisparar==true){
			// Atan2 of enemy minus ship gives 90 degrees when the ship is straight below. The 89
			// to 91 window is one degree either side, so at 5 units of height the ship must be
			// within about 0.09 units in x. The bullet spawns 0.5 below the enemy and 0.1 further
			// back in z.
			Instantiate(bala ,new Vector3(transform.position.x,transform.position.y-0.5f,transform.position.z+0.1f),Quaternion.identity);
			nextFire=Time.time+Random.Range(fireRatep, fireRatem);
		}
		
		//Si se han disparado todas las balas, se esta esperando a que el jugador acierte en alguna o esta destruido
		if(Time.time > nextFire && balasEnEscena>=balasPermitidas){
			// When the cap is full, the timer restarts, so the next shot waits a fresh random
			// delay after bullets clear.
			nextFire=Time.time+Random.Range(fireRatep, fireRatem);
		}
		
		// Hit tint lasts 0.06 s, then the sprite returns to white.
		if(disparado && (Time.time - tiempoSprite >= 0.06)){
			disparado=false;
			GetComponent<SpriteRenderer>().color = Color.white;
		}
		
		//Si la vida es 0 lo destruimos
		if(vida<=0){
			// Deactivating stops Update, so the 5 points are posted once per death.
			NotificationCenter.DefaultCenter().PostNotification(this, "incrementarPuntos", 5);
			Instantiate(efectoParticulas,transform.position,Quaternion.identity);
			gameObject.SetActive(false);
		}
		
		// The vertical off-screen check runs only when chocarLaterales is set.
		if(chocarLaterales){
			//Límites visibles de la cámara
			Vector2 pos_down = Camera.main.ViewportToWorldPoint(new Vector2(0,0));
		    Vector2 pos_top = Camera.main.ViewportToWorldPoint(new Vector2(1,1));
			
			//Destruimos objetos
			if(transform.position.y<pos_down.y || transform.position.y>pos_top.y){
				gameObject.SetActive(false);
			}
		}
		
	}
	
	//Choque con (bala, nave y laterales);
	void OnTriggerEnter2D(Collider2D other) 
	{
		// With the default vida of 50, one Bala kills. Bala2 costs 100 and is not destroyed here,
		// so it carries on.
		if(other.gameObject.tag == "Bala"){
			vida-=50;
			tiempoSprite=Time.time;
			GetComponent<SpriteRenderer>().color = new Color(1,0,0.6f,1);
			disparado=true;
			Destroy(other.gameObject);
			NotificationCenter.DefaultCenter().PostNotification(this, "HayBala");
		}
		
		if(other.gameObject.tag == "Bala2"){
			vida-=100;
			tiempoSprite=Time.time;
			GetComponent<SpriteRenderer>().color = new Color(1,0,0.6f,1);
			disparado=true;
		}
		
		if(other.gameObject.tag == "misil"){
			vida-=50;
			tiempoSprite=Time.time;
			GetComponent<SpriteRenderer>().color = new Color(1,0,0.6f,1);
			disparado=true;
			Destroy(other.gameObject);
		}
		
		//Entrar en colisión para que eso pueda pasar
		if(other.gameObject.tag == "Laterales"&&chocarLaterales==true){
			// Stepping down on each wall hit keeps the enemy from bouncing at the same height. The
			// speed magnitude is kept.
			posicionY = GetComponent<Rigidbody2D>().transform.position.y-bajar;
			GetComponent<Rigidbody2D>().transform.position= new Vector2(GetComponent<Rigidbody2D>().transform.position.x,posicionY);
			velocidad=-velocidad*1;
			GetComponent<Rigidbody2D>().velocity = new Vector2(velocidad, 0f);
		}
		
		if(other.gameObject.tag == "Player"){
			// The kill is handled in the next Update, so points are still awarded. A meteor hit
			// gives none.
			vida=0;
		}
		
		//Colisión con el meteorito
		if(other.gameObject.tag == "Meteorito"){
			Instantiate(efectoParticulas,transform.position,Quaternion.identity);
			gameObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// Counts every active enemy bullet in the scene, so the cap is shared by all enemies.
	/// </summary>
	int FindBalasEnemigos() {
        GameObject[] balasEnemigos = GameObject.FindGameObjectsWithTag("BalaEnemigo");
        return (balasEnemigos.Length);
    }
	
	/// <summary>
	/// Waves not listed here allow 3 bullets.
	/// </summary>
	void ConfigurarSegunNivel() {
        switch (nivelActual) {
            case 0: 
                balasPermitidas = 5; 
				break;
			case 1: 
                balasPermitidas = 5; 
				break;
			case 2: 
                balasPermitidas = 5; 
				break;
			case 3: 
                balasPermitidas = 8; 
				break;
			case 4: 
                balasPermitidas = 5; 
				break;
			case 5: 
                balasPermitidas = 5; 
				break;
			//Jefes
			case 50: 
                balasPermitidas = 9; 
				break;
			case 65: 
                balasPermitidas = 6; 
				break;
			case 70: 
                balasPermitidas = 13; 
				break;
			
            default: 
                balasPermitidas = 3; 
				break;
        }
    }
} //Fin Clase
