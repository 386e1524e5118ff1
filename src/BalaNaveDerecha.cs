/*
 * Fires a player bullet diagonally up and to the right and destroys it once it leaves the camera
 * view.
 */
using UnityEngine;

public class BalaNaveDerecha : MonoBehaviour {

    public float velocidadBala = 6f;

    void Start()
    {
        // The horizontal speed is half the vertical speed. With the default of 6, the velocity is
        // (3,6).
        GetComponent<Rigidbody2D>().velocity = new Vector2(velocidadBala/2, velocidadBala);
        // When the sound setting is 0, the audio is paused so the shot stays silent.
        if (EstadoJuego.estadoJuego.sonidos == 0){
        GetComponent<AudioSource>().Pause();
    }
    }

    // Update is called once per frame
    void Update()
    {
        Vector2 bordeInf = Camera.main.ViewportToWorldPoint(new Vector2(0, 0));
        Vector2 bordeSup = Camera.main.ViewportToWorldPoint(new Vector2(1, 1));
        if (transform.position.x < bordeInf.x || transform.position.x > bordeSup.x || transform.position.y < bordeInf.y || transform.position.y > bordeSup.y)
            Destroy(gameObject);

    }
}
