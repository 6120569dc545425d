using UnityEngine;
using UnityEngine.UI;

namespace EZCameraShake
{
    /// <summary>
    /// Tells if a shaker is currently active
    /// </summary>
    public enum CameraShakeState
    {
        /// <summary>
        /// Fading in and out mark the shaker ramping its strength up or down.
        /// </summary>
        FadingIn,
        FadingOut,
        Sustained,
        /// <summary>
        /// The shaker is not currently shaking the camera
        /// </summary>
        Inactive,
    }
}
