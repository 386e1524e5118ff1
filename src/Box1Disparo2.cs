/*
 * Fires the bala prefab when the player is almost straight below this object, then waits at least
 * 5 seconds before it can fire again.
 */
using UnityEngine;

public class Box1Disparo2 : MonoBehaviour {
    public GameObject bala;
    float angle;
    GameObject nave;

    bool disparar = true;

    private float tiempoEntreDisparo;

    public float fireRatep = 2f;
    public float fireRatem = 6f;


    // Use this for initialization
    void Start()
    {
        nave = GameObject.FindWithTag("Player");
    }

    // Update is called once per frame
    void Update()
    {


        // Atan2 of this position minus the player's gives 90 degrees when the player is directly
        // below; for example a player at the same x and 3 units lower gives atan2(3, 0) = 90,
        // inside the 89 to 91 window.
        angle = Mathf.Atan2(transform.position.y - nave.transform.position.y, transform.position.x - nave.transform.position.x) * Mathf.Rad2Deg;
        if (angle > 89 && angle < 91 && disparar == true)
        {
            Instantiate(bala, new Vector3(transform.position.x, transform.position.y, transform.position.z + 0.1f), Quaternion.identity);
            disparar = false;
            tiempoEntreDisparo = Time.time;

        }

        if (Time.time - tiempoEntreDisparo >= 5)
        {
            disparar = true;
        }




    }
}
