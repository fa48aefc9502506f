// Stand-in for the user's hands and eyes on Unity's UI: the host program finds shown objects by
// their hierarchy path, clicks them (pointer down, up and click to the object's handlers, as a tap
// would) or the buttons an OnGUI drew, holds a finger on the screen, types into input fields, calls
// the handler a missing prefab's button would call, and describes the shown UI with its texts, the
// world objects that answer a tap and what the OnGUIs drew.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine.Host
{
    public static class Ui
    {
        public static string PathOf(GameObject go)
        {
            var t = go.transform;
            var path = t.name;
            for (t = t.parent; t != null; t = t.parent) path = t.name + "/" + path;
            return path;
        }

        /// <summary>Shown: active, and no CanvasGroup above it is fully transparent.</summary>
        public static bool IsShown(GameObject go)
        {
            return go.activeInHierarchy && go.GetComponentsInParent<CanvasGroup>().All(g => g.alpha > 0f);
        }

        /// <summary>The first shown object whose path is the given path or ends with it (whole names); a path
        /// ending in #n names the n-th of the objects it fits (items of a list share one path).</summary>
        public static GameObject Find(string path)
        {
            var nth = Regex.Match(path, "#(\\d+)$");
            path = (nth.Success ? path.Substring(0, nth.Index) : path).Trim('/');
            return PlayerLoop.SceneObjects().Where(IsShown)
                .Where(g => PathOf(g) == path || PathOf(g).EndsWith("/" + path)).Skip(nth.Success ? int.Parse(nth.Groups[1].Value) - 1 : 0).FirstOrDefault();
        }

        /// <summary>Taps the object: pointer down, up and click go to the handlers on it or its parents. Tells what happened.
        /// With a world point, the tap hits the object there (a place on the ground of a level).</summary>
        public static string Click(string path, Vector3? at = null)
        {
            var go = Find(path);
            if (go == null) return PressGuiButton(path);
            // The tap hits the object where it stands (a place on the map, a building).
            var data = new PointerEventData(EventSystem.current) {pointerCurrentRaycast = new RaycastResult {gameObject = go, worldPosition = at ?? go.transform.position}};
            data.pointerPressRaycast = data.pointerCurrentRaycast;
            ExecuteEvents.Execute<IPointerDownHandler>(ExecuteEvents.GetEventHandler<IPointerDownHandler>(go), data, (h, e) => h.OnPointerDown((PointerEventData) e));
            ExecuteEvents.Execute<IPointerUpHandler>(ExecuteEvents.GetEventHandler<IPointerUpHandler>(go), data, (h, e) => h.OnPointerUp((PointerEventData) e));
            var target = ExecuteEvents.GetEventHandler<IPointerClickHandler>(go);
            if (target == null) return "nothing to click at " + PathOf(go);
            var selectable = target.Find<Selectable>();
            if (selectable != null && !selectable.IsInteractable()) return "not interactable: " + PathOf(target);
            ExecuteEvents.Execute<IPointerClickHandler>(target, data, (h, e) => h.OnPointerClick((PointerEventData) e));
            return "clicked " + PathOf(target);
        }

        /// <summary>Presses the button an OnGUI drew ("object path/button text"); its OnGUI sees it in the next frame.</summary>
        private static string PressGuiButton(string path)
        {
            path = path.Trim('/');
            var button = GUI._drawn.Where(d => d.Kind == "button" && d.Owner).Select(d => Tuple.Create(d, PathOf(d.Owner.gameObject) + "/" + d.Text))
                .FirstOrDefault(b => b.Item2 == path || b.Item2.EndsWith("/" + path))?.Item1;
            if (button == null) return "not found: " + path;
            GUI._pressed = Tuple.Create(button.Owner.gameObject, button.Text);
            return "pressed " + PathOf(button.Owner.gameObject) + "/" + button.Text;
        }

        /// <summary>Holds a finger down at the screen point (the mouse goes there too), or, with none, lifts it.</summary>
        public static string Touch(Vector2? point)
        {
            Input._touches = point.HasValue ? new[] {new Touch {position = point.Value}} : new Touch[0];
            if (point.HasValue) Input._mousePosition = point.Value;
            return point.HasValue ? "touching " + point.Value : "lifted";
        }

        /// <summary>Touches the screen (not an object) for one frame, as code that reads Input.touches sees a tap.</summary>
        public static string Tap()
        {
            Touch(Vector2.zero);
            PlayerLoop.Frame();
            Touch(null);
            return "tapped the screen";
        }

        /// <summary>Presses on the object at the path, drags the pointer from one screen point to the other and
        /// lifts it there, as a finger does: pointer down, begin drag, drag at both points, pointer up, end drag.</summary>
        public static string Drag(string path, Vector2 from, Vector2 to)
        {
            var go = Find(path);
            if (go == null) return "not found: " + path;
            var data = new PointerEventData(EventSystem.current) {position = from, pressPosition = from, pointerCurrentRaycast = new RaycastResult {gameObject = go}};
            data.pointerPressRaycast = data.pointerCurrentRaycast;
            ExecuteEvents.Execute<IPointerDownHandler>(ExecuteEvents.GetEventHandler<IPointerDownHandler>(go), data, (h, e) => h.OnPointerDown((PointerEventData) e));
            var target = ExecuteEvents.GetEventHandler<IDragHandler>(go);
            if (target == null) return "nothing to drag at " + PathOf(go);
            data.dragging = true;
            ExecuteEvents.Execute<IBeginDragHandler>(target, data, (h, e) => h.OnBeginDrag((PointerEventData) e));
            foreach (var point in new[] {from, to})
            {
                data.delta = point - data.position;
                data.position = point;
                ExecuteEvents.Execute<IDragHandler>(target, data, (h, e) => h.OnDrag((PointerEventData) e));
            }
            ExecuteEvents.Execute<IPointerUpHandler>(ExecuteEvents.GetEventHandler<IPointerUpHandler>(go), data, (h, e) => h.OnPointerUp((PointerEventData) e));
            ExecuteEvents.Execute<IEndDragHandler>(target, data, (h, e) => h.OnEndDrag((PointerEventData) e));
            data.dragging = false;
            return "dragged " + PathOf(target);
        }

        /// <summary>Types the text into the input field at the path, as a user finishing an edit.</summary>
        public static string Type(string path, string text)
        {
            var field = Find(path)?.GetComponentsInChildren<InputField>().FirstOrDefault();
            if (field == null) return "no input field at " + path;
            try
            {
                field.Type(text);
            }
            catch (System.Exception e)
            {
                Debug.LogException(e);
            }
            return "typed into " + PathOf(field.gameObject);
        }

        /// <summary>Calls the public method of that name (or the one marked [EventHandler], which a prefab binds)
        /// on a component of the shown object at the path, or else of the nearest object above it that has one,
        /// as the button a prefab wires to it would; the arguments (words, or "quoted text") are read into
        /// the parameter types: number, text, bool, enum name, a component (the shown object's path). Tells what it called, or why it could not.</summary>
        public static string Send(string path, string method, string arguments = "")
        {
            var go = Find(path);
            if (go == null) return "not found: " + path;
            var words = Regex.Matches(arguments ?? "", "\"[^\"]*\"|\\S+").Select(m => m.Value.Trim('"')).ToArray();
            // A view's button may be bound to its view model's method (the prefab's command binding): the view model is
            // searched after the components.
            var components = go.GetComponentsInParent<Component>();
            foreach (var component in components.Concat(components.Select(ViewModelOf).Where(m => m != null)))
            {
                var target = component.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).FirstOrDefault(m => m.Name == method
                    && (m.IsPublic || m.GetCustomAttributes().Any(a => a.GetType().Name == "EventHandlerAttribute"))
                    && words.Length <= m.GetParameters().Length && m.GetParameters().Skip(words.Length).All(p => p.IsOptional));
                if (target == null) continue;
                var name = component.GetType().Name + "." + method + "(" + string.Join(", ", words) + ")";
                try
                {
                    target.Invoke(component, target.GetParameters().Select((p, i) => i >= words.Length ? p.DefaultValue
                        : p.ParameterType.IsEnum ? System.Enum.Parse(p.ParameterType, words[i], true)
                        : typeof(Component).IsAssignableFrom(p.ParameterType) ? ComponentAt(words[i], p.ParameterType)
                        : System.Convert.ChangeType(words[i], p.ParameterType, CultureInfo.InvariantCulture)).ToArray());
                }
                catch (TargetInvocationException e)
                {
                    Debug.LogException(e.InnerException);
                    return name + " threw " + e.InnerException.GetType().Name + ": " + e.InnerException.Message;
                }
                catch (System.Exception e) when (e is System.FormatException || e is System.ArgumentException || e is System.InvalidCastException)
                {
                    return "cannot read the arguments of " + name + ": " + e.Message;
                }
                return "called " + name + " on " + PathOf(component is Component c ? c.gameObject : go);
            }
            return "no method " + method + " taking " + words.Length + " argument(s) on " + PathOf(go);
        }

        /// <summary>The component of that type on the shown object at the path (an argument a prefab's button passes).</summary>
        private static Component ComponentAt(string path, System.Type type)
        {
            return Find(path)?.GetComponents<Component>().FirstOrDefault(type.IsInstanceOfType) ?? throw new System.ArgumentException("no " + type.Name + " at " + path);
        }

        /// <summary>The view model of a view (its public ViewModel, where it has one set), else null.</summary>
        private static object ViewModelOf(Component view)
        {
            var property = view.GetType().GetProperty("ViewModel", BindingFlags.Instance | BindingFlags.Public);
            var has = view.GetType().GetProperty("ContainsViewModel", BindingFlags.Instance | BindingFlags.Public);
            return property != null && has != null && (bool) has.GetValue(view) ? property.GetValue(view) : null;
        }

        /// <summary>One line per shown UI element: its path, kind, state and text.</summary>
        public static string Describe()
        {
            var sb = new StringBuilder();
            foreach (var go in PlayerLoop.SceneObjects().Where(g => g.transform.parent == null).SelectMany(g => Walk(g.transform)).Where(IsShown))
            {
                var parts = new List<string>();
                var text = go.Find<Text>();
                if (go.Find<Button>() is Button button && button.enabled) parts.Add(button.IsInteractable() ? "[button]" : "[button, disabled]");
                if (go.Find<Toggle>() is Toggle toggle) parts.Add(toggle.isOn ? "[toggle on]" : "[toggle off]");
                if (go.Find<InputField>() is InputField input) parts.Add("[input] \"" + input.text + "\"");
                if (go.Find<Slider>() is Slider slider) parts.Add("[slider " + slider.value + "]");
                if (go.Find<Selectable>() == null && go.GetComponentInParent<Canvas>() == null
                    && go.GetComponents<Component>().Any(c => c is IPointerClickHandler || c is IPointerDownHandler)) parts.Add("[tap]");
                if (text != null && text.enabled && text.text.Trim().Length > 0 && go.GetComponentInParent<InputField>() == null) parts.Add("\"" + text.text.Replace("\n", "\\n") + "\"");
                if (parts.Count > 0) sb.AppendLine(PathOf(go) + " " + string.Join(" ", parts));
            }
            foreach (var drawn in GUI._drawn.Where(d => d.Owner && IsShown(d.Owner.gameObject)))
                sb.AppendLine(PathOf(drawn.Owner.gameObject) + " [gui " + drawn.Kind + "] \"" + (drawn.Text ?? "").Replace("\n", "\\n") + "\"");
            return sb.ToString();
        }

        /// <summary>The object and its descendants in hierarchy order.</summary>
        private static IEnumerable<GameObject> Walk(Transform t)
        {
            return new[] {t.gameObject}.Concat(t._children.ToArray().SelectMany(Walk));
        }
    }
}
