// Plain stand-in for the Unity engine, not Unity itself: objects, components and scripts, with
// only the members the game calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

#pragma warning disable CS0660, CS0661
namespace UnityEngine
{
    public class Object
    {
        static int made;
        internal readonly int order = made++;
        internal bool destroyed;

        public string name { get; set; }

        // A destroyed object compares equal to null, as in Unity.
        public static bool operator ==(Object a, Object b) => a is null || a.destroyed ? b is null || b.destroyed : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);

        /// <summary>
        /// Deep clone of the original's object and children: serialized fields are copied, and
        /// references into the cloned tree point at the clones.
        /// </summary>
        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            var map = new Dictionary<Object, Object>();
            var source = original as GameObject ?? (original as Component).gameObject;
            var copy = Copy(source, parent, map);
            copy.name = source.name + "(Clone)";
            foreach (var pair in map)
                for (var type = pair.Key.GetType(); type != null; type = type.BaseType)
                    foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (field.IsPublic || field.IsDefined(typeof(SerializeField)))
                            field.SetValue(pair.Value, Remap(field.GetValue(pair.Key), map));
            if (copy.inScene) Player.Wake(copy);
            return (T)map[original];
        }

        static GameObject Copy(GameObject original, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(original.name, original.transform.GetType());
            map[original] = copy;
            map[original.transform] = copy.transform;
            foreach (var component in original.components.Skip(1))
                map[component] = copy.AddComponent(component.GetType());
            copy.active = original.active;
            copy.transform.parent = parent;
            foreach (var child in original.transform.children)
                Copy(child.gameObject, copy.transform, map);
            return copy;
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o) return map.TryGetValue(o, out var copy) ? copy : o;
            if (value is not IList list) return value;
            var copied = (IList)(list is Array array ? array.Clone() : Activator.CreateInstance(list.GetType(), list));
            for (int i = 0; i < copied.Count; i++) copied[i] = Remap(copied[i], map);
            return copied;
        }

        /// <summary>
        /// Removes a game object and its children from the scene; the scripts destroy only game
        /// objects.
        /// </summary>
        public static void Destroy(Object obj)
        {
            // Unlike Unity, which destroys only after the current frame's updates, this removes
            // the object at once, detaching it from its parent. Components passed in are ignored,
            // whereas Unity would remove them.
            if (obj is not GameObject go || go.destroyed) return;
            var tree = go.Tree().ToList();
            foreach (var script in tree.SelectMany(o => o.components).OfType<MonoBehaviour>())
                if (script.awake) Player.Send(script, "OnDestroy");
            go.transform.parent = null;
            Player.roots.Remove(go);
            foreach (var o in tree)
            {
                o.destroyed = true;
                o.components.ForEach(c => c.destroyed = true);
            }
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new();
        internal bool active = true;

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            transform = (Transform)AddComponent(components.FirstOrDefault(typeof(Transform).IsAssignableFrom) ?? typeof(Transform));
        }

        public Transform transform { get; }
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        internal bool inScene
        {
            get
            {
                var t = transform;
                while (t.parent != null) t = t.parent;
                return Player.roots.Contains(t.gameObject);
            }
        }

        public void SetActive(bool value)
        {
            active = value;
            if (value && inScene) Player.Wake(this);
        }

        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();

        // The object itself first, then its children in order; inactive objects are skipped.
        public T[] GetComponentsInChildren<T>() => Tree().Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToArray();

        // The first active scene object with this name.
        public static GameObject Find(string name) => Player.roots.SelectMany(o => o.Tree()).FirstOrDefault(o => o.name == name && o.activeInHierarchy);

        internal IEnumerable<GameObject> Tree() => transform.children.SelectMany(c => c.gameObject.Tree()).Prepend(this);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
        public T[] GetComponentsInChildren<T>() => gameObject.GetComponentsInChildren<T>();
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new();
        Transform parentTransform;

        public Vector3 localPosition;
        /// <summary>
        /// A plain field, unlike Unity's rotation, so a child does not turn with its parent.
        /// </summary>
        public Quaternion rotation;
        public Vector3 localScale = new Vector3(1, 1, 1);

        // Relative to the parent's position: translation only.
        public Vector3 position
        {
            // Unlike Unity, the parent's rotation and scale play no part in the world position.
            get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
            set => localPosition = parentTransform == null ? value : value - parentTransform.position;
        }

        // Keeps the world position, as Unity does.
        public Transform parent
        {
            get => parentTransform;
            set
            {
                var keep = position;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = keep;
            }
        }

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
    }

    public class RectTransform : Transform
    {
        public Rect rect;
    }

    public class MonoBehaviour : Component
    {
        internal bool awake, started;

        // Runs to the first yield at once.
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var coroutine = new Coroutine { owner = this, routine = routine };
            Player.routines.Add(coroutine);
            coroutine.Step();
            return coroutine;
        }

        // Stops every coroutine of this behaviour, the calling one included.
        public void StopAllCoroutines() => Player.routines.RemoveAll(c => c.owner == this);
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal object wait;
        internal bool done;

        // null and any other value wait one frame.
        internal bool ready => wait is WaitForSecondsRealtime w ? Time.now >= w.end : wait is not Coroutine c || c.done;

        internal void Step()
        {
            if (routine.MoveNext()) wait = routine.Current;
            else
            {
                done = true;
                Player.routines.Remove(this);
            }
        }
    }

    public class WaitForSecondsRealtime
    {
        internal readonly float end;

        public WaitForSecondsRealtime(float time)
        {
            // The end counts from Time.now, the sum of the deltas given to Player.Frame, not from
            // Unity's real clock.
            end = Time.now + time;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    // Blank placeholder art.
    public class Sprite : Object
    {
    }

    // Writes a line in place of a sound device.
    public class AudioSource : Component
    {
        /// <summary>
        /// Unlike Unity, playing only prints a line, and no playback state is kept.
        /// </summary>
        public void Play() => Console.WriteLine("Sound play: " + gameObject.name);
        public void Stop() => Console.WriteLine("Sound stop: " + gameObject.name);
    }
}
