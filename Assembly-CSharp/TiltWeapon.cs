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
        // An unlocked cursor freezes the weapon in place instead of easing it back.
        if(CFCursor.lockState == CursorLockMode.None)
        {
            return;
        }
        float num;
        Quaternion to;
        Quaternion quaternion;
        Quaternion to2;
        if(this.on)
        {
            // Mouse X 0.4 with tiltAngle 5 gives -2 degrees of yaw and roll.
            num = (0f - CF2Input.GetAxis("Mouse X")) * this.tiltAngle;
            to = Quaternion.Euler(0f, num, num);
            // Slerp clamps t at 1; at 60 fps with smooth 4 this closes about 7% of the gap per
            // frame.
            this.transform.localRotation = Quaternion.Slerp(this.transform.localRotation, to, Time.deltaTime * this.smooth);
        }
        else
        {
            quaternion = Quaternion.Euler(0f, 0f, 0f);
            this.transform.localRotation = Quaternion.Slerp(this.transform.localRotation, quaternion, Time.deltaTime * this.smooth);
        }
        if(this.on)
        {
            num = CF2Input.GetAxis("Mouse Y") * this.tiltAngle;
            to2 = Quaternion.Euler(num, 0f, 0f);
            this.transform.localRotation = Quaternion.Slerp(this.transform.localRotation, to2, Time.deltaTime * this.smooth);
        }
        else
        {
            quaternion = Quaternion.Euler(0f, 0f, 0f);
            this.transform.localRotation = Quaternion.Slerp(this.transform.localRotation, quaternion, Time.deltaTime * this.smooth);
        }
    }

    public virtual void Main()
    {
    }
}
