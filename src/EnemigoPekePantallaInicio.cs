/*
 * Sends a title-screen sprite diagonally down-right at (3, -3) and toggles flipX every 0.15
 * seconds to animate it.
 */
using UnityEngine;

public class EnemigoPekePantallaInicio : MonoBehaviour {

	
	private float tiempoFlip;
	private bool cambiarFlip = true;

	
	void Start () {

		GetComponent<Rigidbody2D> ().velocity = new Vector2(3, -3);

	}
	
	void Update () {

		
		// The timer starts at 0, so the first flip comes once Time.time reaches 0.15.
		if ((Time.time - tiempoFlip) >= 0.15) {
			
			if(cambiarFlip){
				tiempoFlip = Time.time;
				GetComponent<SpriteRenderer>().flipX = true;
				cambiarFlip = false;
			}
			else{
				tiempoFlip = Time.time;
				GetComponent<SpriteRenderer>().flipX = false;
				cambiarFlip = true;
			}
		}
	}
}
