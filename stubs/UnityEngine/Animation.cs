// Stand-in for Unity's Animator, AnimationClip, RuntimeAnimatorController and the experimental Director playables: parameters and clip timing, no poses.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Unity's WrapMode also has Once, PingPong and ClampForever; here any mode but Loop stops the
    /// clip at its end.
    /// </summary>
    public enum WrapMode { Default = 0, Loop = 2 }

    public sealed class AnimationClip : Object
    {
        internal float clipLength = 1;
        /// <summary>Function sent by name to the animator's scripts when the clip reaches its end.</summary>
        internal string endEvent;

        public float length => clipLength;
        public WrapMode wrapMode { get; set; }
    }

    public class RuntimeAnimatorController : Object
    {
        public AnimationClip[] animationClips { get; internal set; } = new AnimationClip[0];
    }

    /// <summary>
    /// Keeps parameter values. Prefabs list "parameters" (when given, others are refused as in Unity) and
    /// "clips" as "Name", "Name:seconds" or "Name:seconds:Function"; SetTrigger of a clip's name plays it from its start,
    /// and at its end Function is called on the object's scripts (an animation event).
    /// </summary>
    public sealed class Animator : Behaviour
    {
        static readonly HashSet<Animator> animating = new HashSet<Animator>(ReferenceEqualityComparer.Instance);

        [SerializeField] private string[] parameters;
        [SerializeField] private string[] clips;
        [NonSerialized] private RuntimeAnimatorController controller;
        [NonSerialized] private Dictionary<string, float> values;
        [NonSerialized] private AnimationClip current;
        [NonSerialized] private float clipTime;

        static Animator() { Frames.EngineTick += Tick; }

        /// <summary>
        /// This property only has a getter, and it builds the controller once from the clips
        /// entries; Unity's Animator also lets code assign a controller.
        /// </summary>
        public RuntimeAnimatorController runtimeAnimatorController
        {
            get
            {
                if (controller != null) return controller;
                controller = new RuntimeAnimatorController { name = name };
                controller.animationClips = (clips ?? new string[0]).Select(entry =>
                {
                    string[] part = entry.Split(':');
                    var clip = new AnimationClip { name = part[0] };
                    if (part.Length > 1) clip.clipLength = float.Parse(part[1], CultureInfo.InvariantCulture);
                    if (part.Length > 2) clip.endEvent = part[2];
                    return clip;
                }).ToArray();
                return controller;
            }
        }

        Dictionary<string, float> Values => values ?? (values = new Dictionary<string, float>());

        void Set(string name, float value)
        {
            // With no parameters listed, every name is stored; Unity logs this warning for any
            // name its controller lacks.
            if (parameters != null && parameters.Length > 0 && !parameters.Contains(name))
                Debug.LogWarning("Parameter '" + name + "' does not exist.");
            else Values[name] = value;
        }

        float Get(string name) => Values.TryGetValue(name, out float v) ? v : 0;

        public void SetBool(string name, bool value) => Set(name, value ? 1 : 0);
        public bool GetBool(string name) => Get(name) != 0;
        public void SetFloat(string name, float value) => Set(name, value);
        public float GetFloat(string name) => Get(name);
        public void ResetTrigger(string name) => Set(name, 0);

        public void SetTrigger(string name)
        {
            // The trigger stays at 1 until ResetTrigger, while Unity clears a trigger when a
            // transition consumes it. A clip named like the trigger plays instead of a state
            // machine.
            Set(name, 1);
            AnimationClip clip = runtimeAnimatorController.animationClips.FirstOrDefault(c => c.name == name);
            if (clip == null) return;
            (current, clipTime) = (clip, 0);
            animating.Add(this);
        }

        static void Tick(float deltaTime)
        {
            foreach (Animator a in animating.ToArray())
            {
                if (a == null || a.current == null) { animating.Remove(a); continue; }
                if (!a.enabled || !a.gameObject.activeInHierarchy) continue;
                a.clipTime += deltaTime;
                AnimationClip clip = a.current;
                if (a.clipTime < clip.length) continue;
                if (clip.wrapMode == WrapMode.Loop && clip.length > 0) a.clipTime %= clip.length;
                else animating.Remove(a);
                if (clip.endEvent != null)
                    foreach (Component c in a.gameObject.components.ToArray())
                        if (c is MonoBehaviour mb && mb.enabled) Frames.Send(mb, clip.endEvent);
            }
        }
    }
}

namespace UnityEngine.Experimental.Director
{
    internal sealed class ClipPlayable
    {
        internal double time, speed = 1;
    }

    internal sealed class Graph
    {
        internal readonly List<ClipPlayable> playables = new List<ClipPlayable>();
    }

    /// <summary>A clip playable; its time advances by speed each frame while its graph plays.</summary>
    public struct PlayableHandle
    {
        internal ClipPlayable state;

        public double time { get { return state?.time ?? 0; } set { if (state != null) state.time = value; } }
        public double speed { get { return state?.speed ?? 0; } set { if (state != null) state.speed = value; } }
    }

    public struct PlayableGraph
    {
        static readonly List<Graph> playing = new List<Graph>();
        internal Graph graph;

        static PlayableGraph()
        {
            Frames.EngineTick += dt =>
            {
                foreach (Graph g in playing.ToArray())
                    foreach (ClipPlayable p in g.playables) p.time += p.speed * dt;
            };
        }

        public static PlayableGraph CreateGraph() => new PlayableGraph { graph = new Graph() };

        public void Play() { if (graph != null && !playing.Contains(graph)) playing.Add(graph); }

        /// <summary>Stops and frees the graph; harmless on a graph never created.</summary>
        public void Destroy()
        {
            if (graph != null) playing.Remove(graph);
            graph = null;
        }
    }

    public struct AnimationPlayableOutput
    {
        public PlayableHandle sourcePlayable { get; set; }
    }

    public static class AnimationPlayableGraphExtensions
    {
        /// <summary>
        /// This returns an empty output and ignores name and target; CreateAnimationClipPlayable
        /// also ignores its clip. In Unity, these playables drive the Animator's pose.
        /// </summary>
        public static AnimationPlayableOutput CreateAnimationOutput(this PlayableGraph graph, string name, Animator target) => default;

        public static PlayableHandle CreateAnimationClipPlayable(this PlayableGraph graph, AnimationClip clip)
        {
            var state = new ClipPlayable();
            graph.graph?.playables.Add(state);
            return new PlayableHandle { state = state };
        }
    }
}
