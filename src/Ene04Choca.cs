/*
 * An enemy that spawns at zero scale, waits a second, grows into view with a creation effect, and
 * only then starts moving sideways and shooting. The Start coroutine sets the wave-based bullet
 * cap, runs the growth, and finally registers for "velocidadEnemigo", sets the velocity and
 * cooldown and raises listoParaDisparar, which Update needs before it fires. Update fires when the
 * enemy is right above the player, handles the hit flash and death, and wraps the position across
 * the camera view. OnTriggerEnter2D applies damage by tag and turns the enemy back and down when
 * it meets side walls or another enemy.
 */
using UnityEngine;
using System.Collections;

public class Ene04Choca : MonoBehaviour {
	
	public int vida=50;
	public float velocidad=1f;
	public float fireRatep=2f;
	public float fireRatem=6f;
    public GameObject efectoParticulas;
    private float posicionY;
    public GameObject particulasCreacion;
    public GameObject bala;
    GameObject nave;
    float angle;
    float tiempoSprite;
    bool disparado;
    /// <summary>
    /// Holds 10 only until Start sets the real cooldown; firing is also blocked by
    /// listoParaDisparar until then.
    /// </summary>
    float nextFire=10;
    private int balasEnEscena;
    private int balasPermitidas;
    private int nivelActual;
    /// <summary>
    /// The growth loop adds 0.1 per step until it reaches this value, so 2.4 gives roughly 24 steps
    /// and a final scale near 2.4.
    /// </summary>
    public float tamanyoCrecimiento=2.4f;
    private float crecer;
    private bool listoParaDisparar;
    /// <summary>
    /// When false, side walls are ignored and the enemy only leaves the view through the wrap in
    /// Update.
    /// </summary>
    public bool chocaLaterales=true;
    public float bajar=0.6f;
    /// <summary>
    /// Multiplies the speed on every reversal; for example 1.2 turns a speed of 1 into −1.2 and
    /// then 1.44 on the next turn.
    /// </summary>
    public float aumentaVelocidad=1;

	// Use this for initialization
    void Awake(){
        // Awake runs before Start, so the enemy is invisible from its first frame until the growth
        // loop scales it up.
        GetComponent<Transform>().localScale = new Vector3(0, 0, 0);
    }
	/// <summary>
	/// Unity runs an IEnumerator Start as a coroutine, so the yields below spread the spawn
	/// sequence over several frames while Update is already running.
	/// </summary>
	IEnumerator Start () {
	nivelActual = GameObject.FindWithTag ("Emitter").GetComponent<Emitter> ().currentWave;
	
		ConfigurarSegunNivel();
        nave=GameObject.FindWithTag("Player");
        yield return new WaitForSeconds(1f);
        Instantiate(particulasCreacion, new Vector3(transform.position.x, transform.position.y, transform.position.z-0.1f), Quaternion.identity);
        for (float i = 0; i < tamanyoCrecimiento; i+=0.1f) {
            crecer+=0.1f;
            GetComponent<Transform>().localScale = new Vector3(crecer, crecer, 1.0f);
            // A 0.001 s wait resumes no sooner than the next frame, so growth moves on about one
            // step per frame.
            yield return new WaitForSeconds(0.001f);
            
        }
        // Shooting is enabled only 0.4 seconds after full size is reached, with the Rigidbody
        // velocity and the real cooldown.
        yield return new WaitForSeconds(0.4f);
		// Speed notifications posted before this point are not received, and no velocity is set
		// until the line below.
		NotificationCenter.DefaultCenter().AddObserver(this, "velocidadEnemigo");
        GetComponent<Rigidbody2D>().velocity = new Vector2(velocidad, 0);
        nextFire = Time.time + Random.Range(fireRatep, fireRatem);
        listoParaDisparar = true;
	}

