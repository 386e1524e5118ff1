/*
 * Fires the player's weapons from input. Normal shots and the laser fire only when no player shot
 * is in the scene, while missiles fire in pairs whenever stock allows. Laser and missile stocks
 * start at 16 and refill by one every 30 and 20 seconds respectively, up to 16. ControladorNave
 * sets the double and fan flags on pickups and clears them on hits.
 */
using UnityEngine;

public class Disparar : MonoBehaviour {

    //Disparos
    public GameObject bala;
    public GameObject bala2;
    public GameObject balaIzquierda;
    public GameObject balaDerecha;
    public GameObject misil;
    GameObject balaExiste;
    bool dispara = true;
    /// <summary>
    /// Set by ControladorNave; adds one left and one right shot to each normal shot.
    /// </summary>
    public bool disparoAbanico;
    public bool disparoDoble;

    //BalasGuardadas
    public int misiles = 16;
    public int laser = 16;

    
    private float tiempoMisiles;
    private float tiempoLaser;
    private int balasEscena;



    void Awake()
    {
    }

	// Use this for initialization
	void Start () {
        NotificationCenter.DefaultCenter().AddObserver(this, "HayBala");
        tiempoMisiles = Time.time;
        tiempoLaser = Time.time;
       
    }

    /// <summary>
    /// Called for the HayBala message, which Box1 posts when a Bala hits it.
    /// </summary>
    void HayBala(Notification notificacion)
    {
        
        dispara=true;
    }

    // Update is called once per frame
    void Update () {
        balasEscena = FindBalas();


        // The timer resets even at full stock, so the refill ticks every 20 s regardless; from 14
        // missiles, 40 s brings the stock back to 16.
        if ((Time.time - tiempoMisiles) > 20)
        {
            if (misiles < 16)
            {
                misiles++;
            }

            tiempoMisiles = Time.time;
        }

        if ((Time.time - tiempoLaser) > 30)
        {
            if (laser < 16)
            {
                laser++;
            }

               

            tiempoLaser = Time.time;
        }


        //Disparo normal
        if (ETCInput.GetButtonDown("Fire") && balasEscena==0)
        {
            
            
            dispara = false;
            // Double mode places two shots 0.15 either side of centre instead of one; every shot
            // starts 0.8 above the ship.
            if (disparoDoble == false)
            {
                Instantiate(bala, new Vector3(transform.position.x, transform.position.y + 0.8f, transform.position.z - 0.1f), Quaternion.identity);
            }
            else if(disparoDoble == true)
            {
                Instantiate(bala, new Vector3(transform.position.x -0.15f, transform.position.y + 0.8f, transform.position.z - 0.1f), Quaternion.identity);
                Instantiate(bala, new Vector3(transform.position.x+0.15f, transform.position.y + 0.8f, transform.position.z - 0.1f), Quaternion.identity);
            }


            if (disparoAbanico == true)
            {
                Instantiate(balaIzquierda, new Vector3(transform.position.x, transform.position.y + 0.8f, transform.position.z - 0.1f), Quaternion.identity);
                Instantiate(balaDerecha, new Vector3(transform.position.x, transform.position.y + 0.8f, transform.position.z - 0.1f), Quaternion.identity);
            }

        }

        //Disparo laser
        if (ETCInput.GetButtonDown("FireLaser") && balasEscena == 0 && laser > 0)
        {
            // The laser follows the same no-shot-in-scene rule as normal shots and costs one
            // charge per press.
            laser--;
            dispara=false;
            Instantiate(bala2, new Vector3(transform.position.x, transform.position.y + 0.8f, transform.position.z - 0.1f), Quaternion.identity);
        }

        //Disparo misil
        if (ETCInput.GetButtonDown("Misiles") && misiles > 0)
        {
            // Missiles ignore shots already in the scene; each press costs one stock and launches
            // two missiles, 0.5 to each side.
            misiles--;
            Instantiate(misil, new Vector3(transform.position.x - 0.5f, transform.position.y - 0.2f, transform.position.z + 0.1f), Quaternion.identity);
            Instantiate(misil, new Vector3(transform.position.x + 0.5f, transform.position.y - 0.2f, transform.position.z + 0.1f), Quaternion.identity);
        }

    }


    /// <summary>
    /// Counts Bala objects and adds one if at least one Bala2 exists, so 0 means no player shot of
    /// either kind is present; for example, two Bala plus any number of Bala2 gives 3.
    /// </summary>
    int FindBalas()
    {
        GameObject[] balasMovimiento = GameObject.FindGameObjectsWithTag("Bala");
       
        if (GameObject.FindWithTag("Bala2") == null)
        {
            return balasMovimiento.Length;
        }

        return balasMovimiento.Length + 1;
        
    }

   
}
