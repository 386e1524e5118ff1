// Stand-in for Easy Touch Controls (the asset cannot be had here): a joystick that moves its
// target sideways by the finger's x, and buttons that the host presses for one frame.
using System.Collections.Generic;
using UnityEngine;

public static class ETCInput
{
    static float fingerX;
    static readonly Dictionary<string, int> pressed = new Dictionary<string, int>();

    // The finger's x while the joystick is on; 0 when it is off.
    public static float GetAxis(string axisName) =>
        axisName == "Horizontal" && ETCJoystick.current != null && ETCJoystick.current.Moves() ? fingerX : 0;

    public static bool GetButtonDown(string buttonName) =>
        pressed.TryGetValue(buttonName, out int frame) && frame == Time.frameCount;

    // The host's part: the finger on the joystick (-1 to 1, 0 lets go) and a press for the next frame.
    public static void SetFinger(float x) => fingerX = Mathf.Clamp(x, -1, 1);

    public static void PressButton(string buttonName) => pressed[buttonName] = Time.frameCount;

    internal static void Reset()
    {
        fingerX = 0;
        pressed.Clear();
    }
}

public class ETCJoystick : MonoBehaviour
{
    public bool activated = true;
    public ETCAxis axisX = new ETCAxis();
    public Transform target;
    public float speed = 10;
    internal static ETCJoystick current;

    void Awake()
    {
        current = this;
    }

    internal bool Moves() => activated && axisX.enable;

    void Update()
    {
        if (Moves() && target != null)
            target.position = target.position + new Vector3(ETCInput.GetAxis("Horizontal") * speed * Time.deltaTime, 0, 0);
    }
}

public class ETCAxis
{
    public bool enable = true;
}
