/*
 * Keeps one music player alive across scene loads and destroys later duplicates. Each frame it
 * pauses or resumes the AudioSource from EstadoJuego's music setting.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class Musica : MonoBehaviour
{
    public static Musica musica;
    private void Awake()
    {
       

            if (musica == null) 
            {
                musica = this;
                // The first instance survives scene loads, so music continues without restarting.
                GameObject.DontDestroyOnLoad(gameObject);
            }
            else if (musica != this)
            {
                Destroy(gameObject);
            }


    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Only the values 0 and 1 act; any other value leaves playback unchanged.
        if (EstadoJuego.estadoJuego.music == 0)
        {
            GetComponent<AudioSource>().Pause();
        }
        else if (EstadoJuego.estadoJuego.music == 1)
        {
            GetComponent<AudioSource>().UnPause();
        }
    }
}
