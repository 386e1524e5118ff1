using UnityEngine;

/// <summary>
/// Type of CambiarSonido.sonidos.
/// </summary>
public class Sonidos : MonoBehaviour {
}
