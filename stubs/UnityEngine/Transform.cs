// Stand-in for the Unity engine (UnityEngine.dll): only the members the scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum Space { World = 0, Self = 1 }

    public class Transform : Component, IEnumerable
    {
        internal Transform p;
        internal readonly List<Transform> kids = new List<Transform>();
        internal Vector3 lp;
        internal Quaternion lr = Quaternion.identity;
        internal Vector3 ls = Vector3.one;

        internal Transform() { }
        // Local position; a RectTransform derives it from its anchored position.
        internal virtual Vector3 LP { get => lp; set => lp = value; }
        internal virtual void CopyPose(Transform s) { lp = s.lp; lr = s.lr; ls = s.ls; }

        public Vector3 localPosition { get => LP; set => LP = value; }
        public Quaternion localRotation { get => lr; set => lr = value; }
        public Vector3 localScale { get => ls; set => ls = value; }
        public Vector3 localEulerAngles { get => lr.eulerAngles; set => lr = Quaternion.Euler(value); }
        public Vector3 position { get => p ? p.TransformPoint(LP) : LP; set => LP = p ? p.InverseTransformPoint(value) : value; }
        public Quaternion rotation { get => p ? p.rotation * lr : lr; set => lr = p ? Quaternion.Inverse(p.rotation) * value : value; }
        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        public Vector3 lossyScale => p ? Vector3.Scale(p.lossyScale, ls) : ls;
        public Vector3 forward => rotation * Vector3.forward;
        public Vector3 up => rotation * Vector3.up;
        public Vector3 right => rotation * Vector3.right;
        public Matrix4x4 localToWorldMatrix => p ? p.localToWorldMatrix * Matrix4x4.TRS(LP, lr, ls) : Matrix4x4.TRS(LP, lr, ls);
        public Matrix4x4 worldToLocalMatrix => localToWorldMatrix.inverse;

        public Vector3 TransformPoint(Vector3 position) => localToWorldMatrix.MultiplyPoint3x4(position);
        public Vector3 InverseTransformPoint(Vector3 position) => worldToLocalMatrix.MultiplyPoint3x4(position);
        public Vector3 TransformDirection(Vector3 direction) => rotation * direction;

        public void Translate(Vector3 translation) => Translate(translation, Space.Self);
        public void Translate(Vector3 translation, Space relativeTo) => position += relativeTo == Space.World ? translation : TransformDirection(translation);
        public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z), Space.Self);
        public void Translate(float x, float y, float z, Space relativeTo) => Translate(new Vector3(x, y, z), relativeTo);
        public void Rotate(Vector3 eulers) => lr = lr * Quaternion.Euler(eulers);
        public void Rotate(float xAngle, float yAngle, float zAngle) => Rotate(new Vector3(xAngle, yAngle, zAngle));
        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            var q = Quaternion.AngleAxis(angle, axis);
            position = point + q * (position - point);
            rotation = q * rotation;
        }

        public Transform parent => p;
        public int childCount => kids.Count;
        public Transform GetChild(int index) => kids[index];
        public void SetParent(Transform p) => SetParent(p, true);
        public void SetParent(Transform parent, bool worldPositionStays)
        {
            if (ReferenceEquals(parent, p)) return;
            Vector3 wp = position, ws = lossyScale;
            Quaternion wr = rotation;
            p?.kids.Remove(this);
            p = parent;
            p?.kids.Add(this);
            if (worldPositionStays)
            {
                position = wp; rotation = wr;
                var s = p ? p.lossyScale : Vector3.one;
                ls = new Vector3(s.x == 0 ? 0 : ws.x / s.x, s.y == 0 ? 0 : ws.y / s.y, s.z == 0 ? 0 : ws.z / s.z);
            }
            Engine.Sync(go);
        }
        /// <summary>
        /// A transform with no parent keeps its place in this stub, whereas Unity's SetSiblingIndex
        /// reorders the scene's root objects in that case.
        /// </summary>
        public void SetSiblingIndex(int index)
        {
            if (!p) return;
            p.kids.Remove(this);
            p.kids.Insert(Math.Max(0, Math.Min(index, p.kids.Count)), this);
        }
        public void SetAsLastSibling() => SetSiblingIndex(int.MaxValue);

        // Child by name, or by a "a/b" path below this one (inactive children too).
        public Transform Find(string n)
        {
            Transform t = this;
            foreach (var s in n.Split('/'))
                if ((t = t.kids.FirstOrDefault(k => k.name == s)) == null) return null;
            return t;
        }
        public IEnumerator GetEnumerator() => kids.ToArray().GetEnumerator();
    }

    public sealed class RectTransform : Transform
    {
        internal float z;
        internal RectTransform() { }
        public Vector2 anchoredPosition { get; set; }
        public Vector2 sizeDelta { get; set; } = new Vector2(100, 100);
        public Vector2 anchorMin { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 anchorMax { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 pivot { get; set; } = new Vector2(0.5f, 0.5f);

        Rect ParentRect => p is RectTransform r ? r.rect : default(Rect);
        // The anchor reference point in the parent's rect: the pivot's place between the anchors.
        Vector2 Anchor
        {
            get
            {
                Rect r = ParentRect; Vector2 a = anchorMin, b = anchorMax, v = pivot;
                return new Vector2(r.x + r.width * (a.x + (b.x - a.x) * v.x), r.y + r.height * (a.y + (b.y - a.y) * v.y));
            }
        }
        internal override Vector3 LP
        {
            get { var a = Anchor; return new Vector3(a.x + anchoredPosition.x, a.y + anchoredPosition.y, z); }
            set { var a = Anchor; anchoredPosition = new Vector2(value.x - a.x, value.y - a.y); z = value.z; }
        }
        internal override void CopyPose(Transform s)
        {
            base.CopyPose(s);
            var r = (RectTransform)s;
            anchoredPosition = r.anchoredPosition; sizeDelta = r.sizeDelta; anchorMin = r.anchorMin; anchorMax = r.anchorMax; pivot = r.pivot; z = r.z;
        }

        public Rect rect
        {
            get
            {
                var s = ParentRect.size;
                var w = new Vector2(sizeDelta.x + (anchorMax.x - anchorMin.x) * s.x, sizeDelta.y + (anchorMax.y - anchorMin.y) * s.y);
                return new Rect(-pivot.x * w.x, -pivot.y * w.y, w.x, w.y);
            }
        }
        public Vector2 offsetMin
        {
            get => anchoredPosition - Vector2.Scale(sizeDelta, pivot);
            set { var o = value - offsetMin; sizeDelta -= o; anchoredPosition += Vector2.Scale(o, Vector2.one - pivot); }
        }
        public Vector2 offsetMax
        {
            get => anchoredPosition + Vector2.Scale(sizeDelta, Vector2.one - pivot);
            set { var o = value - offsetMax; sizeDelta += o; anchoredPosition += Vector2.Scale(o, pivot); }
        }
    }
}
