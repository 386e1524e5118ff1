using UnityEngine;


public class ControlarSonido : MonoBehaviour {

	// Use this for initialization
	void Start () {

        if (EstadoJuego.estadoJuego.sonidos == 1)
        {

            GetComponent<AudioSource>().Play();
        }

       

    }
	
	// Update is called once per frame
	void Update () {
		

	}
}
