using UnityEngine;


/// <summary>
/// Toggles music between 1 and 0 on click and saves right away.
/// </summary>
public class CambiarMusica : MonoBehaviour {


	// Use this for initialization
	void Start () {

	}

	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseUp()
	{
		if (EstadoJuego.estadoJuego.music == 1) {

			EstadoJuego.estadoJuego.music = 0;

		} else if (EstadoJuego.estadoJuego.music == 0) {

			EstadoJuego.estadoJuego.music = 1;
		}

        EstadoJuego.estadoJuego.Guardar();
	}
}
