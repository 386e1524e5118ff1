/*
 * Moves the object around centro on a circle of radius radio, advancing velocidad radians per
 * second. Diferencia sets the starting phase, so several orbiters can be spaced apart around one
 * centre.
 */
using UnityEngine;

public class MovCircular : MonoBehaviour {
	public Transform centro;
	public float radio = 5;
	public float velocidad = 6;
	float angulo;
	public float Diferencia;


	void Start () {
		angulo += Diferencia;

		 
		
	}


	
	void Update () {
		angulo += velocidad * Time.deltaTime;
		// ... y los usaremos para obtener las nuevas coordenadas.
		float nuevaX = Mathf.Cos(angulo) * radio + centro.transform.position.x;
		float nuevaY = Mathf.Sin(angulo) * radio + centro.transform.position.y;
		GetComponent<Transform>().position = new Vector2(nuevaX, nuevaY);
	}
}
