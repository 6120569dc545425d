// Stand-in for EZ Camera Shake's CameraShaker, not the real package: ShakeOnce shakes the camera
// it sits on, fading in and out, and the camera then rests where it was.
using System.Collections.Generic;
using UnityEngine;

namespace EZCameraShake
{
    public class CameraShaker : MonoBehaviour
    {
        public static CameraShaker Instance;

        /// <summary>
        /// How far one unit of magnitude moves the camera.
        /// </summary>
        public float positionInfluence = 0.05f;

        class Shake
        {
            public float magnitude, roughness, fadeIn, fadeOut, fade, tick;
            public CameraShakeState state;
        }

        readonly List<Shake> shakes = new List<Shake>();
        Vector3 restPosition;

        void Awake()
        {
            Instance = this;
            restPosition = transform.localPosition;
        }

        public void ShakeOnce(float magnitude, float roughness, float fadeInTime, float fadeOutTime)
        {
            shakes.Add(new Shake
            {
                magnitude = magnitude,
                roughness = roughness,
                fadeIn = fadeInTime,
                fadeOut = fadeOutTime,
                fade = fadeInTime > 0 ? 0 : 1,
                tick = Random.Range(0f, 100f),
                state = fadeInTime > 0 ? CameraShakeState.FadingIn : CameraShakeState.FadingOut
            });
        }

        void Update()
        {
            Vector3 offset = Vector3.zero;
            foreach (Shake s in shakes.ToArray())
            {
                if (s.state == CameraShakeState.FadingIn)
                {
                    s.fade += Time.deltaTime / s.fadeIn;
                    if (s.fade >= 1) { s.fade = 1; s.state = CameraShakeState.FadingOut; }
                }
                else
                {
                    s.fade -= s.fadeOut > 0 ? Time.deltaTime / s.fadeOut : 1;
                    if (s.fade <= 0) { s.state = CameraShakeState.Inactive; shakes.Remove(s); continue; }
                }
                s.tick += Time.deltaTime * s.roughness;
                offset += new Vector3(Mathf.Sin(s.tick * 7.1f), Mathf.Sin(s.tick * 5.3f + 1), Mathf.Sin(s.tick * 3.7f + 2)) * s.magnitude * s.fade * positionInfluence;
            }
            transform.localPosition = restPosition + offset;
        }
    }
}
