// Stand-in for the Unity engine: the frame loop that a host calls (Engine.RunFrame), and Time.
// One frame: Start (once) for each new active behaviour, then Update, then OnGUI, then one step of
// each running coroutine, then each active widget's Draw (logs what would be drawn when it changed).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameTime = 1f / 30f;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        private static readonly HashSet<Type> filling = new HashSet<Type>();
        private static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

        // Exceptions thrown by Awake/Start/Update/OnGUI or a coroutine step (also logged as errors).
        public static readonly List<Exception> Exceptions = new List<Exception>();

        // Raised by Reset, so that stand-ins holding state (Localization, MobageClient) drop it.
        public static event Action Resetting;

        public static void RunFrame()
        {
            Time.frameCount++;
            Time.time += FrameTime;
            MonoBehaviour[] list = behaviours.ToArray();
            foreach (MonoBehaviour b in list)
            {
                if (IsLive(b) && !b.started)
                {
                    b.started = true;
                    Call(b, "Start");
                }
            }
            foreach (MonoBehaviour b in list)
            {
                if (IsLive(b) && b.started) Call(b, "Update");
            }
            foreach (MonoBehaviour b in list)
            {
                if (IsLive(b) && b.started) Call(b, "OnGUI");
            }
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (!c.done && c.lastStepFrame != Time.frameCount) c.Step();
            }
            coroutines.RemoveAll(c => c.done);
            foreach (MonoBehaviour b in behaviours.ToArray())
            {
                if (IsLive(b)) b.Draw();
            }
            PaceWithNetwork();
        }

        public static void RunFrames(int count)
        {
            for (int i = 0; i < count; i++)
            {
                RunFrame();
            }
        }

        // Runs frames until done() is true (checked before each frame); false if maxFrames ran out first.
        public static bool RunUntil(Func<bool> done, int maxFrames)
        {
            for (int i = 0; i < maxFrames; i++)
            {
                if (done()) return true;
                RunFrame();
            }
            return done();
        }

        // Drops every object, coroutine, logged line and exception; time and frame count restart at 0.
        public static void Reset()
        {
            foreach (GameObject go in objects.ToArray())
            {
                go.Release();
            }
            objects.Clear();
            behaviours.Clear();
            coroutines.Clear();
            Exceptions.Clear();
            Time.frameCount = 0;
            Time.time = 0f;
            GUI.Clear();
            PlayerPrefs.Forget();
            lock (Debug.Lines)
            {
                Debug.Lines.Clear();
            }
            if (Resetting != null) Resetting();
        }

        internal static Component AddComponent(GameObject go, Type type)
        {
            if (!typeof(Component).IsAssignableFrom(type) || type.IsAbstract)
            {
                throw new ArgumentException("Not a component type: " + type);
            }
            Component c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = go;
            go.components.Add(c);
            MonoBehaviour b = c as MonoBehaviour;
            if (b != null)
            {
                FillPrefabFields(b);
                behaviours.Add(b);
                Call(b, "Awake");
            }
            return c;
        }

        // Stands in for the prefab: each null public field typed GameObject or a component gets a fresh
        // child object named after the field (with that component added).
        private static void FillPrefabFields(MonoBehaviour b)
        {
            Type type = b.GetType();
            if (!filling.Add(type)) return;
            try
            {
                foreach (FieldInfo f in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
                {
                    Type ft = f.FieldType;
                    bool isObject = ft == typeof(GameObject);
                    bool isComponent = typeof(Component).IsAssignableFrom(ft) && !ft.IsAbstract
                        && ft != typeof(Component) && ft != typeof(MonoBehaviour) && !filling.Contains(ft);
                    if (f.IsInitOnly || (!isObject && !isComponent) || f.GetValue(b) != null) continue;
                    GameObject child = new GameObject(f.Name);
                    child.parent = b.gameObject;
                    b.gameObject.children.Add(child);
                    f.SetValue(b, isObject ? (object)child : child.AddComponent(ft));
                }
            }
            finally
            {
                filling.Remove(type);
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine c = new Coroutine(owner, routine);
            coroutines.Add(c);
            c.Step();
            return c;
        }

        private static bool IsLive(MonoBehaviour b)
        {
            return !b.destroyed && b.gameObject.activeInHierarchy;
        }

        // Calls a parameterless method of that name declared by the behaviour's class or a base class
        // below MonoBehaviour (public or not), as the engine calls Awake, Start, Update and OnGUI.
        private static void Call(MonoBehaviour b, string name)
        {
            Type type = b.GetType();
            string key = type.AssemblyQualifiedName + ":" + name;
            MethodInfo m;
            if (!methods.TryGetValue(key, out m))
            {
                for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic
                        | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                }
                methods[key] = m;
            }
            if (m == null) return;
            try
            {
                m.Invoke(b, null);
            }
            catch (TargetInvocationException e)
            {
                Report(e.InnerException ?? e);
            }
        }

        internal static void Report(Exception e)
        {
            Exceptions.Add(e);
            Debug.LogError(e.ToString());
        }

        // While a WWW is in flight, a frame lasts up to FrameTime of real time (less if a reply comes),
        // so that time-outs counted in frames or Time.time are not reached before real time.
        private static void PaceWithNetwork()
        {
            int seen = WWW.completions;
            Stopwatch watch = Stopwatch.StartNew();
            while (WWW.inFlight > 0 && WWW.completions == seen && watch.Elapsed.TotalSeconds < FrameTime)
            {
                Thread.Sleep(1);
            }
        }
    }

    public static class Time
    {
        // Seconds of game time: FrameTime per frame run.
        public static float time { get; internal set; }

        public static int frameCount { get; internal set; }
    }
}
