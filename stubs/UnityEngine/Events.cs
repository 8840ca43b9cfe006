// Stand-in for the Unity engine (UnityEngine.dll): only the members the scripts call.
// UnityEngine.Events.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    // Runtime listeners, called in the order they were added; Invoke works on a snapshot.
    public abstract class UnityEventBase
    {
        readonly List<Delegate> calls = new List<Delegate>();
        protected void Add(Delegate call) => calls.Add(call);
        protected Delegate[] Calls => calls.ToArray();
    }

    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) => Add(call);
        public void Invoke() { foreach (UnityAction c in Calls) c(); }
    }

    public abstract class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) => Add(call);
        public void Invoke(T0 arg0) { foreach (UnityAction<T0> c in Calls) c(arg0); }
    }

    public abstract class UnityEvent<T0, T1> : UnityEventBase
    {
        public void AddListener(UnityAction<T0, T1> call) => Add(call);
        public void Invoke(T0 arg0, T1 arg1) { foreach (UnityAction<T0, T1> c in Calls) c(arg0, arg1); }
    }
}
