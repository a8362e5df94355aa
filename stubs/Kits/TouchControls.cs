// Touch-control kit stand-in, written from the scripts' calls: a joystick whose values follow a
// finger held on it, and a touchpad with its sensitivity. The host calls Touch and Release as the
// touch screen would.
using UnityEngine;

namespace TouchControlsKit
{
    public class TCKJoystick : MonoBehaviour
    {
        public float radius = 100;
        public float Value_X { get; private set; }
        public float Value_Y { get; private set; }

        /// <summary>A finger held at this screen point: the offset from the stick over its radius,
        /// clamped to the unit circle.</summary>
        public void Touch(Vector2 point)
        {
            Vector3 at = transform.position;
            Vector2 offset = (point - new Vector2(at.x, at.y)) / radius;
            float length = offset.magnitude;
            if (length > 1) offset = offset / length;
            Value_X = offset.x;
            Value_Y = offset.y;
        }

        public void Release() { Value_X = 0; Value_Y = 0; }
    }

    public class TCKTouchpad : MonoBehaviour
    {
        public float sensitivity = 2;
    }
}
