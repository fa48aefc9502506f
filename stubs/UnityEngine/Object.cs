// Stand-in for Unity's object model: UnityEngine.Object, GameObject, Component, Behaviour,
// MonoBehaviour and ScriptableObject. Messages and frames are driven by UnityEngine.Host.PlayerLoop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using UnityEngine.Host;

namespace UnityEngine
{
    public class Object
    {
        [NonSerialized] internal bool _destroyed;
        [NonSerialized] internal bool _keepOnLoad;
        private string _name;

        public string name
        {
            get { return this is Component c && c._gameObject != null ? c._gameObject.name : _name ?? ""; }
            set
            {
                if (this is Component c && c._gameObject != null) c._gameObject.name = value;
                else _name = value;
            }
        }

        /// <summary>
        /// GetInstanceID comes from the runtime's identity hash, which two live objects may share.
        /// Unity's instance IDs are unique per object. GetHashCode uses it too.
        /// </summary>
        public int GetInstanceID()
        {
            return RuntimeHelpers.GetHashCode(this);
        }

        public override string ToString()
        {
            return name + " (" + GetType().FullName + ")";
        }

        /// <summary>A destroyed object equals null, as in Unity.</summary>
        public static implicit operator bool(Object o)
        {
            return !ReferenceEquals(o, null) && !o._destroyed;
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = !a, bNull = !b;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return other == null ? !this : other is Object o && this == o;
        }

        public override int GetHashCode()
        {
            return GetInstanceID();
        }

        internal Object CloneAsset()
        {
            var copy = (Object) MemberwiseClone();
            copy.name = name + "(Clone)";
            return copy;
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return Cloner.Instantiate(original, null, false, null);
        }

        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays = true) where T : Object
        {
            return Cloner.Instantiate(original, parent, worldPositionStays, null);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return Cloner.Instantiate(original, null, false, Tuple.Create(position, rotation));
        }

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void Destroy(Object obj)
        {
            Destroy(obj, 0f);
        }

        public static void Destroy(Object obj, float t)
        {
            if (obj) PlayerLoop.ScheduleDestroy(obj, t);
        }

        public static void DestroyImmediate(Object obj)
        {
            PlayerLoop.DestroyNow(obj);
        }

