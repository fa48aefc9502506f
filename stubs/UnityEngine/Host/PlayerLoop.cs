// Stand-in for Unity's player loop: the host program (stubs/Player) drives frames of a fixed time
// step. Each frame: Start for new behaviours, FixedUpdate, Update, coroutines, repeating invokes,
// LateUpdate, the graphic rebuild, OnGUI, end-of-frame coroutines, then destruction of destroyed objects
// and a pending scene load.
// MonoBehaviour messages are found by name through reflection, as Unity does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine.Host
{
    public static class PlayerLoop
    {
        private static readonly List<GameObject> _objects = new List<GameObject>();
        private static readonly List<Coroutine> _coroutines = new List<Coroutine>();
        /// <summary>What each coroutine waits for, and the frame it began waiting in.</summary>
        private static readonly Dictionary<Coroutine, Tuple<object, int>> _waits = new Dictionary<Coroutine, Tuple<object, int>>();
        private static readonly List<Tuple<Object, float>> _destroys = new List<Tuple<Object, float>>();
        private static readonly List<Repeat> _repeats = new List<Repeat>();
        private static readonly Dictionary<Tuple<Type, string>, MethodInfo> _messages = new Dictionary<Tuple<Type, string>, MethodInfo>();
        private static bool _sceneLoadPending;

        private sealed class Repeat
        {
            public MonoBehaviour Target;
            public MethodInfo Method;
            public float Next, Rate;
        }

        /// <summary>Seconds of game time each frame advances.</summary>
        public static float FrameStep = 1f / 30f;

        /// <summary>Keeps frames in step with the clock (a frame waits until its step has passed), so
        /// game-time timeouts match the time real work such as web requests takes. Off: as fast as possible.</summary>
        public static bool Paced = true;

        private static readonly System.Diagnostics.Stopwatch _clock = System.Diagnostics.Stopwatch.StartNew();
        private static double _nextFrameAt;

        /// <summary>Builds the start scene; SceneManager.LoadScene calls it again after clearing the scene.</summary>
        public static Action StartScene;

        /// <summary>Set by Application.Quit.</summary>
        public static bool QuitRequested { get; internal set; }

        /// <summary>A blank scene object standing for one the scene would hold: it gives any component
        /// asked of it, with blank objects in the component's serialized reference fields.</summary>
        public static GameObject MakePlaceholder(string name)
        {
            return Placeholders.Make(name, true);
        }

        /// <summary>Tells which component a missing prefab holds where its field, or the code asking it
        /// for a component, names a base class (a blank object otherwise holds the type named).</summary>
        public static void PlaceholderHolds(Type fieldType, Type component)
        {
            Placeholders.Kinds[fieldType] = component;
        }

        /// <summary>Tells that a missing prefab holds a component of this type on a child of its own: asked
        /// among its children, a blank one is made on a blank child (its object's state is not the prefab's).</summary>
        public static void PlaceholderChildHolds(Type component)
        {
            Placeholders.OnChildren.Add(component);
        }

        /// <summary>Tells which items a missing prefab's array field holds where the code looks them up by
        /// name or kind: objects of these names, or items of a class each set to one name (its enum field
        /// that value, its objects that name). A blank array is empty otherwise.</summary>
        public static void PlaceholderArrayHolds(Type owner, string field, params string[] names)
        {
            Placeholders.Named[Tuple.Create(owner, field)] = names;
        }

        /// <summary>Tells what data a missing prefab's component holds in a field (what the prefab lays out,
        /// such as one entry for each state or kind its code looks up); made anew for each placeholder.</summary>
        public static void PlaceholderHolds(Type component, string field, Func<object> value)
        {
            Placeholders.Values[(component, field)] = value;
        }

        /// <summary>Tells what a missing prefab holds beyond blank objects: the action is given each
        /// component of the type (or one derived from it) that a blank object gets, after its blank fields are filled.</summary>
        public static void PlaceholderHolds(Type component, Action<Component> fill)
        {
            Placeholders.Contents[component] = fill;
        }

        internal static void Register(GameObject go)
        {
            _objects.Add(go);
        }

        /// <summary>Live objects of the scene, prefabs excluded.</summary>
        public static IEnumerable<GameObject> SceneObjects()
        {
            return _objects.Where(g => !g._destroyed && g.transform.root.gameObject._inScene).ToArray();
        }

        internal static MethodInfo FindMethod(Type type, string name, Type[] args)
        {
            var key = Tuple.Create(type, name + args.Length);
            if (_messages.TryGetValue(key, out var method)) return method;
            for (var t = type; method == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                method = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, args, null);
            }
            return _messages[key] = method;
        }

        /// <summary>Sends a message to one behaviour, logging (not throwing) an exception it raises.</summary>
        internal static object Send(Behaviour b, string message, params object[] args)
        {
            var method = FindMethod(b.GetType(), message, args.Select(a => a.GetType()).ToArray());
            if (method == null) return null;
            try
            {
                return method.Invoke(b, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
                return null;
            }
        }

        /// <summary>Sends a message to every active behaviour of the scene (e.g. OnApplicationPause).</summary>
        public static void Broadcast(string message, params object[] args)
        {
            foreach (var b in ActiveBehaviours()) Send(b, message, args);
        }

        private static List<Behaviour> ActiveBehaviours()
        {
            return SceneObjects().Where(g => g.activeInHierarchy).SelectMany(g => g._components.OfType<Behaviour>().ToArray())
                .Where(b => b.enabled && !b._destroyed).ToList();
        }

        /// <summary>Brings the messages of an object and its children in line with their active state: Awake, OnEnable, OnDisable.</summary>
        internal static void Refresh(GameObject go)
        {
            var active = go.activeInHierarchy;
            foreach (var b in go._components.OfType<Behaviour>().ToArray())
            {
                if (b._destroyed) continue;
                if (active && !b._awoken)
                {
                    b._awoken = true;
                    Send(b, "Awake");
                }
                if (active && b.enabled && !b._onEnableCalled && go.activeInHierarchy)
                {
                    b._onEnableCalled = true;
                    Send(b, "OnEnable");
                }
                else if ((!active || !b.enabled) && b._onEnableCalled)
                {
                    b._onEnableCalled = false;
                    Send(b, "OnDisable");
                }
                if (!active && b is MonoBehaviour mb) StopCoroutines(mb, null);
            }
            foreach (var child in go.transform._children.ToArray()) Refresh(child.gameObject);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var co = new Coroutine(owner, routine);
            _coroutines.Add(co);
            Step(co);
            return co;
        }

        internal static void StopCoroutines(MonoBehaviour owner, IEnumerator routine)
        {
            foreach (var co in _coroutines.Where(c => c._owner == owner && (routine == null || c._stack.Contains(routine)))) co._done = true;
        }

        /// <summary>Runs a coroutine until it yields something to wait for, or ends.</summary>
        private static void Step(Coroutine co)
        {
            _waits.Remove(co);
            while (!co._done)
            {
                bool moved;
                var top = co._stack.Peek();
                try
                {
                    moved = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    co._done = true;
                    return;
                }
                if (!moved)
                {
                    co._stack.Pop();
                    co._done = co._stack.Count == 0;
                    continue;
                }
                var current = top.Current;
                if (current is IEnumerator nested)
                {
                    co._stack.Push(nested);
                    continue;
                }
                _waits[co] = Tuple.Create(current is WaitForSeconds w ? Time.time + w._seconds : current, Time.frameCount);
                return;
            }
        }

        private static bool Ready(Tuple<object, int> wait, bool endOfFrame)
        {
            if (wait.Item1 is WaitForEndOfFrame) return endOfFrame;
            if (endOfFrame || wait.Item2 == Time.frameCount) return false;
            switch (wait.Item1)
            {
                case float until: return Time.time >= until;
                case Coroutine other: return other._done;
                case AsyncOperation op: return op.isDone;
                default: return true;
            }
        }

        private static void ResumeCoroutines(bool endOfFrame)
        {
            foreach (var co in _coroutines.ToArray())
            {
                if (co._done || !co._owner || !_waits.TryGetValue(co, out var wait) || !Ready(wait, endOfFrame)) continue;
                Step(co);
            }
            _coroutines.RemoveAll(c => c._done || !c._owner);
        }

        internal static void InvokeRepeating(MonoBehaviour target, string methodName, float time, float repeatRate)
        {
            _repeats.Add(new Repeat
            {
                Target = target, Method = FindMethod(target.GetType(), methodName, Type.EmptyTypes), Next = Time.time + time, Rate = repeatRate
            });
        }

        internal static void ScheduleDestroy(Object obj, float delay)
        {
            _destroys.Add(Tuple.Create(obj, Time.time + delay));
        }

        /// <summary>Destroys at once: OnDisable and OnDestroy for behaviours that were awoken, children first to last.</summary>
        internal static void DestroyNow(Object obj)
        {
            if (!obj) return;
            switch (obj)
            {
                case GameObject go:
                    foreach (var c in go._components.ToArray()) DestroyComponent(c);
                    foreach (var child in go.transform._children.ToArray()) DestroyNow(child.gameObject);
                    go.transform._parent?._children.Remove(go.transform);
                    go._destroyed = true;
                    _objects.Remove(go);
                    break;
                case Transform t:
                    DestroyNow(t.gameObject);
                    break;
                case Component c:
                    DestroyComponent(c);
                    c._gameObject._components.Remove(c);
                    break;
                default:
                    obj._destroyed = true;
                    break;
            }
        }

        private static void DestroyComponent(Component c)
        {
            if (c is Behaviour b && !b._destroyed)
            {
                if (b._onEnableCalled)
                {
                    b._onEnableCalled = false;
                    Send(b, "OnDisable");
                }
                if (b._awoken) Send(b, "OnDestroy");
                if (b is MonoBehaviour mb) StopCoroutines(mb, null);
            }
            c._destroyed = true;
        }

        internal static void LoadSceneAtEndOfFrame()
        {
            _sceneLoadPending = true;
        }

        /// <summary>Runs one frame.</summary>
        public static void Frame()
        {
            if (Paced)
            {
                var wait = _nextFrameAt - _clock.Elapsed.TotalSeconds;
                if (wait > 0) System.Threading.Thread.Sleep(TimeSpan.FromSeconds(wait));
                _nextFrameAt = Math.Max(_nextFrameAt, _clock.Elapsed.TotalSeconds - FrameStep) + FrameStep;
            }
            Time.Advance(FrameStep);
            foreach (var b in ActiveBehaviours().Where(b => !b._started))
            {
                b._started = true;
                Send(b, "Start");
            }
            foreach (var b in ActiveBehaviours()) Send(b, "FixedUpdate");
            foreach (var b in ActiveBehaviours().Where(b => b._started)) Send(b, "Update");
            ResumeCoroutines(false);
            foreach (var r in _repeats.ToArray().Where(r => r.Next <= Time.time))
            {
                r.Next += r.Rate;
                if (r.Target && r.Target.gameObject.activeInHierarchy) Send(r.Target, r.Method.Name);
            }
            _repeats.RemoveAll(r => !r.Target);
            foreach (var b in ActiveBehaviours().Where(b => b._started)) Send(b, "LateUpdate");
            UI.CanvasUpdateRegistry.PerformUpdate();
            GUI._drawn.Clear();
            foreach (var b in ActiveBehaviours().Where(b => b._started))
            {
                GUI._owner = b;
                Send(b, "OnGUI");
            }
            GUI._owner = null;
            ResumeCoroutines(true);
            foreach (var d in _destroys.Where(d => d.Item2 <= Time.time).ToArray())
            {
                _destroys.Remove(d);
                DestroyNow(d.Item1);
            }
            if (_sceneLoadPending)
            {
                _sceneLoadPending = false;
                foreach (var go in SceneObjects().Where(g => g.transform.parent == null && !g._keepOnLoad)) DestroyNow(go);
                StartScene?.Invoke();
            }
        }

        /// <summary>Runs frames until <paramref name="done"/> holds or <paramref name="maxFrames"/> have run; tells whether it held.</summary>
        public static bool RunUntil(Func<bool> done, int maxFrames)
        {
            for (var i = 0; i < maxFrames; i++)
            {
                if (done()) return true;
                Frame();
            }
            return done();
        }

        public static void RunFrames(int count)
        {
            for (var i = 0; i < count && !QuitRequested; i++) Frame();
        }
    }
}
