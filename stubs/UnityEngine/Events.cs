// Stand-in for Unity's UnityEngine.Events: listener lists invoked in order.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    [Serializable]
    public abstract class UnityEventBase
    {
        internal List<Delegate> calls = new List<Delegate>();

        public void RemoveAllListeners() => calls.Clear();
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        /// <summary>Listeners set in the editor (the prefab): a public parameterless method of an object, called first.</summary>
        internal List<PersistentCall> persistent = new List<PersistentCall>();

        public void AddListener(UnityAction call) => calls.Add(call);

        public void Invoke()
        {
            foreach (PersistentCall p in persistent.ToArray()) ((UnityAction)Delegate.CreateDelegate(typeof(UnityAction), p.target, p.method))();
            foreach (UnityAction call in calls.ToArray()) call();
        }
    }

    [Serializable]
    internal class PersistentCall
    {
        internal Object target;
        internal string method;
    }

    [Serializable]
    public abstract class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) => calls.Add(call);

        /// <summary>
        /// Only listeners added in code are called in this stub; Unity's UnityEvent&lt;T0&gt; also
        /// calls listeners set in the editor, before those.
        /// </summary>
        public void Invoke(T0 arg0)
        {
            foreach (UnityAction<T0> call in calls.ToArray()) call(arg0);
        }
    }
}
