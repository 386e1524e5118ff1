/*
 * Fires one copy of the bala prefab at random intervals, each wait drawn between fireRatep and
 * fireRatem seconds, and places the shot 0.1 lower on z than this object.
 */
using UnityEngine;


public class Box1Disparo1 : MonoBehaviour {

    bool canshoot;
    public GameObject bala;

    private float nextFire;
    public float fireRatep = 2f;
    public float fireRatem = 6f;

    // Use this for initialization
    void Start () {
        // The first shot is also delayed, so with default values it comes between 2 and 6 seconds
        // after start.
        nextFire = Time.time + Random.Range(fireRatep, fireRatem);
    }

    void Update()
    {
        if (Time.time > nextFire)
        {
            canshoot = true;
        }


        if (canshoot == true)
        {
            canshoot = false;
            nextFire = Time.time + Random.Range(fireRatep, fireRatem);
            Instantiate(bala, new Vector3(transform.position.x, transform.position.y, transform.position.z -0.1f), Quaternion.identity);
        }
    }

}
