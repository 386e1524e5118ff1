/*
 * Holds the shared lives and continues counts and reacts to messages from the ship and the boss.
 * Each hit lowers lives and is forwarded as naveAlcanzadaControlador, reaching zero lives freezes
 * game time, and the addContinues message refills continues to 12.
 */
using UnityEngine;

public class ControladorJuego : MonoBehaviour {

    public GameObject nave;
    public int vidas = 3;
    public int continues = 12;
    private int nivelActual;


    // Use this for initialization
    void Start () {
        // Registers for the three messages handled by the methods of the same names below.
        NotificationCenter.DefaultCenter().AddObserver(this, "naveAlcanzada");
        NotificationCenter.DefaultCenter().AddObserver(this, "haMuerto");
        NotificationCenter.DefaultCenter().AddObserver(this, "addContinues");

    }

    void naveAlcanzada(Notification notificacion)
    {
        // Lives start at 3, so the third hit brings them to 0 and sets timeScale to 0, which stops
        // scaled time and physics.
        vidas--;
        NotificationCenter.DefaultCenter().PostNotification(this, "naveAlcanzadaControlador");
        if (vidas > 0)
        {
            

        }
        else if (vidas <= 0)
        {
            
            Time.timeScale = 0;
        }

    }

    void haMuerto(Notification notificacion)
    {
        
        if (continues > 0)
        {
            

        }
        else if (continues < 0)
        {
            
        }

    }

    void addContinues(Notification notificacion)
    {
        continues = 12;

    }

    // Update is called once per frame
    void Update () {

    }


    /// <summary>
    /// Reads the Emitter's current wave; waves 25, 50, 75, 100 and 125 set continues to 12, and any
    /// other wave leaves it unchanged.
    /// </summary>
    void ContinuesSegunNivel()
    {
        nivelActual = GameObject.FindWithTag("Emitter").GetComponent<Emitter>().currentWave;

        switch (nivelActual)
        {
            case 25:
                continues = 12;
                break;
            case 50:
                continues = 12;
                break;
            case 75:
                continues = 12;
                break;
            case 100:
                continues = 12;
                break;
            case 125:
                continues = 12;
                break;
        }

    }

}
