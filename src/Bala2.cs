/*
 * Fires a piercing player bullet that counts the enemies it passes through and pays rewards when
 * it leaves the screen. OnTriggerEnter2D counts each enemy hit and stores where it was. Update
 * then checks the count on exit and spawns pickups at the last enemy's position.
 */
using UnityEngine;

public class Bala2 : MonoBehaviour
{
	public float velocidadBala = 8f;
	public int enemigosMuertos;
	private float posicionX;
	private float posicionY;
	private float posicionZ;
	public GameObject bonus;
	public GameObject escudo;
	public GameObject bonusBalasAbanico;
	public GameObject vidaExtra;
	public GameObject bonusDisparoDoble;
	private int escudoOdisparo;

	void Start ()
	{
		// The "Bonus" notification is posted on every shot, before any hit.
		NotificationCenter.DefaultCenter().PostNotification(this, "Bonus");
		GetComponent<Rigidbody2D>().velocity = new Vector2(0, velocidadBala);
		if (EstadoJuego.estadoJuego.sonidos == 0){
        GetComponent<AudioSource>().Pause();
    }
	}
	
	// Update is called once per frame
	void Update ()
	{
		Vector2 bordeInf = Camera.main.ViewportToWorldPoint(new Vector2(0, 0));
		Vector2 bordeSup = Camera.main.ViewportToWorldPoint(new Vector2(1, 1));
		if (transform.position.x < bordeInf.x || transform.position.x > bordeSup.x || transform.position.y < bordeInf.y || transform.position.y > bordeSup.y)
		{ 
			// The reward tiers overlap. For example, 9 kills posts points with 9, spawns a bonus,
			// and also spawns one random pickup. 12 or more kills adds an extra life instead of a
			// random pickup.
			if (enemigosMuertos >= 2){
            NotificationCenter.DefaultCenter().PostNotification(this, "incrementarPuntosconBonus", enemigosMuertos);
			// Pickups use the last enemy's position, moved 4 units toward the camera on z.
			Instantiate (bonus, new Vector3(posicionX, posicionY, posicionZ - 4f), Quaternion.identity);
			}
			if (enemigosMuertos >= 8 && enemigosMuertos < 12){
				// The integer overload excludes the upper bound, so it returns 0, 1 or 2, one for
				// each pickup.
				escudoOdisparo = Random.Range (0,3);
				Debug.Log ("ESCUDOoDISPARO: " + escudoOdisparo);
				if (escudoOdisparo == 0){
					Instantiate (escudo, new Vector3(posicionX, posicionY, posicionZ - 4f), Quaternion.identity);
				}else if (escudoOdisparo == 1){
					Instantiate (bonusBalasAbanico, new Vector3(posicionX, posicionY, posicionZ - 4f), Quaternion.identity);
				}else if (escudoOdisparo == 2){
					Instantiate (bonusDisparoDoble, new Vector3(posicionX, posicionY, posicionZ - 4f), Quaternion.identity);
				}
			} 
			if (enemigosMuertos >= 12){
				Instantiate (vidaExtra, new Vector3(posicionX, posicionY, posicionZ - 4f), Quaternion.identity);
			}
			// Rewards are paid only here, when the bullet leaves the screen.
			Destroy(gameObject);
		}
	}
	void OnTriggerEnter2D(Collider2D other) {
		if (other.gameObject.tag == "Enemigo"){
			enemigosMuertos++;
			posicionX = other.gameObject.transform.position.x;
			posicionY = other.gameObject.transform.position.y;
			posicionZ = other.gameObject.transform.position.z;
		}
	}
}
