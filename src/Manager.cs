using UnityEngine;

/// <summary>
/// The game is playing while the player's ship is active in the scene.
/// </summary>
public class Manager : MonoBehaviour {

    public static Manager current;

    void Awake () {
        current = this;
    }

    public bool IsPlaying()
    {
        return GameObject.FindWithTag("Player") != null;
    }
}
