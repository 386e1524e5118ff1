/*
 * Every 7 seconds, starting on the first frame, spawns a burst of five enemigoPekes, one per
 * frame. Each spawn in a burst sits one unit further left and up, from offset (-1, 1) to (-5, 5);
 * after the fifth spawn the offsets and count reset.
 */
using UnityEngine;


public class CreadorEnemigosPeke : MonoBehaviour {

    public GameObject enemigoPekes;
    float extraX = -1;
    float extraY = 1;
    private float tiempoCrear ;
    bool crearEnemigo = true;
    int numeroEnemigosCreados = 5;
    float tiempoCreando = 2;
    // Use this for initialization
    void Start () {
        tiempoCrear = Time.time;
    }

    // Update is called once per frame
    void Update () {

        if((Time.time-tiempoCrear) >= 7)
        {
            crearEnemigo=true;
            tiempoCrear = Time.time;
        }

        if (crearEnemigo == true)
        {

            numeroEnemigosCreados--;
           

            Instantiate(enemigoPekes, new Vector3(transform.position.x+ extraX, transform.position.y + extraY, transform.position.z), Quaternion.identity);

            extraX--;
            extraY++;

            if(numeroEnemigosCreados == 0)
            {
                numeroEnemigosCreados = 5;
                crearEnemigo = false;
                extraX = -1;
                extraY = 1;
            }
           
        }


    }
}
