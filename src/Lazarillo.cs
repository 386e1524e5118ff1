using UnityEngine;
using DG.Tweening;

/// <summary>
/// Path leader. It hides once no active Enemigo remains. When its path tween first stops playing,
/// it posts a speed for the current wave.
/// </summary>
public class Lazarillo : MonoBehaviour
{
	//Velocidad del enemigo
	float velocidad=1f;
	
	//Comprobar que termina de recorrer el camino
	bool finloop=true;
	
	//SWS
	private SWS.splineMove move;
	
	//Nivel actual
	private int nivelActual;
	
	// Use this for initialization
	void Start ()
	{
		//Nivel actual
		nivelActual = GameObject.FindWithTag("Emitter").GetComponent<Emitter>().currentWave;
		
		//Velocidad inicial
		GetComponent<Rigidbody2D>().velocity = new Vector2(velocidad, 0f);
		
		// Update reads move.tween every frame, so a splineMove with a started tween is required.
		move = GetComponent<SWS.splineMove>();
	}
	
	// Update is called once per frame
	void Update ()
	{
		//Si no quedan enemigos, objeto se destruye para el siguiente nivel
		if(FindEnemigos()==0){
			gameObject.SetActive(false);
		}
		
		//Comprobar que termina de recorrer el trayecto si es así cambiamos la velocidad para que el Stubb entre en mitad de la escena
		if(!move.tween.IsPlaying() && finloop==true){
			// Cleared so the speed change is posted only once.
			finloop=false;
			ConfigurarVelocidadSegunNivel();
		}
		
	}
	
	int FindEnemigos() {
        GameObject[] targets = GameObject.FindGameObjectsWithTag("Enemigo");
        return (targets.Length);
    }
	
	/// <summary>
	/// Waves 5, 7, 9 and 12 post speed 2 to registered enemies. Other waves change nothing. Enemies
	/// still growing are not registered yet and miss it.
	/// </summary>
	void ConfigurarVelocidadSegunNivel() {
        switch (nivelActual) {
		
			//Niveles con avión rápido
            case 7: 
                NotificationCenter.DefaultCenter().PostNotification(this, "velocidadEnemigo", 2f);
                break; 
			
			//Niveles normales
            case 1: 
                break; 
            case 2:
                break; 
			case 3: 
                break; 
            case 4: 
                break;
				
			//Niveles con avión rápido
            case 5: 
                NotificationCenter.DefaultCenter().PostNotification(this, "velocidadEnemigo", 2f);
                break; 
            
			//Meteoritos
            case 9: 
                NotificationCenter.DefaultCenter().PostNotification(this, "velocidadEnemigo", 2f);
                break;//FASE CON METEORITOS 2

			//Aviones rapidos
			case 12: 
                NotificationCenter.DefaultCenter().PostNotification(this, "velocidadEnemigo", 2f);
                break;

        }
    }
} //Fin Clase
