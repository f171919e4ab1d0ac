// Stand-in of Unity's camera, renderers, materials, shaders, fonts, TextMesh and legacy Animation:
// they hold the values the scripts set and draw nothing. A camera is orthographic, looking along +z.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        public Rect rect = new Rect(0, 0, 1, 1);
        float fixedAspect;

        public float aspect
        {
            // Without a set value, the aspect here is the full screen's width over its height and
            // the viewport rect is ignored, unlike Unity, which takes it from the camera's pixel
            // rect.
            get { return fixedAspect > 0 ? fixedAspect : (float)Screen.width / Screen.height; }
            set { fixedAspect = value; }
        }

        public static Camera main
        {
            get
            {
                foreach (Camera c in Engine.Components<Camera>())
                {
                    if (c.tag == "MainCamera")
                    {
                        return c;
                    }
                }
                return null;
            }
        }

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            // The mapping treats the camera as orthographic, unrotated and filling the whole
            // screen, so the viewport rect is ignored, unlike Unity, which also handles rotation,
            // perspective and rect.
            return new Vector3(c.x + (p.x / Screen.width - 0.5f) * 2 * orthographicSize * aspect, c.y + (p.y / Screen.height - 0.5f) * 2 * orthographicSize, c.z + p.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3(((p.x - c.x) / (2 * orthographicSize * aspect) + 0.5f) * Screen.width, ((p.y - c.y) / (2 * orthographicSize) + 0.5f) * Screen.height, p.z - c.z);
        }

        public Ray ScreenPointToRay(Vector3 p)
        {
            // The ray always points along +z whatever the camera's rotation, unlike Unity, which
            // uses the camera's orientation.
            return new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, 0)), Vector3.forward);
        }
    }

    public class Shader : Object
    {
        static readonly HashSet<string> known = new HashSet<string>();
        static readonly Dictionary<string, int> ids = new Dictionary<string, int>();

        /// <summary>Makes a shader name known, as a shader in the project would be.</summary>
        public static void Add(string shaderName)
        {
            known.Add(shaderName);
        }

        public static Shader Find(string shaderName)
        {
            return known.Contains(shaderName) ? new Shader { name = shaderName } : null;
        }

        public static int PropertyToID(string property)
        {
            int id;
            if (!ids.TryGetValue(property, out id))
            {
                id = ids.Count + 1;
                ids[property] = id;
            }
            return id;
        }
    }

    public class Material : Object
    {
        public Shader shader;
        public Color color = Color.white;
        readonly Dictionary<int, float> floats = new Dictionary<int, float>();

        public Material(Shader shader)
        {
            this.shader = shader;
        }

        public Material(Material source)
        {
            shader = source.shader;
            color = source.color;
            name = source.name;
            floats = new Dictionary<int, float>(source.floats);
        }

        public void SetFloat(int id, float value) { floats[id] = value; }
        public float GetFloat(int id) { float v; return floats.TryGetValue(id, out v) ? v : 0; }
    }

    public class Font : Object
    {
        public Material material = new Material((Shader)null);
    }

    public class Renderer : Component
    {
        public Material sharedMaterial;
        Material instance;

        // The renderer's own copy, made on first use, so changes stay on this renderer.
        public Material material
        {
            get
            {
                if (instance == null)
                {
                    instance = sharedMaterial == null ? new Material((Shader)null) : new Material(sharedMaterial);
                    sharedMaterial = instance;
                }
                return instance;
            }
        }

        internal override void OnCloned()
        {
            instance = null;
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    public enum TextAnchor { UpperLeft, MiddleCenter }

    public class TextMesh : Component
    {
        public string text;
        public Font font;
        public TextAnchor anchor;
        public int fontSize;
        public Color color;

        internal override void OnAdded()
        {
            if (GetComponent<Renderer>() == null)
            {
                gameObject.AddComponent<MeshRenderer>();
            }
        }
    }

    public class AnimationEvent
    {
        public float time;
        public string functionName;
    }

    public class AnimationClip : Object
    {
        public float length = 1;
        internal readonly List<AnimationEvent> events = new List<AnimationEvent>();

        public void AddEvent(AnimationEvent e)
        {
            events.Add(e);
        }
    }

    public class AnimationState
    {
        internal AnimationClip clip;
        internal bool playing;
        public float speed = 1;
        public float time;
        public float length { get { return clip.length; } }
    }

    /// <summary>Legacy animation: a playing clip advances by its speed and calls its events' functions.</summary>
    public class Animation : Behaviour
    {
        Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

        public void AddClip(AnimationClip clip, string clipName)
        {
            states[clipName] = new AnimationState { clip = clip };
        }

        public AnimationState this[string clipName] { get { return states[clipName]; } }

        public bool IsPlaying(string clipName)
        {
            return states.ContainsKey(clipName) && states[clipName].playing;
        }

        public bool Play(string clipName)
        {
            if (!states.ContainsKey(clipName))
            {
                return false;
            }
            foreach (AnimationState s in states.Values)
            {
                if (s.playing && s != states[clipName])
                {
                    s.playing = false;
                    s.time = 0;
                }
            }
            states[clipName].playing = true;
            return true;
        }

        internal void Advance(float dt)
        {
            foreach (AnimationState s in new List<AnimationState>(states.Values))
            {
                if (!s.playing)
                {
                    continue;
                }
                float from = s.time;
                s.time += dt * s.speed;
                foreach (AnimationEvent e in s.clip.events)
                {
                    if (s.speed >= 0 ? e.time > from && e.time <= s.time : e.time < from && e.time >= s.time)
                    {
                        Engine.SendMessage(gameObject, e.functionName);
                    }
                }
                if (s.time > s.clip.length || s.time < 0)
                {
                    s.playing = false;
                    s.time = 0;
                }
            }
        }

        internal override void OnCloned()
        {
            Dictionary<string, AnimationState> copy = new Dictionary<string, AnimationState>();
            foreach (KeyValuePair<string, AnimationState> pair in states)
            {
                copy[pair.Key] = new AnimationState { clip = pair.Value.clip };
            }
            states = copy;
        }
    }

    /// <summary>
    /// An Animator here has no members and animates nothing, unlike Unity's, which runs an animator
    /// controller.
    /// </summary>
    public class Animator : Behaviour
    {
    }
}
