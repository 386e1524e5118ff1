/*
 * Spawns five bullet prefabs from a single point and then destroys itself, giving a one-time
 * five-way spread. The center, first and second left and right bullets are cloned in turn, all
 * with the same offset and no rotation.
 */
using UnityEngine;

public class DisparoAbanico5 : MonoBehaviour {
	public GameObject balaCentro;
	public GameObject balaIzquierda;
	public GameObject balaDerecha;
	
	public GameObject balaIzquierda2;
	public GameObject balaDerecha2;
	
	void Start () {
		
		// The offset of 0.3 down and 0.1 along z is the same for every clone, so only each
		// prefab's own velocity separates them.
		Instantiate (balaCentro, new Vector3 (this.transform.position.x, this.transform.position.y - 0.3f, this.transform.position.z+0.1f), Quaternion.identity);
		
		Instantiate (balaIzquierda, new Vector3 (this.transform.position.x, this.transform.position.y - 0.3f, this.transform.position.z+0.1f), Quaternion.identity);
		Instantiate (balaDerecha, new Vector3 (this.transform.position.x, this.transform.position.y - 0.3f, this.transform.position.z+0.1f), Quaternion.identity);
		
		Instantiate (balaIzquierda2, new Vector3 (this.transform.position.x, this.transform.position.y - 0.3f, this.transform.position.z+0.1f), Quaternion.identity);
		Instantiate (balaDerecha2, new Vector3 (this.transform.position.x, this.transform.position.y - 0.3f, this.transform.position.z+0.1f), Quaternion.identity);

		// Removing the spawner here makes every instance fire exactly once.
		Destroy (gameObject);
		
	}
	// Update is called once per frame
	void Update () {
		
	}
}
