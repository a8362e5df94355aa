// Camera-rig kit stand-in, written from the scripts' calls: the look axes turn the rig and tilt
// its pivot, the tilt clamped.
using UnityEngine;

public class FreeCameraLook : MonoBehaviour
{
    public Transform pivot;
    public float turnSpeed = 1.5f, tiltMax = 75, tiltMin = 45;
    public float tiltAngle;
    float lookAngle;

    void Update()
    {
        lookAngle += Input.GetAxis("Mouse X") * turnSpeed;
        tiltAngle = Mathf.Clamp(tiltAngle - Input.GetAxis("Mouse Y") * turnSpeed, -tiltMin, tiltMax);
        transform.localRotation = Quaternion.Euler(0, lookAngle, 0);
        if (pivot != null) pivot.localRotation = Quaternion.Euler(tiltAngle, 0, 0);
    }
}
