/*
 * Every frame shows the sound and music settings as green ON or red OFF labels, read from the
 * shared EstadoJuego flags; a value other than 0 or 1 leaves the label as it was.
 */
using UnityEngine;


public class CamaraPAUSA : MonoBehaviour {

    public TextMesh sonidos;
    public TextMesh music;

    // Use this for initialization
    void Start () {


    }

    // Update is called once per frame
    void Update()
    {
        if (EstadoJuego.estadoJuego.sonidos == 1)
        {
            sonidos.color = Color.green;
            sonidos.text= "ON";
        }
        else if (EstadoJuego.estadoJuego.sonidos == 0)
        {
            sonidos.color = Color.red;
            sonidos.text = "OFF";
        }


        if (EstadoJuego.estadoJuego.music == 1)
        {
            music.color = Color.green;
            music.text = "ON";
        }
        else if (EstadoJuego.estadoJuego.music == 0)
        {
            music.color = Color.red;
            music.text = "OFF";
        }
    }
}
