/*
 * Spawns three bullet prefabs at one point below this object and then destroys itself, so each
 * instance fires a single three-way spread.
 */
using UnityEngine;

public class DisparoAbanico3 : MonoBehaviour {

	public GameObject balaCentro;
	public GameObject balaIzquierda;
	public GameObject balaDerecha;

	void Start () {
		// All three share a position 0.3 lower and 0.1 deeper on z; their directions come from the
		// prefabs.
		Instantiate (balaCentro, new Vector3 (this.transform.position.x, this.transform.position.y - 0.3f, this.transform.position.z+0.1f), Quaternion.identity);
		
		Instantiate (balaIzquierda, new Vector3 (this.transform.position.x, this.transform.position.y - 0.3f, this.transform.position.z+0.1f), Quaternion.identity);
		Instantiate (balaDerecha, new Vector3 (this.transform.position.x, this.transform.position.y - 0.3f, this.transform.position.z+0.1f), Quaternion.identity);
		
		Destroy (gameObject);
	}
	
	// Update is called once per frame
	void Update () {

	}
}
