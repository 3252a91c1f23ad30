// Stand-in for the Unity engine: rendering, 2D colliders, camera, sound and animator components.
// Nothing is drawn, played or animated; each keeps the state that the game scripts read and set.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Texture2D : Object
    {
        public int width, height;
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public Rect textureRect { get { return rect; } }
        Vector2 pivot;
        float pixelsPerUnit;

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit = 100f)
        {
            return new Sprite { texture = texture, rect = rect, pivot = pivot, pixelsPerUnit = pixelsPerUnit, name = "" };
        }
        public Bounds bounds
        {
            get
            {
                Vector3 size = new Vector3(rect.width / pixelsPerUnit, rect.height / pixelsPerUnit, 0f);
                return new Bounds(new Vector3((0.5f - pivot.x) * size.x, (0.5f - pivot.y) * size.y, 0f), size);
            }
        }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public string sortingLayerName = "Default";
        public int sortingOrder;
        internal override void CopyFrom(Component source)
        {
            Renderer r = (Renderer)source;
            enabled = r.enabled; sortingLayerName = r.sortingLayerName; sortingOrder = r.sortingOrder;
        }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
        internal override void CopyFrom(Component source)
        {
            base.CopyFrom(source);
            sprite = ((SpriteRenderer)source).sprite; color = ((SpriteRenderer)source).color;
        }
    }

    public abstract class Collider2D : Behaviour
    {
        public abstract Bounds bounds { get; }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1f, 1f);
        public Vector2 offset;

        // A new box takes its size from the object's sprite, as in Unity.
        internal override void OnAdded()
        {
            SpriteRenderer sr = GetComponent<SpriteRenderer>();
            if (sr != null && sr.sprite != null) { size = sr.sprite.bounds.size; offset = sr.sprite.bounds.center; }
        }
        internal override void CopyFrom(Component source)
        {
            base.CopyFrom(source);
            size = ((BoxCollider2D)source).size; offset = ((BoxCollider2D)source).offset;
        }
        public override Bounds bounds
        {
            get
            {
                // Rotation is left out, so a turned box keeps its unrotated bounds; Unity's
                // Collider2D.bounds is the world box around the rotated shape.
                Vector3 scale = transform.lossyScale;
                Vector3 s = Vector3.Scale(size, new Vector3(Mathf.Abs(scale.x), Mathf.Abs(scale.y), 0f));
                Vector3 center = transform.position + Vector3.Scale(offset, scale);
                return new Bounds(new Vector3(center.x, center.y, transform.position.z), s);
            }
        }
    }

    public class Camera : Behaviour
    {
        float? fixedAspect;
        public float orthographicSize = 5f;
        /// <summary>
        /// rect is only stored, and nothing here reads it; on a Unity camera it sets the part of
        /// the screen that is drawn to.
        /// </summary>
        public Rect rect = new Rect(0f, 0f, 1f, 1f);
        public float aspect
        {
            get { return fixedAspect ?? (float)Screen.width / Screen.height; }
            set { fixedAspect = value; }
        }

        public static Camera main
        {
            get
            {
                GameObject go = GameObject.FindGameObjectWithTag("MainCamera");
                return go == null ? null : go.GetComponent<Camera>();
            }
        }

        // An orthographic camera: screen pixels to world units.
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            float h = orthographicSize * 2f;
            Vector3 c = transform.position;
            return new Vector3(c.x + (p.x / Screen.width - 0.5f) * h * aspect, c.y + (p.y / Screen.height - 0.5f) * h, c.z + p.z);
        }
    }

    public class AudioClip : Object
    {
        public float length { get; private set; }
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name, length = (float)lengthSamples / frequency };
        }
    }

    // Plays no sound: isPlaying stays true for the clip's length of game time.
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        float end, left = -1f;
        bool playing;

        /// <summary>
        /// Playback follows scaled game time and ignores AudioListener.pause, while Unity audio
        /// keeps to real time whatever Time.timeScale is and halts under AudioListener.pause.
        /// </summary>
        public bool isPlaying { get { return playing && Time.time < end; } }
        public void Play()
        {
            if (clip == null) return;
            end = Time.time + (left >= 0f ? left : clip.length);
            left = -1f;
            playing = true;
        }
        public void Stop() { playing = false; left = -1f; }
        public void Pause()
        {
            if (isPlaying) left = end - Time.time;
            playing = false;
        }
        internal override void CopyFrom(Component source) { base.CopyFrom(source); clip = ((AudioSource)source).clip; }

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
            if (clip == null) return;
            GameObject go = new GameObject("One shot audio");
            go.transform.position = position;
            AudioSource source = go.AddComponent<AudioSource>();
            source.clip = clip;
            source.Play();
            Object.Destroy(go, clip.length);
        }
    }

    public static class AudioListener
    {
        public static bool pause;
        public static float volume = 1f;
    }

    // Keeps integer parameters and speed; no clips play.
    public class Animator : Behaviour
    {
        Dictionary<string, int> ints = new Dictionary<string, int>();
        public float speed = 1f;
        public void SetInteger(string name, int value) { ints[name] = value; }
        public int GetInteger(string name) { int v; return ints.TryGetValue(name, out v) ? v : 0; }
        internal override void CopyFrom(Component source)
        {
            base.CopyFrom(source);
            ints = new Dictionary<string, int>(((Animator)source).ints); speed = ((Animator)source).speed;
        }
    }

    public class ParticleSystem : Component
    {
        public Color startColor = Color.white;
        internal override void CopyFrom(Component source) { startColor = ((ParticleSystem)source).startColor; }
    }
}
