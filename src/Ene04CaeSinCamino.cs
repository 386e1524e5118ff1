/*
 * An enemy that moves sideways on its Rigidbody2D and drops a bullet whenever it passes right
 * above the player. Start reads the current wave from the object tagged "Emitter", picks a
 * scene-wide bullet cap, sets the starting velocity and first cooldown, and subscribes to
 * "velocidadEnemigo" speed changes. Update counts the "BalaEnemigo" objects, fires, clears the hit
 * flash and, once health runs out, switches to a swaying fall until the enemy leaves the view.
 * OnTriggerEnter2D lowers health by tag and reverses direction on side walls, so all damage is
 * acted on in the following Update.
 */
using UnityEngine;

public class Ene04CaeSinCamino : MonoBehaviour {

	/// <summary>
	/// Starts at 50, so a single "Bala" or "misil" hit (50) or one "Bala2" hit (100) is enough to
	/// kill.
	/// </summary>
	private int vida=50;
	public float velocidad=1f;
	public float fireRatep=2f;
	public float fireRatem=6f;
    public GameObject efectoParticulas;
    private float posicionY;
    public GameObject bala;
    GameObject nave;
    float angle;
    float tiempoSprite;
    bool disparado;
    float nextFire;
    private int balasEnEscena;
    private int balasPermitidas;
    private bool ahoraSi=true;
    private int numeroDeAnimaciones=4;
    public bool estaCayendo;
    float timeCounter=0; 
    float speed = 4;
    float amplitudX = 2.5f;
    public bool tieneCamino;
    int nivelActual;
   
	
	// Use this for initialization
	void Start () {
	nivelActual = GameObject.FindWithTag ("Emitter").GetComponent<Emitter> ().currentWave;
	
		ConfigurarSegunNivel();
		GetComponent<Rigidbody2D>().velocity = new Vector2(velocidad, 0);
        nave=GameObject.FindWithTag("Player");
        nextFire = Time.time+Random.Range(fireRatep,fireRatem);

		NotificationCenter.DefaultCenter().AddObserver(this, "velocidadEnemigo");
	}