	void velocidadEnemigo(Notification notificacion){
		velocidad = (float)notificacion.data;
		GetComponent<Rigidbody2D>().velocity = new Vector2(velocidad, 0);
	}
	// Update is called once per frame
	void Update () {
        balasEnEscena = FindBalasEnemigos();
        //cuando el enemigo pasa por delante del player se activa el timer de las balas
        angle=Mathf.Atan2(transform.position.y - nave.transform.position.y, transform.position.x - nave.transform.position.x) * Mathf.Rad2Deg;
        if(angle>89&&angle<91&&Time.time>nextFire&&balasEnEscena < balasPermitidas && listoParaDisparar){
            Instantiate(bala, new Vector3(transform.position.x, transform.position.y - 0.5f, transform.position.z+0.1f), Quaternion.identity);
            nextFire = Time.time+Random.Range(fireRatep,fireRatem);
        }
        if (Time.time > nextFire && balasEnEscena >= balasPermitidas) {
            nextFire = Time.time + Random.Range(fireRatep, fireRatem);
        }
        if(disparado&&(Time.time-tiempoSprite)>=0.06){
            disparado=false;
            GetComponent<SpriteRenderer>().color=new Color (1f, 1f, 1f, 1f);
        }
		// There is no once-only guard here; SetActive(false) stops Update, so the points and
		// particles are posted only once.
		if (vida <= 0) {
            NotificationCenter.DefaultCenter().PostNotification(this, "incrementarPuntos", 5);
            Instantiate(efectoParticulas, transform.position, Quaternion.identity);
            gameObject.SetActive(false);
        }

        //comportamiento de este enemigo al llegar al Limite con la camara
        Vector2 minimos = Camera.main.ViewportToWorldPoint(new Vector2(0, 0));

        Vector2 maximos = Camera.main.ViewportToWorldPoint(new Vector2(1, 1));
        // Wraps by the view's width or height, one axis per frame.
        if (transform.position.x < minimos.x){
            	
            // With a view spanning x from −5 to 5, an enemy at −5.2 moves by the width of 10 to
            // 4.8.
            transform.position = new Vector3(transform.position.x+(maximos.x-minimos.x),transform.position.y,transform.position.z); 	
        }
        else if (transform.position.x > maximos.x){
            	
            transform.position = new Vector3(transform.position.x-(maximos.x-minimos.x),transform.position.y,transform.position.z); 	
        }
        else if (transform.position.y < minimos.y){
            	
            transform.position = new Vector3(transform.position.x,transform.position.y+(maximos.y-minimos.y),transform.position.z); 	
        }
        else if (transform.position.y > maximos.y){
            	
            transform.position = new Vector3(transform.position.x,transform.position.y-(maximos.y-minimos.y),transform.position.z); 	

        }
    }
    void OnTriggerEnter2D(Collider2D other) {
        if (other.gameObject.tag == "Bala") {
            vida -= 50;
            tiempoSprite = Time.time;
            GetComponent<SpriteRenderer>().color = new Color (1f, 0f, 0.6f, 1f);
            disparado = true;
            Destroy(other.gameObject);
            NotificationCenter.DefaultCenter().PostNotification(this, "HayBala");
        }
        if (other.gameObject.tag == "Bala2") {
            vida -= 100;
            tiempoSprite = Time.time;
            GetComponent<SpriteRenderer>().color = new Color (1f, 0f, 0.6f, 1f);
            disparado = true;

        }
        if (other.gameObject.tag == "misil") {
            vida -= 50;
            tiempoSprite = Time.time;
            GetComponent<SpriteRenderer>().color = new Color (1f, 0f, 0.6f, 1f);
            disparado = true;
            Destroy(other.gameObject);
        }
        if (other.gameObject.tag == "Laterales"&&chocaLaterales) {

            // Lowers the enemy by bajar, then reverses and scales its speed by aumentaVelocidad.
            posicionY = GetComponent<Rigidbody2D>().transform.position.y-bajar;
            GetComponent<Rigidbody2D>().transform.position=new Vector2(GetComponent<Rigidbody2D>().transform.position.x,posicionY);
            velocidad=-(velocidad*aumentaVelocidad);
            GetComponent<Rigidbody2D>().velocity = new Vector2 (velocidad, 0);
        }
        // Bouncing off another enemy does the same turn and drop as a wall, only in the other
        // order; when both enemies run this handler, each one turns.
        if (other.gameObject.tag == "Enemigo") {

            velocidad=-(velocidad*aumentaVelocidad);
            GetComponent<Rigidbody2D>().velocity = new Vector2 (velocidad, 0);
            posicionY = GetComponent<Rigidbody2D>().transform.position.y-bajar;
            GetComponent<Rigidbody2D>().transform.position=new Vector2(GetComponent<Rigidbody2D>().transform.position.x,posicionY);
        }
        if (other.gameObject.tag == "Player") {
            // Setting health to zero makes the next Update post the points and deactivate the
            // enemy.
            vida = 0;
        }
        if (other.gameObject.tag == "Meteorito") {
            Instantiate(efectoParticulas, transform.position, Quaternion.identity);
            // A meteorite removes the enemy at once, with no points posted.
            gameObject.SetActive(false);
        }
	}

    private int FindBalasEnemigos() {
        GameObject[] balasEnemigos = GameObject.FindGameObjectsWithTag("BalaEnemigo"); //cuenta los componentes  con ese tag y los mete en un vector
        return balasEnemigos.Length;
    }

    /// <summary>
    /// Wave 0 allows 12 bullets, waves 1–5 allow 5, and any other wave allows 3.
    /// </summary>
    private void ConfigurarSegunNivel() {

        switch (nivelActual) {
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

            default:
                
                balasPermitidas = 3;

                break;
        }
    }
}
