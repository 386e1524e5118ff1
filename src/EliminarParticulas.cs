/*
 * Destroys its object 1.2 seconds after Start, which runs as a coroutine.
 */
using UnityEngine;
using System.Collections;

public class EliminarParticulas : MonoBehaviour {

	// Use this for initialization
	IEnumerator Start () {
		yield return new WaitForSeconds(1.2f);
		Destroy(gameObject);
	}

	void Update () {

	}

}
