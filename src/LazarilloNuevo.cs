using UnityEngine;
using System.Collections;

public class LazarilloNuevo : MonoBehaviour
{
	//SWS
	private SWS.splineMove move;
	
	//Nivel actual
	private int nivelActual;
	
	void Awake(){
		move = GetComponent<SWS.splineMove>();
	}
	
	// Use this for initialization
	IEnumerator Start ()
	{
		// The path starts 2.55 s after Start. The move component is cached in Awake so it is ready
		// here.
		yield return new WaitForSeconds(2.55f);
		move.StartMove();
	}
	
	// Update is called once per frame
	void Update ()
	{
		//Si no quedan enemigos, objeto se destruye para el siguiente nivel
		if(FindEnemigos()==0){
			// Hides once no active Enemigo remains, even before the path has started.
			gameObject.SetActive(false);
		}
		
	}
	
	int FindEnemigos() {
        GameObject[] targets = GameObject.FindGameObjectsWithTag("Enemigo");
        return (targets.Length);
    }
	
} //Fin Clase
