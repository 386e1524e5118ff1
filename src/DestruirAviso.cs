using UnityEngine;
using System.Collections;

/// <summary>
/// Hides the warning 8 s after it becomes active.
/// </summary>
public class DestruirAviso : MonoBehaviour {
	

	// Use this for initialization
	IEnumerator Start () {

        yield return new WaitForSeconds(8);
        gameObject.SetActive(false);

	}

	// Update is called once per frame
	void Update () {
	
	}
}
