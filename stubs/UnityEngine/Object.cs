// Stand-in for the Unity engine (UnityEngine.dll): only the members the scripts call.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name { get => throw null; set => throw null; }
        public static T Instantiate<T>(T original) where T : Object => throw null;
        public static void Destroy(Object obj) => throw null;
        public static void DestroyImmediate(Object obj) => throw null;
        public static void DontDestroyOnLoad(Object target) => throw null;
        public static implicit operator bool(Object exists) => throw null;
        public static bool operator ==(Object x, Object y) => throw null;
        public static bool operator !=(Object x, Object y) => throw null;
        // STRUCTURAL: not used by the files; only avoids warnings CS0660/CS0661 (== defined without Equals/GetHashCode).
        public override bool Equals(object other) => throw null;
        public override int GetHashCode() => throw null;
    }

    public class Component : Object
    {
        public GameObject gameObject => throw null;
        public Transform transform => throw null;
        public T GetComponent<T>() => throw null;
    }

    public class Behaviour : Component
    {
        public bool enabled { get => throw null; set => throw null; }
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(string methodName) => throw null;
        public Coroutine StartCoroutine(string methodName, object value) => throw null;
        public Coroutine StartCoroutine(IEnumerator routine) => throw null;
        public void InvokeRepeating(string methodName, float time, float repeatRate) => throw null;
        public static void print(object message) => throw null;
    }

    public sealed class GameObject : Object
    {
        public static GameObject Find(string name) => throw null;
        public T GetComponent<T>() => throw null;
        public T AddComponent<T>() where T : Component => throw null;
        public T GetComponentInChildren<T>() => throw null;
        public void SetActive(bool value) => throw null;
        public bool activeSelf => throw null;
        public Transform transform => throw null;
        public string tag { get => throw null; set => throw null; }
    }

}