        /// <summary>
        /// This stub marks the root of the given object's hierarchy to survive loads. Unity only
        /// acts on root objects and logs a warning for a child.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            var go = target as GameObject ?? (target as Component)?.gameObject;
            if (go != null) go.transform.root.gameObject._keepOnLoad = true;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return FindObjectsOfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// Only components of active scene objects are searched, so asking for GameObject gives an
        /// empty array here, unlike Unity, which returns the active game objects.
        /// </summary>
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return PlayerLoop.SceneObjects().Where(g => g.activeInHierarchy)
                .SelectMany(g => g._components).OfType<T>().ToArray();
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> _components = new List<Component>();
        internal bool _activeSelf = true;
        internal bool _inScene;
        /// <summary>Made for an asset that does not exist: gives any component asked of it.</summary>
        internal bool _placeholder;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name) : this(name, true)
        {
        }

        public GameObject(string name, params Type[] components) : this(name, true)
        {
            foreach (var type in components) AddComponent(type);
        }

        internal GameObject(string name, bool inScene, Transform transform = null)
        {
            this.name = name;
            _inScene = inScene;
            Attach(transform ?? new Transform());
            PlayerLoop.Register(this);
        }

        public Transform transform { get; private set; }

        public GameObject gameObject
        {
            get { return this; }
        }

        public int layer { get; set; }

        public bool activeSelf
        {
            get { return _activeSelf; }
        }

        public bool activeInHierarchy
        {
            get
            {
                var parent = transform.parent;
                return !_destroyed && _activeSelf && (parent == null ? _inScene : parent.gameObject.activeInHierarchy);
            }
        }

        public void SetActive(bool value)
        {
            if (_activeSelf == value) return;
            _activeSelf = value;
            PlayerLoop.Refresh(this);
        }

        private void Attach(Component component)
        {
            component._gameObject = this;
            if (component is Transform t) transform = t;
            _components.Add(component);
        }

        /// <summary>Gives this object a RectTransform in place of its Transform, keeping its place.</summary>
        internal RectTransform MakeRect()
        {
            if (transform is RectTransform rect) return rect;
            var old = transform;
            rect = new RectTransform();
            old.CopyTo(rect);
            _components[_components.IndexOf(old)] = rect;
            rect._gameObject = this;
            transform = rect;
            rect.TakePlaceOf(old);
            return rect;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T) AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            if (type == typeof(RectTransform)) return MakeRect();
            foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                foreach (var needed in req._types.Where(t => GetComponent(t) == null)) AddComponent(needed);
            }
            if (type.Namespace == "UnityEngine.UI") MakeRect();
            var component = (Component) Activator.CreateInstance(type, true);
            Attach(component);
            if (_placeholder) Placeholders.Fill(component);
            if (activeInHierarchy) PlayerLoop.Refresh(this);
            return component;
        }

        public T GetComponent<T>()
        {
            return (T) (object) GetComponent(typeof(T));
        }

        public Component GetComponent(Type type)
        {
            var found = _components.FirstOrDefault(c => type.IsInstanceOfType(c));
            // Unlike Unity, asking a placeholder for a missing component can add one, or the type
            // Placeholders.Kinds maps it to, so this lookup may change the object.
            if (found == null && _placeholder && Placeholders.CanMake(type)) found = AddComponent(Placeholders.Kinds.TryGetValue(type, out var kind) ? kind : type);
            return found;
        }

        public T[] GetComponents<T>()
        {
            return _components.OfType<T>().ToArray();
        }

        /// <summary>GetComponent that never adds one to a placeholder.</summary>
        internal T Find<T>()
        {
            return _components.OfType<T>().FirstOrDefault();
        }

        public Component[] GetComponents(Type type)
        {
            return _components.Where(type.IsInstanceOfType).ToArray();
        }

        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            var found = GetComponentsInChildren<T>(includeInactive).FirstOrDefault();
            if (found != null || !_placeholder) return found;
            if (!Placeholders.OnChildren.Contains(typeof(T))) return GetComponent<T>();
            var child = Placeholders.Make(typeof(T).Name, false);
            child.transform.SetParent(transform, false);
            return child.GetComponent<T>();
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            return GetComponentsInChildren(typeof(T), includeInactive).Cast<T>().ToArray();
        }

        public Component[] GetComponentsInChildren(Type type, bool includeInactive = false)
        {
            var found = new List<Component>();
            Collect(transform, type, includeInactive, found);
            return found.ToArray();
        }

        private static void Collect(Transform t, Type type, bool includeInactive, List<Component> found)
        {
            if (!includeInactive && !t.gameObject.activeInHierarchy && t.gameObject._inScene) return;
            found.AddRange(t.gameObject._components.Where(type.IsInstanceOfType));
            foreach (var child in t._children) Collect(child, type, includeInactive, found);
        }

        public T GetComponentInParent<T>()
        {
            return GetComponentsInParent<T>().FirstOrDefault();
        }

        public T[] GetComponentsInParent<T>(bool includeInactive = false)
        {
            var found = new List<T>();
            for (var t = transform; t != null; t = t.parent)
            {
                if (includeInactive || t.gameObject.activeInHierarchy) found.AddRange(t.gameObject._components.OfType<T>());
            }
            return found.ToArray();
        }

        /// <summary>Finds an active scene object by name, or by a path of names split by '/'.</summary>
        public static GameObject Find(string name)
        {
            var path = name.TrimStart('/');
            foreach (var root in PlayerLoop.SceneObjects().Where(g => g.transform.parent == null && g.activeInHierarchy))
            {
                var found = path.Contains("/") ? (root.name == path.Split('/')[0] ? root.transform.Find(path.Substring(path.IndexOf('/') + 1)) : null)
                    : root.name == path ? root.transform : Search(root.transform, path);
                if (found != null && found.gameObject.activeInHierarchy) return found.gameObject;
            }
            return null;
        }

        private static Transform Search(Transform t, string name)
        {
            foreach (var child in t._children)
            {
                if (child.name == name && child.gameObject.activeInHierarchy) return child;
                var found = Search(child, name);
                if (found != null) return found;
            }
            return null;
        }
    }

    public class Component : Object
    {
        [NonSerialized] internal GameObject _gameObject;

        public GameObject gameObject
        {
            get { return _gameObject; }
        }

        public Transform transform
        {
            get { return _gameObject.transform; }
        }

        public T GetComponent<T>()
        {
            return _gameObject.GetComponent<T>();
        }

        public Component GetComponent(Type type)
        {
            return _gameObject.GetComponent(type);
        }

        public T[] GetComponents<T>()
        {
            return _gameObject.GetComponents<T>();
        }

        public Component[] GetComponents(Type type)
        {
            return _gameObject.GetComponents(type);
        }

        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            return _gameObject.GetComponentInChildren<T>(includeInactive);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            return _gameObject.GetComponentsInChildren<T>(includeInactive);
        }

        public Component[] GetComponentsInChildren(Type type, bool includeInactive = false)
        {
            return _gameObject.GetComponentsInChildren(type, includeInactive);
        }

        public T GetComponentInParent<T>()
        {
            return _gameObject.GetComponentInParent<T>();
        }

        public T[] GetComponentsInParent<T>(bool includeInactive = false)
        {
            return _gameObject.GetComponentsInParent<T>(includeInactive);
        }
    }

    public class Behaviour : Component
    {
        [NonSerialized] internal bool _awoken, _onEnableCalled, _started;
        private bool _enabled = true;

        public bool enabled
        {
            get { return _enabled; }
            set
            {
                if (_enabled == value) return;
                _enabled = value;
                if (_gameObject != null) PlayerLoop.Refresh(_gameObject);
            }
        }

        public bool isActiveAndEnabled
        {
            get { return _enabled && _gameObject != null && _gameObject.activeInHierarchy; }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            return PlayerLoop.StartCoroutine(this, routine);
        }

        public void StopCoroutine(Coroutine routine)
        {
            if (routine != null) routine._done = true;
        }

        public void StopCoroutine(IEnumerator routine)
        {
            PlayerLoop.StopCoroutines(this, routine);
        }

        public void StopAllCoroutines()
        {
            PlayerLoop.StopCoroutines(this, null);
        }

        /// <summary>Calls the named method after <paramref name="time"/> seconds, then every <paramref name="repeatRate"/> seconds.</summary>
        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            PlayerLoop.InvokeRepeating(this, methodName, time, repeatRate);
        }
    }

    public class ScriptableObject : Object
    {
        /// <summary>
        /// Only the constructor runs here. Unity also calls Awake and OnEnable on a new
        /// ScriptableObject.
        /// </summary>
        public static T CreateInstance<T>() where T : ScriptableObject
        {
            return (T) Activator.CreateInstance(typeof(T), true);
        }
    }

    public class YieldInstruction
    {
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour _owner;
        internal readonly Stack<IEnumerator> _stack = new Stack<IEnumerator>();
        internal bool _done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            _owner = owner;
            _stack.Push(routine);
        }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float _seconds;

        public WaitForSeconds(float seconds)
        {
            _seconds = seconds;
        }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    /// <summary>Runs as a nested enumerator that keeps the coroutine waiting while keepWaiting holds.</summary>
    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }

        public object Current
        {
            get { return null; }
        }

        public bool MoveNext()
        {
            return keepWaiting;
        }

        public void Reset()
        {
        }
    }

    public sealed class WaitUntil : CustomYieldInstruction
    {
        private readonly Func<bool> _predicate;

        public WaitUntil(Func<bool> predicate)
        {
            _predicate = predicate;
        }

        public override bool keepWaiting
        {
            get { return !_predicate(); }
        }
    }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; } = true;
    }
}
