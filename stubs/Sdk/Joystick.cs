// Stand-in for the asset-store on-screen joystick (outside code, not rebuilt): it reports the
// stick's direction to its listeners; the host's touch input moves it.
using UnityEngine;
using UnityEngine.Events;

public class Joystick : MonoBehaviour
{
    public class JoystickEvent : UnityEvent<Vector2> { }
    public JoystickEvent OnValueChanged = new JoystickEvent();
    public Vector2 value;
    public void Move(Vector2 direction)
    {
        value = direction;
        OnValueChanged.Invoke(direction);
    }
}
