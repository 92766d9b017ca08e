// Engine stand-in: the built-in components the game's scripts touch. They keep their state and do no
// rendering, audio or simulation; Physics.Raycast tests rays against box colliders.
using System;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Camera.main here takes the first enabled camera of an active object and ignores the
    /// MainCamera tag, which Unity requires.
    /// </summary>
    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;

        /// <summary>The first running camera of the scene.</summary>
        public static Camera main => Engine.Objects.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
    }

    public class Light : Behaviour
    {
        public Color color = Color.white;
        public float intensity = 1f;
    }

    public class Material : Object { }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material;
    }

    public class MeshRenderer : Renderer { }

    public class Projector : Behaviour
    {
        public Material material;
    }

    public class AudioClip : Object
    {
        public float length;
    }

    /// <summary>Plays nothing: it prints the clip it starts, which plays for the clip's length.</summary>
    public class AudioSource : Behaviour
    {
        float endsAt = -1f;
        public AudioClip clip;
        public bool isPlaying => Time.time < endsAt;

        public void Play()
        {
            if (clip != null) System.Console.WriteLine($"[{name}] (plays {clip.name})");
            endsAt = Time.time + (clip != null ? clip.length : 0f);
        }

        public void Stop() => endsAt = -1f;
    }

    public class ParticleSystem : Component
    {
        public Color startColor = Color.white;
        public float startSpeed = 5f;
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    /// <summary>The engine's older particle emitter: emit switches continuous emission; Emit makes one burst.</summary>
    public class ParticleEmitter : Component
    {
        public bool emit = true;
        public int bursts { get; private set; }
        public void Emit() => bursts++;
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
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

    public static class Physics
    {
        /// <summary>The nearest box collider hit on the mask's layers within maxDistance.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = new RaycastHit { distance = float.MaxValue };
            foreach (var box in Engine.Objects.Where(g => g.activeInHierarchy && (layerMask & (1 << g.layer)) != 0).SelectMany(g => g.GetComponents<BoxCollider>()))
            {
                if (!box.enabled) continue;
                Vector3 o = box.transform.InverseTransformPoint(ray.origin), d = box.transform.InverseTransformPoint(ray.origin + ray.direction) - o;
                Vector3 min = box.center - box.size / 2f, max = box.center + box.size / 2f;
                // Because near starts at 0, a ray that begins inside a box hits it at distance 0,
                // whereas Unity's raycast skips colliders that contain the ray's origin.
                float near = 0f, far = maxDistance;
                for (int axis = 0; axis < 3 && near <= far; axis++)
                {
                    float oa = axis == 0 ? o.x : axis == 1 ? o.y : o.z, da = axis == 0 ? d.x : axis == 1 ? d.y : d.z;
                    float lo = axis == 0 ? min.x : axis == 1 ? min.y : min.z, hi = axis == 0 ? max.x : axis == 1 ? max.y : max.z;
                    if (Math.Abs(da) < 1e-9f) { if (oa < lo || oa > hi) far = -1f; continue; }
                    float t1 = (lo - oa) / da, t2 = (hi - oa) / da;
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                }
                if (near <= far && near < hitInfo.distance)
                    hitInfo = new RaycastHit { distance = near, point = ray.GetPoint(near), collider = box };
            }
            return hitInfo.collider != null;
        }
    }
}
