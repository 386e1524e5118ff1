using UnityEngine;

/// <summary>
/// Meteor with a random velocity that wraps around the screen edges. Any hit splits it into two
/// meteoritoMenor.
/// </summary>
public class Meteo02NoDestruye : MonoBehaviour
{
	//Explosión del meteorito
	public GameObject explosion;
	
	//Dos meteoritos menores al estallar
	public GameObject meteoritoMenor;
	
	//Min y max para las velocidades
	private Vector2 min,max;
	
	//Velocidad en X e Y
	public float velocidadX = 3f;
	public float velocidadY = 3f;
	
	//Rotar el meteorito
	float tiempoFlip;
	bool cambiarFlip=true;
	
	/// <summary>
	/// Random values here replace the inspector velocities. Each axis falls in -4 to 4, so it can
	/// be near zero.
	/// </summary>
	void Awake(){ 
		velocidadX = Random.Range(-4.0f,4.0f); 
		velocidadY = Random.Range(-4.0f,4.0f); 
		// Bounds are read once, so later camera movement is not followed.
		min = Camera.main.ViewportToWorldPoint(new Vector2(0, 0)); 
		max = Camera.main.ViewportToWorldPoint(new Vector2(1, 1)); 
	}

	// Use this for initialization
	void Start ()
	{ 
		tiempoFlip=Time.time;
		
		//Velocidad inicial
		GetComponent<Rigidbody2D>().velocity = new Vector2(velocidadX,velocidadY); 
	}
	
	// Update is called once per frame
	void Update ()
	{ 
		//Rotar el meteorito
		if ((Time.time - tiempoFlip) >= 0.15) {
			// Toggles flipX every 0.15 s to fake rotation.
			if(cambiarFlip){
				tiempoFlip=Time.time;
				GetComponent<SpriteRenderer>().flipX = true;
				cambiarFlip=false;
			}else{
				tiempoFlip=Time.time;
				GetComponent<SpriteRenderer>().flipX = false;
				cambiarFlip=true;
			}
		}
		
		//Controlar en caso de que se salga de potisione y aparezca en la otra 
		if (transform.position.x < min.x) {
			// The jump is the width across and the height up or down, taken from min and max. Only
			// one axis is corrected per frame, so a corner exit takes two frames.
			transform.position = new Vector3(transform.position.x + (max.x - min.x), transform.position.y, transform.position.z);
		}else if (transform.position.x > max.x) { 
			transform.position = new Vector3(transform.position.x - (max.x - min.x), transform.position.y, transform.position.z); 
		} else if (transform.position.y < min.y) { 
			transform.position = new Vector3(transform.position.x , transform.position.y + (max.y - min.y), transform.position.z); 
		} else if (transform.position.y > max.y) { 
			transform.position = new Vector3(transform.position.x , transform.position.y - (max.y - min.y), transform.position.z); 
		}
	}
	
	void OnTriggerEnter2D(Collider2D other) { 
		
		//Si choca con una bala estalla en dos meteoritos menores y la bala rebota
		if (other.gameObject.tag == "Bala") { 
			// Both pieces spawn at the same point. Destroy is deferred to the end of the frame, so
			// the bounce below still runs. It sends the bullet back at 70 percent of its speed.
			Instantiate(explosion ,transform.position, Quaternion.identity);
			Instantiate(meteoritoMenor ,new Vector3(transform.position.x,transform.position.y,transform.position.z), Quaternion.identity);
			Instantiate(meteoritoMenor ,new Vector3(transform.position.x,transform.position.y,transform.position.z), Quaternion.identity);
			Destroy(gameObject);
			other.gameObject.GetComponent<Rigidbody2D>().velocity*=-0.7f;
			}
			
		//Destruir meteoritos
		if(other.gameObject.tag == "Bala2"){
			// Bala2 is not destroyed and keeps going.
			Instantiate(explosion, transform.position, Quaternion.identity);
			Instantiate(meteoritoMenor, new Vector3(transform.position.x,transform.position.y,transform.position.z), Quaternion.identity);
			Instantiate(meteoritoMenor, new Vector3(transform.position.x,transform.position.y,transform.position.z), Quaternion.identity);
			Destroy(gameObject);
		}
		
		//Controlar cuando choca con un misil 
		if(other.gameObject.tag == "misil"){ 
			Destroy(other.gameObject); 
			Instantiate(explosion ,transform.position, Quaternion.identity);
			Instantiate(meteoritoMenor ,new Vector3(transform.position.x,transform.position.y,transform.position.z), Quaternion.identity);
			Instantiate(meteoritoMenor ,new Vector3(transform.position.x,transform.position.y,transform.position.z), Quaternion.identity);
			Destroy(gameObject);
		}
		
		//Escudo
		if(other.gameObject.tag == "escudo"){
			// The shield is deactivated, not destroyed.
			other.gameObject.SetActive(false);
			Instantiate(explosion ,transform.position, Quaternion.identity);
			Instantiate(meteoritoMenor ,new Vector3(transform.position.x,transform.position.y,transform.position.z), Quaternion.identity);
			Instantiate(meteoritoMenor ,new Vector3(transform.position.x,transform.position.y,transform.position.z), Quaternion.identity);
			Destroy(gameObject);
		}
		
		// The player also splits the meteor.
		if(other.gameObject.tag == "Player") { 
			Instantiate(explosion ,transform.position, Quaternion.identity);
			Instantiate(meteoritoMenor ,new Vector3(transform.position.x,transform.position.y,transform.position.z), Quaternion.identity);
			Instantiate(meteoritoMenor ,new Vector3(transform.position.x,transform.position.y,transform.position.z), Quaternion.identity);
			Destroy(gameObject);
		}
		
	} 
} //Fin Clase
