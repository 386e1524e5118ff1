using UnityEngine;

/// <summary>
/// Marks the root of a wave; Emitter looks it up.
/// </summary>
public class WaveScript : MonoBehaviour {
}
