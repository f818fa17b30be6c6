// Stand-in for Unity's physics: box colliders, raycasts and trigger contacts (no rigid-body motion).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Bounds
    {
        public Vector3 min, max;
        public bool Intersects(Bounds o)
        {
            return min.x <= o.max.x && max.x >= o.min.x && min.y <= o.max.y && max.y >= o.min.y && min.z <= o.max.z && max.z >= o.min.z;
        }
        /// <summary>Distance along the ray to where it enters the box, or -1.</summary>
        internal float Enter(Vector3 o, Vector3 d)
        {
            float t0 = 0, t1 = float.MaxValue;
            float[] oo = { o.x, o.y, o.z }, dd = { d.x, d.y, d.z }, lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(dd[i]) < 1e-8f) { if (oo[i] < lo[i] || oo[i] > hi[i]) return -1; continue; }
                float a = (lo[i] - oo[i]) / dd[i], b = (hi[i] - oo[i]) / dd[i];
                if (a > b) { float x = a; a = b; b = x; }
                t0 = Math.Max(t0, a); t1 = Math.Min(t1, b);
                if (t0 > t1) return -1;
            }
            return t0;
        }
    }

    public class Collider : Component
    {
        static int ids;
        [NonSerialized] internal int id = ++ids;
        bool on = true;
        public bool isTrigger;
        public bool enabled { get { return on; } set { on = value; } }
        public virtual Bounds bounds { get { Vector3 p = transform.position; return new Bounds { min = p, max = p }; } }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center = Vector3.zero;
        public Vector3 size = Vector3.one;
        public override Bounds bounds
        {
            get
            {
                Bounds b = new Bounds { min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue), max = new Vector3(float.MinValue, float.MinValue, float.MinValue) };
                for (int i = 0; i < 8; i++)
                {
                    Vector3 c = center + Vector3.Scale(size * 0.5f, new Vector3((i & 1) == 0 ? -1 : 1, (i & 2) == 0 ? -1 : 1, (i & 4) == 0 ? -1 : 1));
                    Vector3 w = transform.TransformPoint(c);
                    b.min = new Vector3(Math.Min(b.min.x, w.x), Math.Min(b.min.y, w.y), Math.Min(b.min.z, w.z));
                    b.max = new Vector3(Math.Max(b.max.x, w.x), Math.Max(b.max.y, w.y), Math.Max(b.max.z, w.z));
                }
                return b;
            }
        }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public Transform transform { get { return collider == null ? null : collider.transform; } }
    }

    public struct LayerMask
    {
        int mask;
        public int value { get { return mask; } set { mask = value; } }
        public static int NameToLayer(string layerName)
        {
            // Only these three names are known; Unity reads the project's layer settings. Any
            // other name gives -1.
            switch (layerName) { case "Default": return 0; case "Enemy": return 8; case "player": return 9; default: return -1; }
        }
        public static implicit operator int(LayerMask m) { return m.mask; }
        public static implicit operator LayerMask(int v) { return new LayerMask { mask = v }; }
    }

    public class Physics
    {
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            // Here -1 takes every layer, while Unity's default mask leaves out the Ignore Raycast
            // layer.
            return Raycast(origin, direction, out hitInfo, maxDistance, -1);
        }
        /// <summary>The nearest enabled collider of a live object within the distance and layer mask.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = new RaycastHit();
            Vector3 d = direction.normalized;
            float best = maxDistance;
            foreach (GameObject g in Engine.objects)
            {
                if ((layerMask & (1 << g.layer)) == 0 || !g.Live) continue;
                foreach (Component c in g.components)
                {
                    Collider k = c as Collider;
                    if (k == null || !k.enabled) continue;
                    // A ray that starts inside a box hits it at distance 0, because t0 starts at
                    // 0. Unity does not detect colliders that contain the ray's origin.
                    float t = k.bounds.Enter(origin, d);
                    // Only collider is filled in, with no point, normal or distance as Unity
                    // gives.
                    if (t >= 0 && t <= best) { best = t; hitInfo = new RaycastHit { collider = k }; }
                }
            }
            return hitInfo.collider != null;
        }
    }
}
