// Stand-in for Unity's built-in value types and components (UnityEngine): vectors, rotations,
// colours, the camera and raycasts, animators, particles, line renderers and audio. Nothing is drawn
// or heard: each keeps the state that the scripts set, and an AudioSource prints a line a sound.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public override string ToString() => $"({x:0.#}, {y:0.#}, {z:0.#})";
    }

    /// <summary>Kept as Euler angles, each in 0..360: every object here turns about one axis.</summary>
    public struct Quaternion
    {
        public Vector3 eulerAngles { get; private set; }

        public static Quaternion Euler(float x, float y, float z) =>
            new Quaternion { eulerAngles = new Vector3(Wrap(x), Wrap(y), Wrap(z)) };

        private static float Wrap(float angle) => (angle % 360f + 360f) % 360f;
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public override string ToString() => $"RGBA({r}, {g}, {b}, {a})";
    }

    public struct Ray
    {
        public Vector3 origin, direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction;
        }
    }

    public struct RaycastHit
    {
        public Collider collider;
    }

    public class Collider : Component
    {
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
    }

    public class Camera : Component
    {
        public static Camera main => Engine.Objects.Find(o => o.tag == "MainCamera" && o.activeInHierarchy)?.GetComponent<Camera>();

        /// <summary>Orthographic, looking along z: a screen point is the world point in front of the camera.</summary>
        public Ray ScreenPointToRay(Vector2 pos) =>
            new Ray(new Vector3(pos.x, pos.y, transform.position.z), new Vector3(0f, 0f, 1f));
    }

    public static class Physics
    {
        /// <summary>Hits the nearest sphere of the loaded scene on the ray, which runs along z.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = default;
            float nearest = float.MaxValue;
            foreach (GameObject o in Engine.Objects.Where(o => o.activeInHierarchy))
            {
                SphereCollider sphere = o.GetComponent<SphereCollider>();
                Vector3 centre = o.transform.position;
                float dx = centre.x - ray.origin.x, dy = centre.y - ray.origin.y, distance = centre.z - ray.origin.z;
                if (sphere != null && dx * dx + dy * dy <= sphere.radius * sphere.radius && distance >= 0 && distance < nearest)
                {
                    nearest = distance;
                    hitInfo.collider = sphere;
                }
            }
            return hitInfo.collider != null;
        }
    }

    public class Animator : Component
    {
        private readonly Dictionary<string, int> m_Values = new Dictionary<string, int>();

        public void SetInteger(string name, int value) => m_Values[name] = value;

        public int GetInteger(string name) => m_Values.GetValueOrDefault(name);

        public void SetBool(string name, bool value) => m_Values[name] = value ? 1 : 0;
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;

        public void Stop() => isPlaying = false;
    }

    public class LineRenderer : Component
    {
        public Color startColor, endColor;
        private readonly Vector3[] m_Positions = new Vector3[2];

        public void SetPosition(int index, Vector3 position) => m_Positions[index] = position;

        public Vector3 GetPosition(int index) => m_Positions[index];
    }

    /// <summary>A blank clip: a name and no samples.</summary>
    public class AudioClip
    {
        public string name;
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public float volume = 1f;
        public float pitch = 1f;
        public bool loop;

        /// <summary>The speakers' part: one line naming the clip and its volume.</summary>
        public void Play() => Console.WriteLine($"[sound] {clip?.name} plays at volume {volume:0.##}{(loop ? ", looping" : "")}");

        public void Pause() => Console.WriteLine($"[sound] {clip?.name} paused");
    }
}
