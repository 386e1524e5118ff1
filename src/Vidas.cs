/*
 * Keeps nine icon objects in step with the integer juego.vidas, which this component shares with a
 * ControladorJuego. Awake shows the first two icons, and Start subscribes the component to the
 * "addVida" and "naveAlcanzadaControlador" notifications. addVida raises the count and, for counts
 * from 2 to 10, posts "naveAlcanzadaControlador" and spawns the bonus prefab on one icon.
 * naveAlcanzadaControlador reads only the current count, so it has to run after the count changes.
 */
using UnityEngine;
using DG.Tweening;

public class Vidas : MonoBehaviour
{
    public ControladorJuego juego;

    /// <summary>
    /// vida1 and vida2 are the starting pair; vida3 to vida9 are shown one at a time once the count
    /// passes 3.
    /// </summary>
    public GameObject vida1;
    public GameObject vida2;
    public GameObject vida3;
    public GameObject vida4;
    public GameObject vida5;
    public GameObject vida6;
    public GameObject vida7;
    public GameObject vida8;
    public GameObject vida9;

    /// <summary>
    /// Prefab cloned at an icon's position whenever addVida lands on a count from 2 to 10.
    /// </summary>
    public GameObject bonus;


    /// <summary>
    /// The same layout that naveAlcanzadaControlador restores when the count is 3.
    /// </summary>
    void Awake()
    {
        vida1.SetActive (true);
        vida2.SetActive (true);
        vida3.SetActive (false);
        vida4.SetActive (false);
        vida5.SetActive (false);
        vida6.SetActive (false);
        vida7.SetActive (false);
        vida8.SetActive (false);
        vida9.SetActive (false);
    }


	void Start () 
	{
		NotificationCenter.DefaultCenter().AddObserver(this, "addVida");
		NotificationCenter.DefaultCenter().AddObserver(this, "naveAlcanzadaControlador");
	}


	void addVida(Notification notificacion)
	{
		// The increment comes first, so the switch and the posted notification both see the new
		// count; a result outside 2 to 10 changes nothing on screen.
		juego.vidas ++;
		// Each case picks where the bonus appears: 2 uses vida2, 3 uses vida1, and a count n of 4
		// or more uses vida(n-1), e.g. 7 spawns at vida6.
		switch (juego.vidas) 
		{
		case 2:
			// Start subscribed this component to this same notification, so the icon refresh can
			// follow from here.
			NotificationCenter.DefaultCenter().PostNotification(this, "naveAlcanzadaControlador");
			// The rebuilt Vector3 is the icon's world position, and Quaternion.identity leaves the
			// bonus unrotated.
			Instantiate (bonus, new Vector3 (vida2.GetComponent<Transform> ().position.x, vida2.GetComponent<Transform> ().position.y, vida2.GetComponent<Transform> ().position.z), Quaternion.identity);
			break;
		case 3:
			NotificationCenter.DefaultCenter().PostNotification(this, "naveAlcanzadaControlador");
			Instantiate (bonus, new Vector3 (vida1.GetComponent<Transform> ().position.x, vida1.GetComponent<Transform> ().position.y, vida1.GetComponent<Transform> ().position.z), Quaternion.identity);
			break;
		case 4:
			NotificationCenter.DefaultCenter().PostNotification(this, "naveAlcanzadaControlador");
			Instantiate (bonus, new Vector3 (vida3.GetComponent<Transform> ().position.x, vida3.GetComponent<Transform> ().position.y, vida3.GetComponent<Transform> ().position.z), Quaternion.identity);
			break;
		case 5:
			NotificationCenter.DefaultCenter().PostNotification(this, "naveAlcanzadaControlador");
			Instantiate (bonus, new Vector3 (vida4.GetComponent<Transform> ().position.x, vida4.GetComponent<Transform> ().position.y, vida4.GetComponent<Transform> ().position.z), Quaternion.identity);
			break;
		case 6:
			NotificationCenter.DefaultCenter().PostNotification(this, "naveAlcanzadaControlador");
			Instantiate (bonus, new Vector3 (vida5.GetComponent<Transform> ().position.x, vida5.GetComponent<Transform> ().position.y, vida5.GetComponent<Transform> ().position.z), Quaternion.identity);
			break;
		case 7:
			NotificationCenter.DefaultCenter().PostNotification(this, "naveAlcanzadaControlador");
			Instantiate (bonus, new Vector3 (vida6.GetComponent<Transform> ().position.x, vida6.GetComponent<Transform> ().position.y, vida6.GetComponent<Transform> ().position.z), Quaternion.identity);
			break;
		case 8:
			NotificationCenter.DefaultCenter().PostNotification(this, "naveAlcanzadaControlador");
			Instantiate (bonus, new Vector3 (vida7.GetComponent<Transform> ().position.x, vida7.GetComponent<Transform> ().position.y, vida7.GetComponent<Transform> ().position.z), Quaternion.identity);
			break;
		case 9:
			NotificationCenter.DefaultCenter().PostNotification(this, "naveAlcanzadaControlador");
			Instantiate (bonus, new Vector3 (vida8.GetComponent<Transform> ().position.x, vida8.GetComponent<Transform> ().position.y, vida8.GetComponent<Transform> ().position.z), Quaternion.identity);
			break;
		case 10:
			NotificationCenter.DefaultCenter().PostNotification(this, "naveAlcanzadaControlador");
			Instantiate (bonus, new Vector3 (vida9.GetComponent<Transform> ().position.x, vida9.GetComponent<Transform> ().position.y, vida9.GetComponent<Transform> ().position.z), Quaternion.identity);
			break;
		}
	}


	void naveAlcanzadaControlador(Notification notificacion)
	{
		switch (juego.vidas) 
		{
		// Count 1 hides both starting icons; counts not listed, such as 0 or above 10, change
		// nothing.
		case 1:
			vida1.SetActive(false);
			vida2.SetActive(false);
			break;
		case 2:
			vida2.SetActive(true);
			vida1.SetActive(false);
			break;
		// Restores the Awake layout and hides every higher icon at once.
		case 3:
			vida1.SetActive (true);
			vida2.SetActive (true);
			vida3.SetActive (false);
			vida4.SetActive (false);
			vida5.SetActive (false);
			vida6.SetActive (false);
			vida7.SetActive (false);
			vida8.SetActive (false);
			vida9.SetActive (false);
			break;
		// For n from 4 to 9, vidaN is hidden and vida(n-1) shown, which fits a rise from n-1 or a
		// fall from n+1; e.g. 5 shows vida4 and hides vida5.
		case 4:
			vida3.SetActive(true);
			vida4.SetActive(false);
			break;
		case 5:
			vida4.SetActive(true);
			vida5.SetActive(false);
			break;
		case 6:
			vida5.SetActive(true);
			vida6.SetActive(false);
			break;
		case 7:
			vida6.SetActive(true);
			vida7.SetActive(false);
			break;
		case 8:
			vida7.SetActive(true);
			vida8.SetActive(false);
			break;
		case 9:
			vida8.SetActive(true);
			vida9.SetActive(false);
			break;
		case 10:
			vida9.SetActive(true);
			break;
		}
	}

}
