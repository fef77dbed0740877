// Stand-in for the Unity engine, written for these scripts: the built-in components and assets
// they use. Plain: nothing is drawn, no sound is made, no body collides or falls.
using System.Collections.Generic;

namespace UnityEngine
{
    // A non-kinematic body moves by its velocity each fixed step; there is no gravity.
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public bool isKinematic;
        public bool fixedAngle;
        public void AddForce(Vector2 force) { if (!isKinematic) velocity = velocity + force * Time.fixedDeltaTime; }
    }

    public class Collider2D : Behaviour { }

    /// <summary>What the host hands to OnCollisionEnter2D and OnCollisionStay2D.</summary>
    public class Collision2D
    {
        public Collision2D(GameObject other) { gameObject = other; }
        public GameObject gameObject { get; private set; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class AudioClip : Object { }

    // Parameters are kept; a trigger reads back as a set bool.
    public class Animator : Behaviour
    {
        Dictionary<string, bool> bools = new Dictionary<string, bool>();
        Dictionary<string, int> ints = new Dictionary<string, int>();
        public void SetBool(string name, bool value) { bools[name] = value; }
        public bool GetBool(string name) { bool v; return bools.TryGetValue(name, out v) && v; }
        public void SetTrigger(string name) { bools[name] = true; }
        public void SetInteger(string name, int value) { ints[name] = value; }
        public int GetInteger(string name) { int v; ints.TryGetValue(name, out v); return v; }
        internal override Component Copy()
        {
            Animator copy = (Animator)MemberwiseClone();
            copy.bools = new Dictionary<string, bool>(bools);
            copy.ints = new Dictionary<string, int>(ints);
            return copy;
        }
    }

    public class TextMesh : Component
    {
        public string text;
        public Color color;
    }

    public class Renderer : Component
    {
        public Material material = new Material();
        internal override Component Copy()
        {
            Renderer copy = (Renderer)MemberwiseClone();
            copy.material = new Material { mainTextureOffset = material.mainTextureOffset };
            return copy;
        }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
    }

    public class Material : Object
    {
        public Vector2 mainTextureOffset;
    }

    public class Light : Behaviour
    {
        public float intensity = 1;
    }

    public class Sprite : Object { }
    public class Texture : Object { }
    public class Texture2D : Texture { }
    public class GUISkin : Object { }
    public class GUIStyle { }
}
