/*
 * Destroys player shots tagged Bala, Bala2 or misil on contact without dealing any damage, so this
 * collider absorbs shots for the object it is attached to.
 */
using UnityEngine;

public class ColliderBoss02 : MonoBehaviour {


	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter2D(Collider2D other)
    {

        if (other.gameObject.tag == "Bala")
        {
            Destroy(other.gameObject);
        }

        if (other.gameObject.tag == "Bala2")
        {
            Destroy(other.gameObject);
        }


        if (other.gameObject.tag == "misil")
        {
            Destroy(other.gameObject);
        }


    }
}
