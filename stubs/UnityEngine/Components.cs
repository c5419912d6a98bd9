// Stand-in for the Unity engine: the built-in components that the scripts use, plain. Not Unity
// itself.
using System;
using System.Linq;

namespace UnityEngine
{
    /// <summary>Each frame a non-kinematic body gets gravity and moves by its velocity.</summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public bool isKinematic;
        public float gravityScale = 1;
        public float mass = 1;

        /// <summary>One physics step of the force: f / mass × 0.02.</summary>
        public void AddForce(Vector2 force)
        {
            velocity = velocity + force * (0.02f / mass);
        }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    /// <summary>An axis-aligned box at the transform's position, its size scaled by localScale.</summary>
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);

        internal Vector2 Extent => new Vector2(Math.Abs(size.x * transform.localScale.x), Math.Abs(size.y * transform.localScale.y));
    }

    public class Collision2D
    {
        internal Collision2D(Collider2D other)
        {
            gameObject = other.gameObject;
        }

        public GameObject gameObject { get; }
        public Transform transform => gameObject.transform;
    }

    public class Animator : Behaviour
    {
    }

    /// <summary>A named blank placeholder for the art.</summary>
    public class Sprite : Object
    {
        public Sprite(string name)
        {
            this.name = name;
        }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            Debug.Log("Sound plays: " + gameObject.name);
        }
    }

    /// <summary>An orthographic camera over the Screen's pixels.</summary>
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;

        public static Camera main => Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.enabled && c.tag == "MainCamera");

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Vector3 at = transform.position;
            float height = orthographicSize * 2, width = height * Screen.width / Screen.height;
            return new Vector3(at.x + (position.x / Screen.width - 0.5f) * width, at.y + (position.y / Screen.height - 0.5f) * height, at.z + position.z);
        }
    }

    public sealed class WaitForEndOfFrame
    {
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Button : Behaviour
    {
    }
}
