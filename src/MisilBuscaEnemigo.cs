/*
 * Steers a missile toward the nearest object tagged "Enemigo" by lerping a growing fraction of the
 * remaining distance each frame. When the target is lost, the missile retargets or destroys
 * itself. It is also destroyed when it leaves the camera view.
 */
using UnityEngine;

public class MisilBuscaEnemigo : MonoBehaviour {
	private GameObject objetivo;
	private float increment;
	// Use this for initialization
	void Awake () {
		objetivo = FindClosestEnemy ();

			// With sounds off (0), the missile's AudioSource is paused.
			if (EstadoJuego.estadoJuego.sonidos == 0) {
				GetComponent<AudioSource> ().Pause ();
			}
		
	}
	
	// Update is called once per frame
	void Update () {
		if (increment <= 1) {
			// Grows by 0.004 per frame, so the step goes from 0 to about 1 in roughly 250 frames;
			// at 1 the missile jumps onto its target.
			increment += 0.004f;
		}
		if(objetivo == null || objetivo.activeSelf == false || objetivo.tag == "None")
		{
			// Retargeting resets the step to 0.02 so the new chase starts slowly.
			increment = 0.02f;
			objetivo = FindClosestEnemy();
			if(objetivo == null || objetivo.activeSelf == false){
				Destroy(gameObject);
			}

		}else{
		// The step is per frame, so chase speed depends on the frame rate.
		transform.position = Vector3.Lerp (transform.position, objetivo.transform.position, increment);
			transform.rotation = Quaternion.LookRotation (Vector3.forward, objetivo.transform.position - transform.position);
		}


		Vector2 min = Camera.main.ViewportToWorldPoint (new Vector2 (0, 0));
		Vector2 max = Camera.main.ViewportToWorldPoint (new Vector2 (1, 1));
		
		if (transform.position.x < min.x || transform.position.x > max.x || transform.position.y < min.y || transform.position.y > max.y) {
			
			Destroy (gameObject);
		}
	}
	
	GameObject FindClosestEnemy()
	{
		GameObject[] gameObjects = GameObject.FindGameObjectsWithTag("Enemigo");
		GameObject closest = null;
		float distance = Mathf.Infinity;
		Vector3 position = transform.position;
		foreach(GameObject go in gameObjects)
		{
			Vector3 diff = go.transform.position - position;
			// Squared distance gives the same ordering without a square root; this returns null
			// when no enemies exist.
			float curDistance = diff.sqrMagnitude;
			if(curDistance < distance)
			{
				closest=go;
				distance=curDistance;
			}
		}
		return closest;
	}
}
