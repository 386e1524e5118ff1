using UnityEngine;

/// <summary>
/// Spins at 25 degrees per second. Bala and Bala2 post HayBala, misil does not.
/// </summary>
public class GiroEscudo : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		GetComponent<Rigidbody2D>().transform.Rotate(0,0,Time.deltaTime*25);
	}
	
	void OnTriggerEnter2D(Collider2D other) {
		//Cuando choque con estos objetos
		if (other.gameObject.tag == "Bala") {
			Destroy(other.gameObject);
			NotificationCenter.DefaultCenter().PostNotification(this, "HayBala");
		}
		
		if (other.gameObject.tag == "Bala2") {
			Destroy(other.gameObject);
			NotificationCenter.DefaultCenter().PostNotification(this, "HayBala");
		}

		if(other.gameObject.tag == "misil"){
			Destroy(other.gameObject);
		}
		
	}
}
