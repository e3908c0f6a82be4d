/*
 * Holds one read-only snapshot of a touch or the mouse pointer for UI code. It is built from
 * separate values or copied from a Unity Touch, and ToString joins the values with commas for
 * logging.
 */
using UnityEngine;

public struct tk2dUITouch
{
    public const int MOUSE_POINTER_FINGER_ID = 9999;

    /// <summary>
    /// The setters are private, so the values cannot change after a constructor runs.
    /// </summary>
    public TouchPhase phase { get; private set; }
    public int fingerId { get; private set; }
    public Vector2 position { get; private set; }
    public Vector2 deltaPosition { get; private set; }
    public float deltaTime { get; private set; }

    public tk2dUITouch(TouchPhase _phase, int _fingerId, Vector2 _position, Vector2 _deltaPosition, float _deltaTime)
    {
        phase = _phase;
        fingerId = _fingerId;
        position = _position;
        deltaPosition = _deltaPosition;
        deltaTime = _deltaTime;
    }
    public tk2dUITouch(Touch touch)
    {
        phase      = touch.phase;
        fingerId      = touch.fingerId;
        position      = touch.position;
        deltaPosition = touch.deltaPosition;
        deltaTime     = touch.deltaTime;
    }

    public override string ToString()
    {
        // Vector2 values print with their own commas, so this string cannot be split on commas
        // back into five fields.
        return phase.ToString() + "," + fingerId + "," + position + "," + deltaPosition + "," + deltaTime;
    }
}
