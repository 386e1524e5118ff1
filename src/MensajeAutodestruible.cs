using UnityEngine;
using System.Collections;

public class MensajeAutodestruible : MonoBehaviour
{
	// Use this for initialization
	IEnumerator Start ()
	{
		// Start runs once per object, so enabling it again later does not hide it again.
		yield return new WaitForSeconds(3.0f);
		gameObject.SetActive(false);
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
} //Fin Clase
