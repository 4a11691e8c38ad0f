// Stand-in for the Unity engine (UnityEngine), continued: vectors, colours, cameras and plain physics
// (a screen point hits the BoxCollider that holds it; 2D line casts hit nothing; bodies move only when
// a script sets them), and the components that only hold their values.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 zero { get { return new Vector2(0, 0); } }
        public static Vector2 one { get { return new Vector2(1, 1); } }
        public static Vector2 up { get { return new Vector2(0, 1); } }
        public static Vector2 right { get { return new Vector2(1, 0); } }
        public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
        public static Vector2 operator -(Vector2 a) { return new Vector2(-a.x, -a.y); }
        public static Vector2 operator *(Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }
        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
        public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
        public override string ToString() { return string.Format("({0:0.##}, {1:0.##})", x, y); }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 one { get { return new Vector3(1, 1, 1); } }
        public static Vector3 up { get { return new Vector3(0, 1, 0); } }
        public static Vector3 right { get { return new Vector3(1, 0, 0); } }
        public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public static Vector3 Scale(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }
        internal static Vector3 Unscale(Vector3 a, Vector3 b) { return new Vector3(b.x == 0 ? 0 : a.x / b.x, b.y == 0 ? 0 : a.y / b.y, b.z == 0 ? 0 : a.z / b.z); }
        public override string ToString() { return string.Format("({0:0.##}, {1:0.##}, {2:0.##})", x, y, z); }
    }

    public struct Quaternion
    {
        public static Quaternion identity { get { return new Quaternion(); } }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color white { get { return new Color(1, 1, 1, 1); } }
        public static Color gray { get { return new Color(0.5f, 0.5f, 0.5f, 1); } }
        public static Color red { get { return new Color(1, 0, 0, 1); } }
        public override string ToString() { return r == 1 && g == 1 && b == 1 ? "white" : r == 0.5f && g == 0.5f && b == 0.5f ? "gray" : string.Format("RGB({0}, {1}, {2})", r, g, b); }
    }

    public struct Ray
    {
        public Vector3 origin;
    }

    public struct RaycastHit
    {
        public Collider collider;
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public static implicit operator bool(RaycastHit2D hit) { return hit.collider; }
    }

    public class Camera : Behaviour
    {
        /// <summary>
        /// Starts at 11 here; a new Unity camera's orthographic size is 5.
        /// </summary>
        public float orthographicSize = 11f;
        public static Camera main
        {
            get { GameObject go = GameObject.FindGameObjectWithTag("MainCamera"); return go ? go.GetComponent<Camera>() : null; }
        }
        // screen pixels and world units are one here
        public Ray ScreenPointToRay(Vector3 position) { return new Ray { origin = position }; }
    }

    public static class Physics
    {
        // the active, enabled BoxCollider whose box holds the point; the newest where boxes overlap
        public static bool Raycast(Ray ray, out RaycastHit hit, float distance)
        {
            // distance is ignored here, unlike Unity, which stops the ray at that length.
            hit = new RaycastHit
            {
                collider = Engine.Objects.Where(go => go.activeInHierarchy).Select(go => go.GetComponent<BoxCollider>())
                    .LastOrDefault(c => c != null && c.enabled && c.Holds(ray.origin))
            };
            return hit.collider != null;
        }
    }

    public static class Physics2D
    {
        public static RaycastHit2D Linecast(Vector2 start, Vector2 end, int layerMask) { return new RaycastHit2D(); }
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider
    {
        /// <summary>
        /// A new box here is 100 by 60 in screen-sized units; Unity's default BoxCollider size is 1
        /// on each axis.
        /// </summary>
        public Vector3 center, size = new Vector3(100, 60, 0);
        internal bool Holds(Vector3 point)
        {
            Vector3 c = transform.position + center;
            return Math.Abs(point.x - c.x) <= size.x / 2 && Math.Abs(point.y - c.y) <= size.y / 2;
        }
    }

    public class Collider2D : Component
    {
        public bool isTrigger;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 center;
    }

    public class Collision2D
    {
        public Collider2D collider;
        public GameObject gameObject { get { return collider.gameObject; } }
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1, drag;
        public bool isKinematic;
    }

    public class Animator : Behaviour
    {
        Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public void SetBool(string name, bool value) { bools[name] = value; }
        public bool GetBool(string name) { bool v; return bools.TryGetValue(name, out v) && v; }
        /// <summary>
        /// Does nothing here; Unity jumps the current state to the given normalized time.
        /// </summary>
        public void ForceStateNormalizedTime(float normalizedTime) { }
        internal override Component Copy() { Animator a = (Animator)base.Copy(); a.bools = new Dictionary<string, bool>(bools); return a; }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public bool mute, isPlaying;
        /// <summary>
        /// isPlaying only ever becomes true here; in Unity it turns false when the clip ends.
        /// </summary>
        public void Play() { isPlaying = true; }
        /// <summary>
        /// Plays nothing here; Unity plays the clip once on the source.
        /// </summary>
        public void PlayOneShot(AudioClip clip) { }
    }

    public class Renderer : Component
    {
        public string sortingLayerName;
        public int sortingOrder;
        public Material[] materials = { new Material() };
    }

    public class MeshRenderer : Renderer { }
    public class Material : Object { public int renderQueue; }
    public class ParticleSystem : Component { }
    public class ParticleEmitter : Component { }
    public class ParticleAnimator : Component { }
    public class ParticleRenderer : Renderer { }
    public class GUITexture : Behaviour { }

    public static class Social
    {
        public static ISocialPlatform Active { get; set; }
        public static ILocalUser localUser { get { return Active.localUser; } }
        public static void ReportProgress(string achievementID, double progress, Action<bool> callback) { Active.ReportProgress(achievementID, progress, callback); }
        public static void ShowAchievementsUI() { Active.ShowAchievementsUI(); }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        void Authenticate(Action<bool> callback);
    }

    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
        void ReportProgress(string achievementID, double progress, Action<bool> callback);
        void ShowAchievementsUI();
    }
}
