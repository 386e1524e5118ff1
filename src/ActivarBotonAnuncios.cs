/*
 * Swaps the remove-ads button and text for the ads-removed button and text once the saved game
 * state reports ads as removed. The swap is one-way: nothing here turns the remove-ads objects
 * back on.
 */
using UnityEngine;

public class ActivarBotonAnuncios : MonoBehaviour
{
    public GameObject botonRemoveADS;
    public GameObject textoRemoveADS;
    public GameObject botonADSRemoved;
    public GameObject textoADSRemoved;

	void Awake () {  
        if (EstadoJuego.estadoJuego.noAnuncios == 1){
        botonRemoveADS.SetActive(false);
        textoRemoveADS.SetActive(false);
        botonADSRemoved.SetActive(true);
        textoADSRemoved.SetActive(true);
        }
	}
	
	void Start () {
		
	}
	
	/// <summary>
	/// Repeats the Awake check every frame, so a purchase made while this screen is open is shown
	/// without reloading.
	/// </summary>
	void Update () {
		 if (EstadoJuego.estadoJuego.noAnuncios == 1){
        botonRemoveADS.SetActive(false);
        textoRemoveADS.SetActive(false);
        botonADSRemoved.SetActive(true);
        textoADSRemoved.SetActive(true);
        }
	}
}
