// Plain stand-in of the Unity engine's player loop (Engine, which exists only here), and of its
// Screen, Time, Debug and RequireComponent.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Engine
    {
        internal class Invocation
        {
            public MonoBehaviour target;
            public string method;
            public float next, rate;
        }

        internal static readonly List<Invocation> invokes = new List<Invocation>();

        // One frame: Start and Update of the enabled behaviours on active objects, then the due
        // InvokeRepeating calls, then OnBecameInvisible for renderers that left the main camera's view.
        public static void Step(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            List<MonoBehaviour> behaviours = GameObject.All.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.started && Runs(b)))
            {
                behaviour.started = true;
                behaviour.Send("Start");
            }
            foreach (MonoBehaviour behaviour in behaviours.Where(b => b.started && Runs(b))) behaviour.Send("Update");
            foreach (Invocation invocation in invokes.ToList().Where(i => i.target != null && i.next <= Time.time))
            {
                invocation.next += invocation.rate;
                invocation.target.Send(invocation.method);
            }
            Camera camera = Camera.main;
            foreach (Renderer renderer in GameObject.All.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Renderer>()).ToList())
            {
                Vector3 point = camera == null ? Vector3.zero : camera.WorldToViewportPoint(renderer.transform.position);
                bool visible = camera != null && renderer.enabled && point.x >= 0 && point.x <= 1 && point.y >= 0 && point.y <= 1;
                // Visibility here is only the object's position inside the main camera's viewport,
                // while Unity tests renderer bounds against every camera.
                if (renderer.visible && !visible && renderer != null) renderer.gameObject.SendMessage("OnBecameInvisible");
                renderer.visible = visible;
            }
        }

        private static bool Runs(MonoBehaviour behaviour)
        {
            return behaviour != null && behaviour.enabled && behaviour.gameObject.activeInHierarchy;
        }

        // Destroys every object and resets the clock.
        public static void Clear()
        {
            foreach (GameObject gameObject in GameObject.All.ToList()) gameObject.Remove();
            invokes.Clear();
            Time.time = Time.deltaTime = 0;
        }
    }

    public static class Screen
    {
        public static int width { get; private set; } = 1024;
        public static int height { get; private set; } = 768;

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            // The fullscreen argument is ignored here, while Unity also switches the fullscreen
            // mode.
            Screen.width = width;
            Screen.height = height;
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public Type type;
        public RequireComponent(Type type) { this.type = type; }
    }
}
