/*
 * Bobs a title-screen sprite up and down by reversing its vertical velocity once more than a
 * second has passed, while toggling flipX every 0.15 seconds to animate it.
 */
using UnityEngine;

public class EnemigoGrandePantallaInicio : MonoBehaviour {

	
	private float tiempoFlip;
	private float tiempoMovimiento;
	private bool cambiarFlip = true;

	private float velocidadY = 1f;

	void Start () {
		tiempoFlip = Time.time;
		tiempoMovimiento = Time.time;
		GetComponent<Rigidbody2D> ().velocity = new Vector2(0, velocidadY);

	}

	void Update () {
		if ((Time.time - tiempoMovimiento) >  1f) {
			tiempoMovimiento = Time.time;
			// Each reversal keeps the speed: 1 becomes -1 and then 1 again.
			velocidadY = velocidadY * -1;
			GetComponent<Rigidbody2D> ().velocity = new Vector2(0, velocidadY);

		}

		// Both branches reset the timer, so the flip alternates steadily at this interval.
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
