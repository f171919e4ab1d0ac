// Stand-in of Unity's object model (Object, GameObject, Component, Transform, MonoBehaviour) and of
// its player loop, which the host (example/ or a test) drives one frame at a time with Engine.Frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public enum HideFlags { None, DontSave = 52 }

    public class Object
    {
        string objectName = "";
        public HideFlags hideFlags;
        internal bool destroyed;

        public virtual string name
        {
            get { return objectName; }
            set { objectName = value; }
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed;
            bool bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return o != null; }

        public static T Instantiate<T>(T original) where T : Object
        {
            return Engine.Clone(original, null, false, Vector3.zero, Quaternion.identity);
        }

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            return Engine.Clone(original, parent, false, Vector3.zero, Quaternion.identity);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return Engine.Clone(original, null, true, position, rotation);
        }

        public static void Destroy(Object obj)
        {
            Destroy(obj, 0);
        }

        public static void Destroy(Object obj, float t)
        {
            if (obj != null)
            {
                Engine.destroyQueue.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
            }
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return Engine.Components<T>().ToArray();
        }

        public static void DestroyImmediate(Object obj)
        {
            Engine.DestroyNow(obj);
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            List<T> found = Engine.Components<T>();
            return found.Count > 0 ? found[0] : null;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal Transform transformComponent;
        internal bool isAsset;
        bool active = true;
        /// <summary>
        /// Any string is accepted as a tag here; Unity throws when a tag not defined in the project
        /// is set.
        /// </summary>
        public string tag = "Untagged";

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name)
        {
            this.name = name;
            transformComponent = new Transform();
            Attach(transformComponent);
            Engine.objects.Add(this);
        }

        public Transform transform { get { return transformComponent; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy
        {
            get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>
        /// Activating only runs Awake on behaviours not yet awoken. Unity also calls OnEnable on
        /// activation and OnDisable on deactivation, which nothing here sends.
        /// </summary>
        public void SetActive(bool value)
        {
            if (active != value)
            {
                active = value;
                if (value)
                {
                    Engine.AwakeHierarchy(this);
                }
            }
        }

        internal void Attach(Component c)
        {
            c.go = this;
            components.Add(c);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            return (T)AddComponent(typeof(T));
        }

        /// <summary>
        /// Only Awake is sent here, and none while a scene is loading or a copy is being made.
        /// Unity also sends OnEnable to a behaviour added to an active object.
        /// </summary>
        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type);
            if (c is RectTransform)
            {
                Engine.SwapTransform(this, (RectTransform)c);
                return c;
            }
            Attach(c);
            c.OnAdded();
            Engine.AwakeBehaviour(c as MonoBehaviour);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (c is T)
                {
                    return (T)(object)c;
                }
            }
            return default(T);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<T> found = new List<T>();
            Collect(transform, found, includeInactive);
            return found.ToArray();
        }

        static void Collect<T>(Transform t, List<T> found, bool includeInactive)
        {
            if (!includeInactive && !t.gameObject.activeInHierarchy)
            {
                return;
            }
            foreach (Component c in t.gameObject.components)
            {
                if (c is T)
                {
                    found.Add((T)(object)c);
                }
            }
            foreach (Transform child in t.children)
            {
                Collect(child, found, includeInactive);
            }
        }

        public static GameObject Find(string name)
        {
            foreach (GameObject go in Engine.SceneObjects())
            {
                if (go.name == name && go.activeInHierarchy)
                {
                    return go;
                }
            }
            return null;
        }

        /// <summary>
        /// A tag that is not defined gives null in this stub, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag)
        {
            foreach (GameObject go in Engine.SceneObjects())
            {
                if (go.tag == tag && go.activeInHierarchy)
                {
                    return go;
                }
            }
            return null;
        }
    }

    public class Component : Object
    {
        internal GameObject go;

        public GameObject gameObject { get { return go; } }
        public Transform transform { get { return go.transformComponent; } }

        public string tag
        {
            get { return go.tag; }
            set { go.tag = value; }
        }

        public override string name
        {
            get { return go.name; }
            set { go.name = value; }
        }

        public T GetComponent<T>()
        {
            return go.GetComponent<T>();
        }

        // Called once when the component is added, for the parts it brings with it.
        internal virtual void OnAdded()
        {
        }

        // Called on a copy made by Instantiate, for state that must not be shared with the original.
        internal virtual void OnCloned()
        {
        }
    }

    public class Transform : Component
    {
        internal List<Transform> children = new List<Transform>();
        internal Transform parentTransform;
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Transform parent
        {
            get { return parentTransform; }
            set { SetParent(value, true); }
        }

        public int childCount { get { return children.Count; } }

        public Vector3 position
        {
            get { return parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * Scale(localPosition, parentTransform.lossyScale); }
            set { localPosition = parentTransform == null ? value : Unscale(Inverse(parentTransform.rotation) * (value - parentTransform.position), parentTransform.lossyScale); }
        }

        public Quaternion rotation
        {
            get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
            set { localRotation = parentTransform == null ? value : Inverse(parentTransform.rotation) * value; }
        }

        public Vector3 lossyScale
        {
            get { return parentTransform == null ? localScale : Scale(localScale, parentTransform.lossyScale); }
        }

        public Vector3 up { get { return rotation * Vector3.up; } }

        static Vector3 Scale(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }
        static Vector3 Unscale(Vector3 a, Vector3 b) { return new Vector3(a.x / b.x, a.y / b.y, a.z / b.z); }
        static Quaternion Inverse(Quaternion q) { return new Quaternion(-q.x, -q.y, -q.z, q.w); }

        public void SetParent(Transform newParent)
        {
            SetParent(newParent, true);
        }

        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            Vector3 p = position;
            Quaternion r = rotation;
            if (parentTransform != null)
            {
                parentTransform.children.Remove(this);
            }
            parentTransform = newParent;
            if (newParent != null)
            {
                newParent.children.Add(this);
            }
            if (worldPositionStays)
            {
                position = p;
                rotation = r;
            }
            if (gameObject.activeInHierarchy)
            {
                Engine.AwakeHierarchy(gameObject);
            }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        /// <summary>
        /// Only direct children are matched, by whole name. Unity's Transform.Find also takes a
        /// path such as "a/b".
        /// </summary>
        public Transform Find(string n)
        {
            return children.Find(c => c.name == n);
        }

        public void Rotate(float x, float y, float z)
        {
            localRotation = localRotation * Quaternion.Euler(x, y, z);
        }

        public void Translate(float x, float y, float z)
        {
            position = position + rotation * new Vector3(x, y, z);
        }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain field, so changing it sends no OnEnable or OnDisable, which Unity does.
        /// </summary>
        public bool enabled = true;

        public bool isActiveAndEnabled { get { return enabled && go != null && go.activeInHierarchy; } }
    }

    public class Coroutine
    {
        internal IEnumerator routine;
        internal MonoBehaviour owner;
        internal float resumeAt;
        internal int frameStarted;
        internal bool stopped;
    }

    public class YieldInstruction
    {
    }

    public class WaitForSeconds : YieldInstruction
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;

        /// <summary>
        /// On an inactive object, Step silently marks the routine stopped. Unity logs an error and
        /// does not start it.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine c = new Coroutine { routine = routine, owner = this, frameStarted = Engine.frameCount };
            Engine.coroutines.Add(c);
            Engine.Step(c);
            return c;
        }

        public void StopAllCoroutines()
        {
            foreach (Coroutine c in Engine.coroutines)
            {
                if (c.owner == (object)this)
                {
                    c.stopped = true;
                }
            }
        }

        public void Invoke(string methodName, float time)
        {
            Engine.invokes.Add(new Engine.PendingCall { target = this, method = methodName, at = Time.time + time });
        }
    }

    /// <summary>
    /// The host's side of the engine: the player loop, scene loading, prefab assets and the
    /// messages Unity sends by name.
    /// </summary>
    public static class Engine
    {
        internal class PendingCall
        {
            public MonoBehaviour target;
            public string method;
            public float at;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<PendingCall> invokes = new List<PendingCall>();
        internal static int frameCount;
        internal static bool loading;
        static bool cloning;
        internal static string pendingScene;

        /// <summary>The scenes of the build, which the host lists as the build settings would.</summary>
        public static readonly List<string> scenesInBuild = new List<string>();
        static float fixedAccumulator;
        static GameObject hovered;

        /// <summary>Clears every object, pending call, saved pref and the time, as a fresh start of the game.</summary>
        public static void Reset()
        {
            objects.Clear();
            destroyQueue.Clear();
            coroutines.Clear();
            invokes.Clear();
            pendingScene = null;
            fixedAccumulator = 0;
            hovered = null;
            Time.Reset();
            Input.Reset();
            PlayerPrefs.DeleteAll();
            SceneManagement.SceneManager.Reset();
            Advertisements.Advertisement.Reset();
        }

        /// <summary>Keeps a GameObject and its children outside the scene, as a prefab asset.</summary>
        public static GameObject MakeAsset(GameObject go)
        {
            foreach (Transform t in go.GetComponentsInChildren<Transform>(true))
            {
                t.gameObject.isAsset = true;
                objects.Remove(t.gameObject);
            }
            return go;
        }

        internal static IEnumerable<GameObject> SceneObjects()
        {
            return objects.FindAll(o => !o.destroyed);
        }

        /// <summary>Loads a scene now, as the engine does at its start.</summary>
        public static void LoadScene(string name)
        {
            pendingScene = name;
            FinishLoad();
        }

        /// <summary>Runs one frame of the player loop with dt seconds of real time.</summary>
        public static void Frame(float dt)
        {
            frameCount++;
            Input.BeginFrame();
            Time.BeginFrame(dt);
            CallStarts();
            fixedAccumulator += dt * Time.timeScale;
            float frameDelta = Time.deltaTime;
            while (fixedAccumulator >= Time.fixedDeltaTime - 1e-6f)
            {
                fixedAccumulator -= Time.fixedDeltaTime;
                Time.deltaTime = Time.fixedDeltaTime;
                Broadcast("FixedUpdate");
                Physics.Step(Time.fixedDeltaTime);
            }
            Time.deltaTime = frameDelta;
            MouseEvents();
            // Only FixedUpdate and Update are broadcast. Unity also sends LateUpdate after Update,
            // which no behaviour gets here.
            Broadcast("Update");
            RunInvokes();
            RunCoroutines();
            foreach (Animation a in Components<Animation>())
            {
                a.Advance(Time.deltaTime);
            }
            RunDestroys();
            if (pendingScene != null)
            {
                FinishLoad();
            }
        }

        /// <summary>Runs frames of 1/60 s for the given seconds of real time.</summary>
        public static void Run(float seconds)
        {
            for (float t = 0; t < seconds - 1e-4f; t += 1f / 60)
            {
                Frame(1f / 60);
            }
        }

        static void FinishLoad()
        {
            string name = pendingScene;
            pendingScene = null;
            foreach (GameObject go in SceneObjects())
            {
                go.destroyed = true;
            }
            objects.RemoveAll(o => o.destroyed);
            coroutines.Clear();
            invokes.Clear();
            destroyQueue.Clear();
            hovered = null;
            loading = true;
            SceneManagement.SceneManager.Loaded(name);
            loading = false;
            foreach (GameObject go in SceneObjects())
            {
                AwakeHierarchy(go);
            }
        }

        // The components of type T on active scene objects, leaving out disabled behaviours.
        internal static List<T> Components<T>() where T : Object
        {
            List<T> found = new List<T>();
            foreach (GameObject go in SceneObjects())
            {
                if (go.activeInHierarchy)
                {
                    foreach (Component c in go.components)
                    {
                        if (c is T && (!(c is Behaviour) || ((Behaviour)c).enabled))
                        {
                            found.Add((T)(Object)c);
                        }
                    }
                }
            }
            return found;
        }

        internal static void AwakeBehaviour(MonoBehaviour mb)
        {
            if (mb != null && !loading && !cloning && !mb.awoken && !mb.go.isAsset && mb.go.activeInHierarchy)
            {
                mb.awoken = true;
                Call(mb, "Awake");
            }
        }

        internal static void AwakeHierarchy(GameObject go)
        {
            if (go.activeInHierarchy)
            {
                foreach (MonoBehaviour mb in go.GetComponentsInChildren<MonoBehaviour>(false))
                {
                    AwakeBehaviour(mb);
                }
            }
        }

        static void CallStarts()
        {
            foreach (MonoBehaviour mb in Components<MonoBehaviour>())
            {
                if (!mb.started && mb.isActiveAndEnabled)
                {
                    mb.started = true;
                    Call(mb, "Start");
                }
            }
        }

        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

        internal static bool Call(object target, string method, params object[] args)
        {
            string key = target.GetType().FullName + "." + method + args.Length;
            MethodInfo m;
            if (!methods.TryGetValue(key, out m))
            {
                for (Type t = target.GetType(); t != null && m == null; t = t.BaseType)
                {
                    foreach (MethodInfo candidate in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (candidate.Name == method && candidate.GetParameters().Length == args.Length)
                        {
                            m = candidate;
                        }
                    }
                }
                methods[key] = m;
            }
            if (m == null)
            {
                return false;
            }
            try
            {
                m.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                // A script's exception is rethrown and ends the frame. Unity logs it and goes on
                // with the other behaviours.
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
            return true;
        }

        /// <summary>Sends a message to every behaviour of the object, as the engine does.</summary>
        public static void SendMessage(GameObject go, string method, params object[] args)
        {
            foreach (Component c in go.components.ToArray())
            {
                if (c is MonoBehaviour && ((MonoBehaviour)c).enabled && !go.destroyed)
                {
                    Call(c, method, args);
                }
            }
        }

        static void Broadcast(string method)
        {
            foreach (MonoBehaviour mb in Components<MonoBehaviour>())
            {
                if (mb.started && mb.isActiveAndEnabled && !mb.destroyed)
                {
                    Call(mb, method);
                }
            }
        }

        /// <summary>
        /// Only OnMouseExit and OnMouseDown are sent, and only for the left button. Unity also
        /// sends OnMouseEnter, OnMouseOver, OnMouseUp, OnMouseUpAsButton and OnMouseDrag.
        /// </summary>
        static void MouseEvents()
        {
            Camera cam = Camera.main;
            GameObject over = null;
            RaycastHit hit;
            if (cam != null && Physics.Raycast(cam.ScreenPointToRay(Input.mousePosition), out hit))
            {
                over = hit.collider.gameObject;
            }
            if (hovered != null && hovered != over)
            {
                SendMessage(hovered, "OnMouseExit");
            }
            hovered = over;
            if (over != null && Input.GetMouseButtonDown(0))
            {
                SendMessage(over, "OnMouseDown");
            }
        }

        static void RunInvokes()
        {
            foreach (PendingCall call in invokes.FindAll(c => c.at <= Time.time + 1e-4f))
            {
                invokes.Remove(call);
                if (call.target != null)
                {
                    Call(call.target, call.method);
                }
            }
        }

        internal static void Step(Coroutine c)
        {
            if (c.stopped || c.owner == null || !c.owner.go.activeInHierarchy)
            {
                c.stopped = true;
                return;
            }
            if (!c.routine.MoveNext())
            {
                c.stopped = true;
                return;
            }
            // Any yielded value other than WaitForSeconds resumes the next frame. Unity waits for
            // a yielded Coroutine to finish, and resumes WaitForEndOfFrame and WaitForFixedUpdate
            // at their own points.
            WaitForSeconds wait = c.routine.Current as WaitForSeconds;
            c.resumeAt = Time.time + (wait == null ? 0 : wait.seconds);
            c.frameStarted = frameCount;
        }

        static void RunCoroutines()
        {
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (!c.stopped && c.frameStarted < frameCount && c.resumeAt <= Time.time + 1e-4f)
                {
                    Step(c);
                }
            }
            coroutines.RemoveAll(c => c.stopped);
        }

        static void RunDestroys()
        {
            foreach (KeyValuePair<Object, float> d in destroyQueue.FindAll(d => d.Value <= Time.time + 1e-4f))
            {
                destroyQueue.Remove(d);
                DestroyNow(d.Key);
            }
        }

        internal static void DestroyNow(Object obj)
        {
            GameObject go = obj as GameObject;
            if (go != null)
            {
                if (go.transform.parent != null)
                {
                    go.transform.parent.children.Remove(go.transform);
                }
                foreach (Transform t in go.GetComponentsInChildren<Transform>(true))
                {
                    t.gameObject.destroyed = true;
                    foreach (Component c in t.gameObject.components)
                    {
                        c.destroyed = true;
                    }
                }
                objects.RemoveAll(o => o.destroyed);
            }
            else if (obj is Component)
            {
                obj.destroyed = true;
                ((Component)obj).go.components.Remove((Component)obj);
            }
            else if (obj != null)
            {
                obj.destroyed = true;
            }
        }

        internal static void SwapTransform(GameObject go, RectTransform rt)
        {
            Transform old = go.transformComponent;
            rt.go = go;
            rt.localPosition = old.localPosition;
            rt.localRotation = old.localRotation;
            rt.localScale = old.localScale;
            rt.parentTransform = old.parentTransform;
            if (old.parentTransform != null)
            {
                old.parentTransform.children[old.parentTransform.children.IndexOf(old)] = rt;
            }
            foreach (Transform child in old.children)
            {
                child.parentTransform = rt;
                rt.children.Add(child);
            }
            go.components[go.components.IndexOf(old)] = rt;
            go.transformComponent = rt;
        }

        internal static T Clone<T>(T original, Transform parent, bool placed, Vector3 position, Quaternion rotation) where T : Object
        {
            Component originalComponent = original as Component;
            GameObject source = originalComponent != null ? originalComponent.go : (GameObject)(Object)original;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            cloning = true;
            GameObject copy = CopyHierarchy(source, parent, map, true);
            if (placed)
            {
                copy.transform.position = position;
                copy.transform.rotation = rotation;
            }
            foreach (KeyValuePair<Object, Object> pair in map)
            {
                if (pair.Value is Component)
                {
                    Remap((Component)pair.Value, map);
                    ((Component)pair.Value).OnCloned();
                }
            }
            cloning = false;
            AwakeHierarchy(copy);
            return originalComponent != null ? (T)map[original] : (T)(Object)copy;
        }

        static GameObject CopyHierarchy(GameObject source, Transform parent, Dictionary<Object, Object> map, bool root)
        {
            GameObject copy = new GameObject(root ? source.name + "(Clone)" : source.name);
            copy.tag = source.tag;
            copy.SetActive(source.activeSelf);
            map[source] = copy;
            copy.components.Clear();
            foreach (Component c in source.components)
            {
                // Every field is copied, serialized or not, and lists and other references stay
                // shared with the original; only Object references and Object arrays are remapped.
                // Unity's Instantiate copies serialized fields only and gives the copy its own
                // lists.
                Component cc = (Component)c.MemberwiseCloneComponent();
                cc.go = copy;
                copy.components.Add(cc);
                map[c] = cc;
                if (c is Transform)
                {
                    Transform t = (Transform)cc;
                    copy.transformComponent = t;
                    t.children = new List<Transform>();
                    t.parentTransform = null;
                }
                MonoBehaviour mb = cc as MonoBehaviour;
                if (mb != null)
                {
                    mb.awoken = false;
                    mb.started = false;
                }
            }
            if (parent != null)
            {
                copy.transform.SetParent(parent, false);
            }
            foreach (Transform child in source.transform.children)
            {
                CopyHierarchy(child.gameObject, copy.transform, map, false);
            }
            return copy;
        }

        static void Remap(Component c, Dictionary<Object, Object> map)
        {
            for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.Name == "go" || f.Name == "children" || f.Name == "parentTransform")
                    {
                        continue;
                    }
                    object value = f.GetValue(c);
                    Object o = value as Object;
                    Object mapped;
                    if (o is not null && map.TryGetValue(o, out mapped))
                    {
                        f.SetValue(c, mapped);
                    }
                    Array array = value as Array;
                    if (array != null && typeof(Object).IsAssignableFrom(array.GetType().GetElementType()))
                    {
                        Array newArray = (Array)array.Clone();
                        for (int i = 0; i < newArray.Length; i++)
                        {
                            Object element = newArray.GetValue(i) as Object;
                            if (element is not null && map.TryGetValue(element, out mapped))
                            {
                                newArray.SetValue(mapped, i);
                            }
                        }
                        f.SetValue(c, newArray);
                    }
                }
            }
        }
    }

    static class ObjectCopy
    {
        static readonly MethodInfo clone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

        internal static object MemberwiseCloneComponent(this Component c)
        {
            return clone.Invoke(c, null);
        }
    }

    public static class Time
    {
        public static float deltaTime;
        public static float time;
        public static float timeScale = 1;
        public static float fixedDeltaTime = 0.02f;

        internal static void Reset()
        {
            deltaTime = 0;
            time = 0;
            timeScale = 1;
            fixedDeltaTime = 0.02f;
        }

        internal static void BeginFrame(float dt)
        {
            // The frame's dt is taken whole and scaled by timeScale. Unity caps deltaTime at
            // Time.maximumDeltaTime.
            deltaTime = dt * timeScale;
            time += deltaTime;
        }
    }

    public enum KeyCode { None, UpArrow, DownArrow }

    /// <summary>Input as the host sets it: the mouse in pixels, the left button and the held keys.</summary>
    public static class Input
    {
        public static Vector3 mousePosition;
        public static bool mouseHeld;
        public static readonly HashSet<KeyCode> keysHeld = new HashSet<KeyCode>();
        static bool wasHeld;
        static bool pressedThisFrame;

        internal static void Reset()
        {
            mousePosition = Vector3.zero;
            mouseHeld = false;
            wasHeld = false;
            pressedThisFrame = false;
            keysHeld.Clear();
        }

        internal static void BeginFrame()
        {
            pressedThisFrame = mouseHeld && !wasHeld;
            wasHeld = mouseHeld;
        }

        /// <summary>
        /// Only button 0 is known here. Unity also reports the right (1) and middle (2) buttons.
        /// </summary>
        public static bool GetMouseButtonDown(int button) { return button == 0 && pressedThisFrame; }
        public static bool GetMouseButton(int button) { return button == 0 && mouseHeld; }
        public static bool GetKey(KeyCode key) { return keysHeld.Contains(key); }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed values here; Unity reports the real window size.
        /// </summary>
        public static int width = 1920;
        public static int height = 1080;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    /// <summary>Saved values; they live for the run.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key) { object v; return values.TryGetValue(key, out v) && v is int ? (int)v : 0; }
        public static float GetFloat(string key) { object v; return values.TryGetValue(key, out v) && v is float ? (float)v : 0; }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static void SetFloat(string key, float value) { values[key] = value; }
        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static void DeleteAll() { values.Clear(); }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public abstract class PropertyAttribute : Attribute
    {
    }
}
