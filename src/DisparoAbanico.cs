/*
 * Spawns seven bullet prefabs from one point and then destroys itself within the same Start call,
 * so each instance fires exactly one fan. The spread comes only from the prefabs themselves: the
 * spawner gives them all the same position and rotation.
 */
using UnityEngine;

public class DisparoAbanico : MonoBehaviour {
	/// <summary>
	/// Prefabs to clone; each clone's own components decide which way it flies.
	/// </summary>
	public GameObject balaCentro;
	public GameObject balaIzquierda;
	public GameObject balaDerecha;

	public GameObject balaIzquierda2;
	public GameObject balaIzquierda3;
	public GameObject balaDerecha2;
	public GameObject balaDerecha3;

	void Start () {

		// Every bullet starts 0.3 below this object and 0.1 further along z, with no rotation.
		Instantiate (balaCentro, new Vector3 (this.transform.position.x, this.transform.position.y - 0.3f, this.transform.position.z+0.1f), Quaternion.identity);

		Instantiate (balaIzquierda, new Vector3 (this.transform.position.x, this.transform.position.y - 0.3f, this.transform.position.z+0.1f), Quaternion.identity);
		Instantiate (balaDerecha, new Vector3 (this.transform.position.x, this.transform.position.y - 0.3f, this.transform.position.z+0.1f), Quaternion.identity);

		Instantiate (balaIzquierda2, new Vector3 (this.transform.position.x, this.transform.position.y - 0.3f, this.transform.position.z+0.1f), Quaternion.identity);
		Instantiate (balaDerecha2, new Vector3 (this.transform.position.x, this.transform.position.y - 0.3f, this.transform.position.z+0.1f), Quaternion.identity);

		Instantiate (balaIzquierda3, new Vector3 (this.transform.position.x, this.transform.position.y - 0.3f, this.transform.position.z+0.1f), Quaternion.identity);
		Instantiate (balaDerecha3, new Vector3 (this.transform.position.x, this.transform.position.y - 0.3f, this.transform.position.z+0.1f), Quaternion.identity);

		// Self-destruction in Start means Update is never reached with work to do; the spawner
		// exists only to fire once.
		Destroy (gameObject);

	}
	// Update is called once per frame
	void Update () {

	}
}
