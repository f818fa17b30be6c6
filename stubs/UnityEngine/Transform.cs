// Stand-in for Unity's Transform: a parent/child tree with local and world position, rotation and scale.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal List<Transform> children = new List<Transform>();
        Transform parentT;
        public Vector3 localPosition = Vector3.zero;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Transform parent
        {
            get { return parentT; }
            set { SetParent(value, true); }
        }
        public void SetParent(Transform p) { SetParent(p, true); }
        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (p == parentT) return;
            Vector3 pos = position, scale = lossyScale;
            Quaternion rot = rotation;
            bool was = gameObject.Live;
            if (parentT != null) parentT.children.Remove(this);
            parentT = p;
            if (p != null) p.children.Add(this);
            if (worldPositionStays)
            {
                position = pos; rotation = rot;
                Vector3 ps = p == null ? Vector3.one : p.lossyScale;
                localScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
            }
            bool now = gameObject.Live;
            if (now && !was && !Engine.building) Engine.WakeTree(gameObject);
            else if (!now && was) Engine.SleepTree(gameObject);
        }
        static float Div(float a, float b) { return b == 0 ? a : a / b; }

        public Transform root { get { Transform t = this; while (t.parentT != null) t = t.parentT; return t; } }
        public Vector3 lossyScale
        {
            // Scales multiply axis by axis and ignore any rotation between parent and child. Unity
            // accounts for rotated parents, so under a rotated, unevenly scaled parent this value
            // and TransformPoint differ from Unity's.
            get { return parentT == null ? localScale : Vector3.Scale(parentT.lossyScale, localScale); }
        }
        public Vector3 position
        {
            get { return parentT == null ? localPosition : parentT.TransformPoint(localPosition); }
            set { localPosition = parentT == null ? value : parentT.InverseTransformPoint(value); }
        }
        public Quaternion rotation
        {
            get { return parentT == null ? localRotation : parentT.rotation * localRotation; }
            set { localRotation = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value; }
        }
        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
        public Vector3 forward { get { return rotation * Vector3.forward; } }
        public Vector3 right { get { return rotation * Vector3.right; } }
        public Vector3 up { get { return rotation * Vector3.up; } }

        public Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 l = Quaternion.Inverse(rotation) * (p - position), s = lossyScale;
            return new Vector3(Div(l.x, s.x), Div(l.y, s.y), Div(l.z, s.z));
        }

        public void Translate(Vector3 translation) { Translate(translation, Space.Self); }
        public void Translate(Vector3 translation, Space relativeTo)
        {
            position += relativeTo == Space.Self ? rotation * translation : translation;
        }
        public void Rotate(Vector3 eulerAngles) { Rotate(eulerAngles, Space.Self); }
        public void Rotate(Vector3 eulerAngles, Space relativeTo) { Turn(Quaternion.Euler(eulerAngles), relativeTo); }
        public void Rotate(Vector3 axis, float angle) { Rotate(axis, angle, Space.Self); }
        public void Rotate(Vector3 axis, float angle, Space relativeTo) { Turn(Quaternion.AngleAxis(angle, axis), relativeTo); }
        void Turn(Quaternion q, Space relativeTo)
        {
            if (relativeTo == Space.Self) localRotation = localRotation * q;
            else rotation = q * rotation;
        }
        public void LookAt(Vector3 worldPosition)
        {
            Vector3 d = worldPosition - position;
            if (d != Vector3.zero) rotation = Quaternion.LookRotation(d);
        }

        public Transform Find(string name)
        {
            Transform t = this;
            foreach (string part in name.Split('/'))
            {
                Transform next = null;
                foreach (Transform c in t.children) if (c.name == part && !c.destroyed) { next = c; break; }
                if (next == null) return null;
                t = next;
            }
            return t;
        }
        public int childCount { get { return children.Count; } }
        public int GetChildCount() { return children.Count; }
        public Transform GetChild(int index) { return children[index]; }
    }

    public sealed class RectTransform : Transform
    {
        public Vector2 sizeDelta;
    }
}
