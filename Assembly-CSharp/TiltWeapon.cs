/*
 * Each frame, while the ControlFreak2 cursor is locked, eases the local rotation toward a
 * mouse-driven tilt when on is set, or back to identity otherwise.
 */
using UnityEngine;
using ControlFreak2;
using System;

[Serializable]
public partial class TiltWeapon : MonoBehaviour
{
    public TiltWeapon()
    {
        this.smooth = 4f;
        this.tiltAngle = 5f;
    }

    public virtual void Update()
    {
        // With the cursor unlocked, the rotation stays frozen where it was.
        if(CFCursor.lockState == CursorLockMode.None)
        {
            return;
        }
        float angle;
        Quaternion yawRollTarget;
        Quaternion pitchTarget;
        if(this.on)
        {
            // Horizontal mouse motion yaws and rolls by one angle: axis 0.4 with tiltAngle 5 gives
            // -2 degrees on both.
            angle = -CF2Input.GetAxis("Mouse X") * this.tiltAngle;
            yawRollTarget = Quaternion.Euler(0f, angle, angle);
            // Each Slerp moves Time.deltaTime times smooth of the way, about 0.067 at 60 frames
            // per second.
            this.transform.localRotation = Quaternion.Slerp(this.transform.localRotation, yawRollTarget, Time.deltaTime * this.smooth);
        }
        else
        {
            this.transform.localRotation = Quaternion.Slerp(this.transform.localRotation, Quaternion.identity, Time.deltaTime * this.smooth);
        }
        if(this.on)
        {
            angle = CF2Input.GetAxis("Mouse Y") * this.tiltAngle;
            pitchTarget = Quaternion.Euler(angle, 0f, 0f);
            // This second step targets pitch alone, easing the yaw and roll just set back toward
            // zero.
            this.transform.localRotation = Quaternion.Slerp(this.transform.localRotation, pitchTarget, Time.deltaTime * this.smooth);
        }
        else
        {
            this.transform.localRotation = Quaternion.Slerp(this.transform.localRotation, Quaternion.identity, Time.deltaTime * this.smooth);
        }
    }

    public virtual void Main()
    {
    }
}
