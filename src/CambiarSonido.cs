/*
 * Releasing the mouse on this object swaps the sound flag between 1 and 0 and saves the state; any
 * other value is kept but still saved.
 */
using UnityEngine;


public class CambiarSonido : MonoBehaviour {

    public Sonidos sonidos;

    // Use this for initialization
    void Start () {
	
	}

    void OnMouseUp()
    {

        if (EstadoJuego.estadoJuego.sonidos == 1)
        {

            EstadoJuego.estadoJuego.sonidos = 0;

        }
        else if (EstadoJuego.estadoJuego.sonidos == 0)
        {

            EstadoJuego.estadoJuego.sonidos = 1;
        }

        EstadoJuego.estadoJuego.Guardar();
    }
}
