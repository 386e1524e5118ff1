/*
 * A bubble with 500 health that traps the player. ControladorNave activates it and turns off the
 * joystick; when shots wear its health down, it spawns an effect, turns the joystick back on and
 * deactivates itself. Hits tint it for 0.06 s.
 */
using UnityEngine;


public class Burbuja : MonoBehaviour {


    public GameObject efectoExplosion ;
    private float tiempoSprite;
    private bool disparado;
    int vida = 500;

    // Use this for initialization
    void Start () {

    }
    void Update()
    {
        if (disparado && (Time.time - tiempoSprite) >= 0.06)
        {
            disparado = false;
            GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
        }


        if (vida <= 0 )
        {

 

            Instantiate(efectoExplosion, transform.position, Quaternion.identity);

            //Activar joystick
            GameObject.FindWithTag("Joystick").GetComponent<ETCJoystick>().axisX.enable = true;
            GameObject.FindWithTag("Joystick").GetComponent<ETCJoystick>().activated = true;

            // Health is refilled before deactivation, so the next activation starts at 500 again;
            // with Bala hits of 50 that is ten hits.
            vida = 500;
            gameObject.SetActive(false);
        }



    }

   
	
	void OnTriggerEnter2D(Collider2D other){
		
		// Bala and misil take 50 each and Bala2 takes 100; each of these shots is destroyed on
		// contact.
		if (other.gameObject.tag == "Bala") {
			vida=vida-50;

            tiempoSprite = Time.time;
            GetComponent<SpriteRenderer>().color = new Color(1, 0, 0.6f, 1);
            disparado = true;

            Destroy (other.gameObject);
		}
        if (other.gameObject.tag == "Bala2")
        {
            vida = vida - 100;

            tiempoSprite = Time.time;
            GetComponent<SpriteRenderer>().color = new Color(1, 0, 0.6f, 1);
            disparado = true;

            Destroy(other.gameObject);
        }

        if (other.gameObject.tag == "misil")
        {
            vida = vida - 50;

            tiempoSprite = Time.time;
            GetComponent<SpriteRenderer>().color = new Color(1, 0, 0.6f, 1);
            disparado = true;

            Destroy(other.gameObject);
        }

        // Enemigo and Meteorito contacts change nothing here.
        if (other.gameObject.tag == "Enemigo")
        {

        }

        if (other.gameObject.tag == "Meteorito")
        {

        }


    }

   

}