	/// <summary>
	/// Called through the notification centre with a float payload; it replaces the speed and
	/// restarts horizontal motion at once, discarding any reversal from an earlier wall bounce.
	/// </summary>
	void velocidadEnemigo(Notification notificacion){
		velocidad = (float)notificacion.data;
		GetComponent<Rigidbody2D>().velocity = new Vector2(velocidad, 0);
	}
	// Update is called once per frame
	void Update () {
        balasEnEscena = FindBalasEnemigos();
        // Atan2 of the offset from player to enemy gives 90 degrees when the enemy is straight
        // above; with a height gap of 10 units, the 89–91 window allows about ±0.17 units of
        // horizontal offset.
        angle=Mathf.Atan2(transform.position.y - nave.transform.position.y, transform.position.x - nave.transform.position.x) * Mathf.Rad2Deg;
	// Fires only inside the 89 to 91 degree window, after the cooldown, while the scene holds
	// fewer enemy bullets than the wave allows, and never once falling.
	if(angle>89&&angle<91&&Time.time>nextFire&&balasEnEscena < balasPermitidas&&!estaCayendo){
            Instantiate(bala, new Vector3(transform.position.x, transform.position.y - 0.5f, transform.position.z+0.1f), Quaternion.identity);
            nextFire = Time.time+Random.Range(fireRatep,fireRatem);
        }
        // When the cap is full the cooldown is re-rolled rather than left expired, so a shot can't
        // fire the instant one bullet leaves the scene.
        if (Time.time > nextFire && balasEnEscena >= balasPermitidas) {
            nextFire = Time.time + Random.Range(fireRatep, fireRatem);
        }
        // Restores the normal colour once at least 0.06 s have passed since the last hit.
        if(disparado&&(Time.time-tiempoSprite)>=0.06){
            disparado=false;
            GetComponent<SpriteRenderer>().color=new Color (1f, 1f, 1f, 1f);
        }
		// The estaCayendo guard makes the particles, path stop and 5-point award happen only once,
		// even if later hits push vida lower.
		if (vida <= 0 && !estaCayendo) {
            Instantiate(efectoParticulas, transform.position, Quaternion.identity);


            estaCayendo = true;
            // Guarded because GetComponent returns null when no bezierMove is attached.
            if (tieneCamino) {
                GetComponent<SWS.bezierMove>().Stop();
            }
            NotificationCenter.DefaultCenter().PostNotification(this, "incrementarPuntos", 5);
        }
        if (estaCayendo) {
            // timeCounter grows by 4 per second, so x = cos(timeCounter) × 2.5 sways between −2.5
            // and 2.5 with a period of about 1.57 s, while the fall speed stays fixed at −4; this
            // is set every frame, overriding any other velocity change.
            timeCounter += Time.deltaTime * speed;
            float x = Mathf.Cos(timeCounter) * amplitudX;
            GetComponent<Rigidbody2D>().velocity = new Vector2(x, -4);
            if (ahoraSi) {
                Instantiate(efectoParticulas, transform.position, Quaternion.identity);
                ahoraSi = false;
            }
            // Counts frames between particle bursts: with the counter starting at 4, bursts come
            // on frames 1, 5, 8, 11… of the fall, so the first gap is four frames and the later
            // gaps three.
            numeroDeAnimaciones -= 1;
            if (numeroDeAnimaciones == 0) {
                numeroDeAnimaciones = 3;
                ahoraSi = true;
            }
            Vector2 minimos = Camera.main.ViewportToWorldPoint(new Vector2(0, 0));
            Vector2 maximos = Camera.main.ViewportToWorldPoint(new Vector2(1, 1));

            // Only the vertical bounds are checked, and the object is deactivated rather than
            // destroyed.
            if (transform.position.y < minimos.y || transform.position.y > maximos.y) {
                gameObject.SetActive(false);

            }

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
        if (other.gameObject.tag == "Laterales") {
            // Drops the enemy 0.5 units and negates its speed; multiplying by 1f leaves the
            // magnitude unchanged.
            posicionY = GetComponent<Rigidbody2D>().transform.position.y-0.5f;
            GetComponent<Rigidbody2D>().transform.position=new Vector2(GetComponent<Rigidbody2D>().transform.position.x,posicionY);
            velocidad=-(velocidad*1f);
            GetComponent<Rigidbody2D>().velocity = new Vector2 (velocidad, 0);
        }
        if (other.gameObject.tag == "Player") {
            // Health goes straight to zero, so the next Update starts the fall and awards the
            // points.
            vida = 0;
        }
        if (other.gameObject.tag == "Meteorito") {
            Instantiate(efectoParticulas, transform.position, Quaternion.identity);
            // A meteorite deactivates the enemy at once, with no fall and no points.
            gameObject.SetActive(false);

        }
	}
    /// <summary>
    /// FindGameObjectsWithTag returns only active objects, so the count, and with it the cap, is
    /// shared by every enemy whose bullets carry this tag.
    /// </summary>
    private int FindBalasEnemigos() {
        GameObject[] balasEnemigos = GameObject.FindGameObjectsWithTag("BalaEnemigo"); //cuenta los componentes  con ese tag y los mete en un vector
        return balasEnemigos.Length;
    }
    /// <summary>
    /// Maps the wave index to the bullet cap; for example wave 23 gives 12, and an unlisted wave
    /// such as 7 falls to the default of 6.
    /// </summary>
    private void ConfigurarSegunNivel() {
        switch (nivelActual) {
            case 0:
                balasPermitidas = 6;
	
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
            case 8:
                balasPermitidas = 8;
                break;
            case 23:
                balasPermitidas = 12;
                break;
            case 25:
                balasPermitidas = 9;
                break;

            default:
                balasPermitidas = 6;

                break;
        }
    }
}
