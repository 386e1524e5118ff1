using UnityEngine;

public class Explosion01 : MonoBehaviour
{
	//Destruir la explosión
	float tiempoVida;

	// Use this for initialization
	void Start ()
	{
		// Destroyed 0.3 s after Start, whatever the sound's length.
		tiempoVida = Time.time;
		if(EstadoJuego.estadoJuego.sonidos==1){
			GetComponent<AudioSource> ().Play ();
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		//Destruimos el objeto
		if((Time.time - tiempoVida) > 0.3){
			Destroy(gameObject);	
		}

	}
}
