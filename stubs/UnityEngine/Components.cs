// Stand-in for the Unity engine (UnityEngine): physics, rendering and audio components. No physics
// is simulated and nothing is drawn or played: each keeps what is set on it; the host moves bodies
// and raises the trigger and collision messages itself.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float angularVelocity;
        public bool isKinematic;
        public float gravityScale = 1;

        public void AddForce(Vector2 force) { velocity = velocity + force * Time.deltaTime; }
    }

    public class PhysicsMaterial2D : Object { }

    public class Collider2D : Component
    {
        public PhysicsMaterial2D sharedMaterial;
    }

    public class CircleCollider2D : Collider2D { }

    public class EdgeCollider2D : Collider2D
    {
        public Vector2[] points = new Vector2[0];
    }

    public class Collision2D
    {
        public Collision2D(GameObject other) { gameObject = other; }

        public GameObject gameObject { get; private set; }
    }

    public class Sprite : Object { }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class LineRenderer : Component
    {
        Vector3[] positions = new Vector3[0];

        public int positionCount { get { return positions.Length; } set { Array.Resize(ref positions, value); } }
        public void SetPosition(int index, Vector3 position) { positions[index] = position; }
    }

    public class Animator : Component
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) { bools[name] = value; }
        public bool GetBool(string name) { return bools.TryGetValue(name, out bool value) && value; }
    }

    public class AudioClip : Object { }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }

        /// <summary>
        /// isPlaying stays true after Play, even with no clip set. In Unity it stays false without
        /// a clip and turns false when the clip ends.
        /// </summary>
        public void Play() { isPlaying = true; }
    }

    /// <summary>An orthographic camera: screen pixels map to world units around its position.</summary>
    public class Camera : Component
    {
        public float orthographicSize = 5;
        public int pixelWidth = 1280, pixelHeight = 720;

        public static Camera main
        {
            get { return Engine.objects.Where(g => g.activeInHierarchy && g.CompareTag("MainCamera")).Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float unit = 2 * orthographicSize / pixelHeight;
            // The given z comes back unchanged, while Unity treats it as a distance in front of
            // the camera. For x and y, the centre pixel (640, 360) maps to the camera's own x and
            // y.
            return new Vector3(transform.position.x + (position.x - pixelWidth / 2f) * unit, transform.position.y + (position.y - pixelHeight / 2f) * unit, position.z);
        }
    }
}
