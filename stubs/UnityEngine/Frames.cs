// Stand-in for the Unity player loop: Frames steps frames by hand; also Time, Input, coroutines and yield instructions.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>The host's handle on the engine: steps frames, presses keys, clicks IMGUI buttons.</summary>
    public static class Frames
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly HashSet<GameObject> kept = new HashSet<GameObject>(ReferenceEqualityComparer.Instance);
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<Object> toDestroy = new List<Object>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        static HashSet<KeyCode> pressedKeys = new HashSet<KeyCode>();
        internal static HashSet<KeyCode> heldKeys = new HashSet<KeyCode>();
        static readonly List<string> pendingClicks = new List<string>();
        internal static readonly List<string> clicks = new List<string>();
        internal static int frame;
        internal static int mainThread = Environment.CurrentManagedThreadId;
        internal static AsyncOperation sceneLoad;

        /// <summary>Raised after SceneManager.LoadScene destroyed the scene, so the host can rebuild it.</summary>
        public static event Action SceneLoaded;
        /// <summary>Called once a step after Update, with the step's delta time (animators, audio).</summary>
        internal static event Action<float> EngineTick;

        /// <summary>Runs one frame: Start, Update, coroutines, LateUpdate, OnGUI, then the frame's destroys.</summary>
        public static void Step(float deltaTime)
        {
            frame++;
            mainThread = Environment.CurrentManagedThreadId;
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            // This advances by the stepped delta in this stub, so it keeps pace with Time.time; in
            // Unity it follows the real clock.
            Time.realtimeSinceStartup += deltaTime;
            heldKeys = pressedKeys;
            pressedKeys = new HashSet<KeyCode>();
            clicks.AddRange(pendingClicks);
            pendingClicks.Clear();
            if (sceneLoad != null) FinishSceneLoad();
            for (List<MonoBehaviour> starting; (starting = Behaviours().Where(b => b.NeedsStart).ToList()).Count > 0;)
                foreach (MonoBehaviour b in starting) if (b.NeedsStart) b.RunStart();
            List<MonoBehaviour> running = Behaviours().Where(b => b.Running).ToList();
            Broadcast(running, "Update");
            EngineTick?.Invoke(deltaTime);
            RunCoroutines();
            Broadcast(running, "LateUpdate");
            // OnGUI is sent once per step in this stub; Unity calls it several times a frame, once
            // for each GUI event such as layout and repaint.
            Broadcast(running, "OnGUI");
            clicks.Clear();
            heldKeys.Clear();
            foreach (Object o in toDestroy.ToArray()) DestroyNow(o);
            toDestroy.Clear();
        }

        /// <summary>Holds the key down during the next step.</summary>
        public static void PressKey(KeyCode key) => pressedKeys.Add(key);

        /// <summary>Clicks the IMGUI GUILayout.Button with this text during the next step's OnGUI.</summary>
        public static void Click(string buttonText) => pendingClicks.Add(buttonText);

        /// <summary>Sends OnApplicationQuit to every running script.</summary>
        public static void Quit() => Broadcast(Behaviours().Where(b => b.Running).ToList(), "OnApplicationQuit");

        /// <summary>Destroys every object and resets time, input, loaded prefabs and shader globals (for tests).</summary>
        public static void Reset()
        {
            kept.Clear();
            DestroyAll();
            coroutines.Clear();
            toDestroy.Clear();
            pressedKeys.Clear();
            heldKeys.Clear();
            pendingClicks.Clear();
            clicks.Clear();
            sceneLoad = null;
            frame = 0;
            Time.time = Time.deltaTime = Time.realtimeSinceStartup = 0;
            Resources.ClearCache();
            Shader.ClearGlobals();
        }

        static void DestroyAll()
        {
            foreach (GameObject go in objects.ToArray())
                if (go.transform.parent == null && !kept.Contains(go)) DestroyNow(go);
        }

        static void FinishSceneLoad()
        {
            AsyncOperation op = sceneLoad;
            sceneLoad = null;
            if (op.singleScene)
            {
                DestroyAll();
                SceneLoaded?.Invoke();
            }
            op.isDone = true;
        }

        static IEnumerable<MonoBehaviour> Behaviours()
        {
            foreach (GameObject go in objects.ToArray())
                if (go.activeInHierarchy)
                    foreach (Component c in go.components.ToArray())
                        if (c is MonoBehaviour mb) yield return mb;
        }

        static void Broadcast(List<MonoBehaviour> targets, string message)
        {
            foreach (MonoBehaviour b in targets) if (b.Running && b.gameObject.activeInHierarchy) Send(b, message);
        }

        /// <summary>Calls a parameterless method by name (public or private), as the engine sends messages.</summary>
        internal static void Send(MonoBehaviour target, string message)
        {
            Type type = target.GetType();
            if (!messages.TryGetValue((type, message), out MethodInfo method))
            {
                for (Type t = type; method == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    method = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                messages[(type, message)] = method;
            }
            if (method == null) return;
            try
            {
                if (method.Invoke(target, null) is IEnumerator routine) target.StartCoroutine(routine);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
        }

        internal static void DestroyLater(Object obj)
        {
            if (!toDestroy.Contains(obj)) toDestroy.Add(obj);
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject go)
            {
                foreach (Component c in go.components.ToArray()) if (c is MonoBehaviour mb) mb.Teardown();
                foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
                foreach (Component c in go.components) c.destroyed = true;
                go.transform.SetParentQuiet(null, false);
                objects.Remove(go);
                kept.Remove(go);
            }
            else if (obj is Component c)
            {
                if (c is MonoBehaviour mb) mb.Teardown();
                c.gameObject?.components.Remove(c);
            }
            obj.destroyed = true;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var co = new Coroutine { owner = owner };
            co.stack.Push(routine);
            coroutines.Add(co);
            Advance(co);
            return co;
        }

        internal static void StopCoroutines(MonoBehaviour owner)
        {
            foreach (Coroutine co in coroutines) if (co.owner == (object)owner) co.done = true;
        }

        static void RunCoroutines()
        {
            foreach (Coroutine co in coroutines.ToArray())
                if (!co.done && co.frame < frame && co.Ready()) Advance(co);
            coroutines.RemoveAll(c => c.done);
        }

        /// <summary>Runs the coroutine until its next yield that has to wait.</summary>
        static void Advance(Coroutine co)
        {
            co.waitFor = null;
            co.frame = frame;
            while (!co.done)
            {
                if (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy) { co.done = true; break; }
                IEnumerator top = co.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); co.done = true; break; }
                if (!more)
                {
                    co.stack.Pop();
                    if (co.stack.Count == 0) co.done = true;
                    continue;
                }
                object current = top.Current;
                if (current is IEnumerator nested) { co.stack.Push(nested); continue; }
                if (current is WaitForSeconds wait) co.waitUntil = Time.time + wait.seconds;
                co.waitFor = current;
                break;
            }
        }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>A running coroutine; yielding it waits until it finished.</summary>
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object waitFor;
        internal float waitUntil;
        internal int frame;
        internal bool done;

        internal bool Ready()
        {
            switch (waitFor)
            {
                case WaitForSeconds _: return Time.time >= waitUntil;
                case AsyncOperation op: return op.isDone;
                case Coroutine co: return co.done;
                default: return true;
            }
        }
    }

    public class AsyncOperation : YieldInstruction
    {
        private volatile bool finished;
        internal bool singleScene;

        public bool isDone { get { return finished; } internal set { finished = value; } }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float realtimeSinceStartup { get; internal set; }
    }

    public static class Input
    {
        /// <summary>
        /// This is true only for keys given to Frames.PressKey before the current step; Unity reads
        /// the real keyboard state.
        /// </summary>
        public static bool GetKey(KeyCode key) => Frames.heldKeys.Contains(key);
    }

    public enum KeyCode
    {
        /// <summary>
        /// Only Space is defined in this stub; Unity's KeyCode names every key.
        /// </summary>
        Space = 32,
    }
}
