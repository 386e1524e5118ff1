using UnityEngine;


/// <summary>
/// Removes small enemies that reach this trigger.
/// </summary>
public class DestructorEnemigosPeke : MonoBehaviour {


	// Use this for initialization
	void Start () {
	
	}

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "enemigoPeke")
        {
          
            Destroy(other.gameObject);
        }
    }

    // Update is called once per frame
    void Update () {
	
	}
}
