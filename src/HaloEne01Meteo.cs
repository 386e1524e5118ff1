using UnityEngine;

/// <summary>
/// Halo that follows padre, spins and absorbs player shots. When no active Meteorito remains, it
/// flags padre and hides.
/// </summary>
public class HaloEne01Meteo : MonoBehaviour
{
	//Comprobar meteoritos que quedan en escena
	int meteoritosEnEscena;
	
	//Padre
	public GameObject padre;
	
	//Velocidad de giro
	float velocidadGiro=25;

	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		//Transformar en posición
		GetComponent<Transform>().position=padre.GetComponent<Transform>().position;
		
		//Cuantos meteoritos están activos en la escena
		meteoritosEnEscena = FindMeteoritos();
		
		//Cuando todos se hayan destruido
		if (meteoritosEnEscena == 0){
			// Fires as soon as the count is zero, including on the first frame if no meteor is
			// active yet.
			padre.GetComponent<Ene01Meteo>().ahora=true;
			gameObject.SetActive(false);

		}
		GetComponent<Rigidbody2D>().transform.Rotate(0,0,Time.deltaTime*velocidadGiro);
	}
	
	void OnTriggerEnter2D(Collider2D other) {
		//El halo absorbe las balas y misiles
		if(other.gameObject.tag == "Bala"){
			Destroy(other.gameObject);
			NotificationCenter.DefaultCenter().PostNotification(this, "HayBala");
		}
		
		// Bala2 is absorbed as well, unlike on enemies, where it passes through.
		if(other.gameObject.tag == "Bala2"){
			Destroy(other.gameObject);
			NotificationCenter.DefaultCenter().PostNotification(this, "HayBala");
		}
		
		if(other.gameObject.tag == "misil"){
			Destroy(other.gameObject);
		}
	}
	
	int FindMeteoritos() {
        GameObject[] meteoritos = GameObject.FindGameObjectsWithTag("Meteorito");
        return (meteoritos.Length);
    }
	
	
}//Fin Clase
