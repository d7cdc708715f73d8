// Stand-in for UnityEngine.Events (not the real library): plain delegates and events with a runtime listener list.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    /// <summary>Listeners added in code; the list is private and not serialized, so a copy starts empty.</summary>
    [Serializable]
    public abstract class UnityEventBase
    {
        [NonSerialized] private List<Delegate> listeners = new List<Delegate>();

        protected void Add(Delegate call) { if (call != null) List.Add(call); }
        protected void Remove(Delegate call) { List.Remove(call); }
        public void RemoveAllListeners() { List.Clear(); }
        protected Delegate[] Calls() { return List.ToArray(); }
        List<Delegate> List { get { return listeners ??= new List<Delegate>(); } }
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) { Add(call); }
        public void RemoveListener(UnityAction call) { Remove(call); }
        public void Invoke() { foreach (UnityAction call in Calls()) call(); }
    }

    [Serializable]
    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) { Add(call); }
        public void RemoveListener(UnityAction<T0> call) { Remove(call); }
        public void Invoke(T0 arg0) { foreach (UnityAction<T0> call in Calls()) call(arg0); }
    }
}
