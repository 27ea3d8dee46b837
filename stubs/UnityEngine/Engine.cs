// Stand-in for the Unity engine's scene and script runtime (UnityEngine.Object, GameObject,
// Component, Transform, MonoBehaviour). Unity itself is not rebuilt: this keeps the objects of one
// scene and runs the scripts' Start, Update, coroutines, Invoke timers and Destroy, one frame per
// Engine.Frame call from the host program.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// A destroyed object does not compare equal to null in this stub, unlike Unity, whose Object
    /// overloads == so that destroyed objects test as null. Here only the destroyed flag marks
    /// them.
    /// </summary>
    public class Object
    {
        public virtual string name { get; set; }
        internal bool destroyed;

        public static T Instantiate<T>(T original) where T : Object
        {
            // Only a GameObject can be cloned in this stub, and anything else throws. Unity also
            // clones a component, together with its GameObject.
            if (original is GameObject go) return (T)(Object)go.CloneTree(null, new Dictionary<Object, Object>());
            throw new NotSupportedException("Instantiate of " + original.GetType().Name);
        }

        public static void Destroy(Object obj)
        {
            if (obj != null) Engine.toDestroy.Add(obj);
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            transform.gameObject = this;
            components.Add(transform);
            Engine.roots.Add(this);
        }

        public bool activeInHierarchy => activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Only the flag changes in this stub, and no OnEnable or OnDisable runs, unlike Unity.
        /// </summary>
        public void SetActive(bool value) { activeSelf = value; }

        public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();

        public T[] GetComponents<T>() where T : class => components.OfType<T>().ToArray();

        public T AddComponent<T>() where T : Component, new()
        {
            // Awake and OnEnable are never called in this stub, here or anywhere else, unlike
            // Unity, which calls them from AddComponent and Instantiate. Start waits for the next
            // Engine.Frame.
            var component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public static GameObject Find(string name)
        {
            string[] parts = name.Split('/');
            foreach (GameObject go in Engine.All())
            {
                if (go.name != parts[0] || !go.activeInHierarchy) continue;
                Transform found = parts.Length == 1 ? go.transform : go.transform.Find(string.Join("/", parts.Skip(1)));
                if (found != null && found.gameObject.activeInHierarchy) return found.gameObject;
            }
            return null;
        }

        public static GameObject FindWithTag(string tag) => Engine.All().FirstOrDefault(go => go.tag == tag && go.activeInHierarchy);

        /// <summary>Calls the named method on every script of this object, as a scene button does.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            bool received = false;
            foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList())
            {
                MethodInfo method = Engine.FindMethod(script.GetType(), methodName);
                if (method == null) continue;
                ParameterInfo[] parameters = method.GetParameters();
                // The value is converted to the parameter's type in this stub: a string can become
                // a number or a bool, and a name becomes the first GameObject with that name.
                // Unity's SendMessage passes the value unchanged.
                object[] args = parameters.Length == 0 ? null : new[] { Engine.Convert(value, parameters[0].ParameterType) };
                method.Invoke(script, args);
                received = true;
            }
            if (!received) Debug.Log("SendMessage " + methodName + " has no receiver!");
        }

        internal GameObject CloneTree(Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(name) { tag = tag, activeSelf = activeSelf };
            map[this] = copy;
            map[transform] = copy.transform;
            if (parent != null) copy.transform.SetParent(parent, false);
            foreach (Component component in components.Where(c => !(c is Transform)))
            {
                Component clone = component.Clone();
                clone.gameObject = copy;
                copy.components.Add(clone);
                map[component] = clone;
            }
            foreach (Transform child in transform.children.ToList())
                child.gameObject.CloneTree(copy.transform, map);
            if (parent == null)
            {
                copy.name += "(Clone)";
                foreach (GameObject go in copy.transform.Tree())
                    foreach (Component component in go.components)
                        component.Remap(map);
            }
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public string tag => gameObject.tag;

        public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();

        internal virtual Component Clone() => (Component)MemberwiseClone();

        // Fields that point inside the cloned tree point at the clone's own objects, as in Unity.
        internal void Remap(Dictionary<Object, Object> map)
        {
            for (Type type = GetType(); type != typeof(Component); type = type.BaseType)
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (typeof(Object).IsAssignableFrom(field.FieldType) && field.GetValue(this) is Object value && map.TryGetValue(value, out Object clone))
                        field.SetValue(this, clone);
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        public Transform parent { get; private set; }
        public Vector3 position;
        public int childCount => children.Count;

        public Transform GetChild(int index) => children[index];

        public void SetParent(Transform newParent, bool worldPositionStays = true)
        {
            if (parent != null) parent.children.Remove(this);
            else Engine.roots.Remove(gameObject);
            // worldPositionStays is ignored in this stub and position never changes. Unity by
            // default adjusts the local transform so that the world position stays the same.
            parent = newParent;
            if (parent != null) parent.children.Add(this);
            else Engine.roots.Add(gameObject);
        }

        public Transform Find(string path)
        {
            Transform current = this;
            foreach (string part in path.Split('/'))
            {
                current = current.children.FirstOrDefault(c => c.name == part);
                if (current == null) return null;
            }
            return current;
        }

        internal IEnumerable<GameObject> Tree() => new[] { gameObject }.Concat(children.ToList().SelectMany(c => c.Tree()));
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine)
        {
            var coroutine = new Engine.Coroutine { owner = this, routine = routine };
            if (routine.MoveNext())
            {
                // Whatever the routine yields, it resumes on the next frame in this stub. Unity
                // instead waits on yields such as WaitForSeconds and returns a Coroutine here.
                coroutine.resumeFrame = Engine.frameCount + 1;
                Engine.coroutines.Add(coroutine);
            }
        }

        public void Invoke(string methodName, float time)
        {
            Engine.invokes.Add(new Engine.Invocation { owner = this, method = methodName, dueTime = Time.time + time });
        }

        public void CancelInvoke() => Engine.invokes.RemoveAll(i => i.owner == this);
    }

    /// <summary>The host's side of the engine: the scene's root objects and the frame that runs them.</summary>
    public static class Engine
    {
        internal class Coroutine { public MonoBehaviour owner; public IEnumerator routine; public int resumeFrame; }
        internal class Invocation { public MonoBehaviour owner; public string method; public float dueTime; }

        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static readonly List<Object> toDestroy = new List<Object>();
        public static int frameCount { get; private set; }

        public static IEnumerable<GameObject> Roots => roots.ToList();

        internal static IEnumerable<GameObject> All() => roots.ToList().SelectMany(r => r.transform.Tree());

        /// <summary>Empties the scene, as loading a new one does.</summary>
        public static void NewScene()
        {
            roots.Clear(); coroutines.Clear(); invokes.Clear(); toDestroy.Clear();
            // Time.time starts again from zero in this stub, unlike Unity, where it counts from
            // the start of the game and a scene load leaves it running.
            Time.time = 0; Time.timeSinceLevelLoad = 0;
        }

        /// <summary>Runs one frame: Start, Update, coroutines, due Invoke calls, then Destroy.</summary>
        public static void Frame(float deltaTime)
        {
            frameCount++;
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            Time.timeSinceLevelLoad += deltaTime;
            List<MonoBehaviour> scripts = All().Where(go => go.activeInHierarchy)
                .SelectMany(go => go.components.OfType<MonoBehaviour>()).Where(s => s.enabled).ToList();
            foreach (MonoBehaviour script in scripts.Where(s => !s.started))
            {
                script.started = true;
                Call(script, "Start");
            }
            foreach (MonoBehaviour script in scripts.Where(s => s.enabled && !s.destroyed))
                Call(script, "Update");
            foreach (Coroutine coroutine in coroutines.ToList())
            {
                if (coroutine.resumeFrame > frameCount) continue;
                if (coroutine.owner.destroyed || !Run(() => coroutine.routine.MoveNext())) coroutines.Remove(coroutine);
                else coroutine.resumeFrame = frameCount + 1;
            }
            foreach (Invocation invocation in invokes.Where(i => i.dueTime <= Time.time).ToList())
            {
                invokes.Remove(invocation);
                if (!invocation.owner.destroyed) Call(invocation.owner, invocation.method);
            }
            foreach (Object obj in toDestroy.ToList())
            {
                if (obj is GameObject go)
                {
                    foreach (GameObject part in go.transform.Tree()) { part.destroyed = true; part.components.ForEach(c => c.destroyed = true); }
                    if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
                    roots.Remove(go);
                }
                else if (obj is Component component)
                {
                    component.destroyed = true;
                    component.gameObject.components.Remove(component);
                }
            }
            toDestroy.Clear();
            Input.touches = new Touch[0];
        }

        static void Call(MonoBehaviour script, string methodName)
        {
            MethodInfo method = FindMethod(script.GetType(), methodName);
            if (method != null && method.GetParameters().Length == 0) Run(() => method.Invoke(script, null) != null);
        }

        // A script's exception is logged and the frame goes on, as in Unity.
        static bool Run(Func<bool> step)
        {
            try { return step(); }
            catch (Exception e)
            {
                Exception inner = e is TargetInvocationException ? e.InnerException : e;
                Debug.Log(inner.GetType().Name + ": " + inner.Message);
                return false;
            }
        }

        internal static MethodInfo FindMethod(Type type, string name)
        {
            for (; type != null && type != typeof(MonoBehaviour); type = type.BaseType)
            {
                MethodInfo method = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
                if (method != null) return method;
            }
            return null;
        }

        internal static object Convert(object value, Type type)
        {
            if (value == null || type.IsInstanceOfType(value)) return value;
            if (typeof(GameObject) == type) return All().FirstOrDefault(go => go.name == value.ToString());
            return System.Convert.ChangeType(value, type, System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
