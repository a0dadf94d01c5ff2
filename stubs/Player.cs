// Plain stand-in for the Unity engine: the player loop that the host drives. It calls the scripts'
// Unity messages (Awake, Start, Update, OnDestroy, OnDrawGizmos) by reflection and runs coroutines.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Player
    {
        internal static readonly List<GameObject> roots = new();
        internal static readonly List<Coroutine> routines = new();

        /// <summary>
        /// Replaces the scene with these root objects and wakes their active scripts.
        /// </summary>
        public static void Load(params GameObject[] scene)
        {
            roots.Clear();
            routines.Clear();
            Input.pressed.Clear();
            roots.AddRange(scene);
            Wake(scene);
        }

        // The key counts as pressed and released during the next frame.
        public static void Press(KeyCode key) => Input.pressed.Add(key);

        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.now += deltaTime;
            Input.current.Clear();
            Input.current.UnionWith(Input.pressed);
            Input.pressed.Clear();

            var scripts = Scripts();
            foreach (var script in scripts.Where(s => !s.started && Live(s)))
            {
                script.started = true;
                Send(script, "Start");
            }
            foreach (var script in scripts.Where(Live))
                Send(script, "Update");
            foreach (var coroutine in routines.ToList())
            {
                if (!Live(coroutine.owner)) routines.Remove(coroutine);
                else if (routines.Contains(coroutine) && coroutine.ready) coroutine.Step();
            }
        }

        // As the editor's scene view does.
        public static void DrawGizmos()
        {
            foreach (var script in Scripts())
                Send(script, "OnDrawGizmos");
        }

        // Awake once, in the order the scripts were made, for those active in the scene.
        internal static void Wake(params GameObject[] tops)
        {
            foreach (var script in tops.SelectMany(o => o.Tree()).SelectMany(o => o.components).OfType<MonoBehaviour>().OrderBy(s => s.order).ToList())
                if (!script.awake && script.gameObject.activeInHierarchy)
                {
                    script.awake = true;
                    Send(script, "Awake");
                }
        }

        static List<MonoBehaviour> Scripts() => roots.ToList().SelectMany(o => o.Tree()).Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();

        static bool Live(MonoBehaviour script) => script.gameObject.activeInHierarchy && script.gameObject.inScene;

        internal static void Send(MonoBehaviour script, string message)
        {
            for (var type = script.GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
            {
                var method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, Type.EmptyTypes);
                if (method != null)
                {
                    method.Invoke(script, null);
                    return;
                }
            }
        }
    }

    public static class Time
    {
        internal static float now;

        public static float deltaTime { get; internal set; }
    }

    public enum KeyCode
    {
        S,
        Space
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> pressed = new(), current = new();

        public static bool GetKeyDown(KeyCode key) => current.Contains(key);
        public static bool GetKeyUp(KeyCode key) => current.Contains(key);
    }

    // Lines on standard output in place of the console and the scene view.
    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Gizmos
    {
        public static Color color { get; set; } = Color.white;

        public static void DrawSphere(Vector3 center, float radius) => Console.WriteLine($"Gizmo sphere {color} at {center} radius {radius}");
        public static void DrawLine(Vector3 from, Vector3 to) => Console.WriteLine($"Gizmo line {color} from {from} to {to}");
    }
}
