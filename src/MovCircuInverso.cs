/*
 * Moves the object around centro on a circle of radius radio, turning velocidad radians per second
 * from the starting angle Diferencia. It then scales the world coordinates by Xderecha and
 * Yderecha. With centro.x = 2, radio = 5 and angle 0, x is 7, and Xderecha = -1 gives -7.
 */
using UnityEngine;

public class MovCircuInverso : MonoBehaviour
{
    public Transform centro;
    public float radio = 5;
    public float velocidad = 6;
    float angulo;
    public float Diferencia;
    public float Xderecha = 1;
    public float Yderecha = 1;


    void Start()
    {
        angulo += Diferencia;
    }



    void Update()
    {
        angulo += velocidad * Time.deltaTime;
        // ... y los usaremos para obtener las nuevas coordenadas.
        float nuevaX = Mathf.Cos(angulo) * radio + centro.transform.position.x;
        // The multiplier also applies to the centre offset, so -1 mirrors the whole orbit across
        // the world axis.
        nuevaX = nuevaX * Xderecha;
        float nuevaY = Mathf.Sin(angulo) * radio + centro.transform.position.y;
        nuevaY = nuevaY * Yderecha;
        GetComponent<Transform>().position = new Vector2(nuevaX, nuevaY);
    }
}
