// Stand-in for the Unity engine (UnityEngine.dll): only the members the scripts call.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        public Vector3 position { get => throw null; set => throw null; }
        public Vector3 localPosition { get => throw null; set => throw null; }
        public Quaternion rotation { get => throw null; set => throw null; }
        public Quaternion localRotation { get => throw null; set => throw null; }
        public Vector3 localScale { get => throw null; set => throw null; }
        public Vector3 eulerAngles { get => throw null; set => throw null; }
        public Vector3 localEulerAngles { get => throw null; set => throw null; }
        public Vector3 forward { get => throw null; set => throw null; }
        public Vector3 up { get => throw null; set => throw null; }
        public Vector3 right { get => throw null; set => throw null; }
        public Transform parent { get => throw null; set => throw null; }
        public int childCount => throw null;
        public Matrix4x4 localToWorldMatrix => throw null;
        public Transform GetChild(int index) => throw null;
        public void SetParent(Transform p) => throw null;
        public void SetParent(Transform parent, bool worldPositionStays) => throw null;
        public void SetAsLastSibling() => throw null;
        public void RotateAround(Vector3 point, Vector3 axis, float angle) => throw null;
        public void Translate(Vector3 translation) => throw null;
        public void Translate(float x, float y, float z) => throw null;
        public void Translate(float x, float y, float z, Space relativeTo) => throw null;
    }

    public sealed class RectTransform : Transform
    {
        public Vector2 anchoredPosition { get => throw null; set => throw null; }
        public Vector2 sizeDelta { get => throw null; set => throw null; }
        public Vector2 offsetMin { get => throw null; set => throw null; }
        public Vector2 offsetMax { get => throw null; set => throw null; }
        public Rect rect => throw null;
    }

    public enum Space { Self = 1 }
}
