// Stand-in for the Unity engine (not the real engine): assets, cameras, sound, animation,
// rendering state, box colliders with Physics.Raycast, Gizmos and the inspector attributes. There
// is no renderer and no audio output: a played sound prints one line.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Sprite : Object { }

    public class AudioClip : Object { }

    public class Material : Object
    {
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        public void SetColor(string propertyName, Color color) { colors[propertyName] = color; }
    }

    public class Renderer : Component
    {
        [NonSerialized] Material m_Material;

        /// <summary>
        /// Each renderer gets its own material on first use, as in Unity.
        /// </summary>
        public Material material
        {
            get { return m_Material ?? (m_Material = new Material { name = gameObject.name + " (Instance)" }); }
        }
    }

    public class MeshRenderer : Renderer { }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;

        public void Play() { PlayOneShot(clip); }
        public void PlayOneShot(AudioClip audioClip)
        {
            if (audioClip) Engine.Output.WriteLine("sound: " + audioClip.name);
        }
    }

    public class Animation : Behaviour
    {
        /// <summary>
        /// The clip last asked for.
        /// </summary>
        public string current;
        public void Play(string animation) { current = animation; }
        public void CrossFade(string animation) { current = animation; }
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public Vector3 point { get; internal set; }
    }

    public static class Physics
    {
        /// <summary>
        /// The nearest active box collider the ray enters within maxDistance; a box the ray starts
        /// in is not hit.
        /// </summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            Vector3 dir = direction.normalized;
            float best = float.MaxValue;
            foreach (GameObject go in Engine.ActiveObjects())
            {
                BoxCollider box = go.GetComponent<BoxCollider>();
                if (box == null || !box.enabled) continue;
                Transform t = go.transform;
                Quaternion inv = Quaternion.Inverse(t.rotation);
                Vector3 s = t.lossyScale;
                Vector3 o = inv * (origin - t.position), d = inv * dir;
                o = new Vector3(o.x / s.x, o.y / s.y, o.z / s.z) - box.center;
                d = new Vector3(d.x / s.x, d.y / s.y, d.z / s.z);
                Vector3 half = box.size * 0.5f;
                float near = float.MinValue, far = float.MaxValue;
                if (!Slab(o.x, d.x, half.x, ref near, ref far) || !Slab(o.y, d.y, half.y, ref near, ref far) || !Slab(o.z, d.z, half.z, ref near, ref far))
                    continue;
                if (near < 0 || near > maxDistance || near >= best) continue;
                best = near;
                hitInfo = new RaycastHit { collider = box, point = origin + dir * near };
            }
            return best != float.MaxValue;
        }

        static bool Slab(float o, float d, float half, ref float near, ref float far)
        {
            if (Math.Abs(d) < 1e-8f) return o >= -half && o <= half;
            float t1 = (-half - o) / d, t2 = (half - o) / d;
            if (t1 > t2) { float tmp = t1; t1 = t2; t2 = tmp; }
            near = Math.Max(near, t1);
            far = Math.Min(far, t2);
            return near <= far;
        }
    }

    /// <summary>
    /// Editor drawing: does nothing here.
    /// </summary>
    public static class Gizmos
    {
        public static Color color { get; set; }
        public static void DrawSphere(Vector3 center, float radius) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }

    [AttributeUsage(AttributeTargets.Field)]
    public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class SpaceAttribute : Attribute { }
}

namespace UnityEngine.Audio
{
    /// <summary>
    /// Declared so that `using UnityEngine.Audio;` compiles; nothing uses it.
    /// </summary>
    public class AudioMixer : Object { }
}
