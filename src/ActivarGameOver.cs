/*
 * Shows one of two game-over cameras when a "haMuerto" notification arrives, depending on whether
 * continues remain. When a continue is available, it also posts a notification that says whether
 * to continue with or without ads.
 */
using UnityEngine;

public class ActivarGameOver : MonoBehaviour {

    public GameObject camaraGameOver;
    public GameObject camaraGameOverSINcontinues;
    public ControladorJuego juego;
    
	
	void Start () {
        // The notification center calls haMuerto by name, so the method must keep that name and
        // its Notification parameter.
        NotificationCenter.DefaultCenter().AddObserver(this, "haMuerto");
	}

    void haMuerto(Notification notificacion)
    {
        if (juego.continues > 0){
            camaraGameOver.SetActive(true);
            if (EstadoJuego.estadoJuego.noAnuncios == 1){
            NotificationCenter.DefaultCenter().PostNotification(this, "continuarSinAnuncios");
            }
            else{
            NotificationCenter.DefaultCenter().PostNotification(this, "hayAnuncios");
            }
        }else if (juego.continues == 0){
            camaraGameOverSINcontinues.SetActive(true);
        }
    }
}
