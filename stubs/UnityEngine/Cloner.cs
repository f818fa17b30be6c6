// Stand-in for Unity's Instantiate: copies a whole hierarchy with its components and serialized fields;
// references to objects inside the copy point to the copies.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Cloner
    {
        internal static Object Clone(Object original, Pose? pose)
        {
            GameObject src = original as GameObject ?? ((Component)original).gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject copy = CopyTree(src, map);
            copy.name = src.name + "(Clone)";
            copy.transform.localPosition = pose.HasValue ? pose.Value.position : src.transform.position;
            copy.transform.localRotation = pose.HasValue ? pose.Value.rotation : src.transform.rotation;
            copy.transform.localScale = src.transform.lossyScale;
            foreach (KeyValuePair<Object, Object> p in map)
                if (p.Key is Component && !(p.Key is Transform)) CopyFields(p.Key, p.Value, map);
            if (copy.Live && !Engine.building) Engine.WakeTree(copy);
            return map[original];
        }

        static GameObject CopyTree(GameObject src, Dictionary<Object, Object> map)
        {
            GameObject g = src.transform is RectTransform ? new GameObject(src.name, typeof(RectTransform)) : new GameObject(src.name);
            g.tag = src.tag; g.layer = src.layer; g.active = src.active;
            map[src] = g; map[src.transform] = g.transform;
            Transform t = g.transform, s = src.transform;
            t.localPosition = s.localPosition; t.localRotation = s.localRotation; t.localScale = s.localScale;
            if (s is RectTransform) ((RectTransform)t).sizeDelta = ((RectTransform)s).sizeDelta;
            foreach (Component c in src.components)
            {
                if (c is Transform || c.destroyed) continue;
                Component n = (Component)Activator.CreateInstance(c.GetType());
                n.gameObject = g;
                g.components.Add(n);
                map[c] = n;
            }
            foreach (Transform child in s.children)
            {
                if (child.destroyed) continue;
                GameObject cg = CopyTree(child.gameObject, map);
                cg.transform.SetParent(t, false);
            }
            return g;
        }

        static readonly Assembly stubs = typeof(Object).Assembly;

        /// <summary>Serialized fields: for scripts public or [SerializeField]; for engine parts all their state.</summary>
        internal static IEnumerable<FieldInfo> Fields(Type t)
        {
            for (Type x = t; x != null && x != typeof(Object); x = x.BaseType)
                foreach (FieldInfo f in x.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                {
                    if (f.IsNotSerialized || f.IsInitOnly) continue;
                    if (x.Assembly == stubs || f.IsPublic || f.IsDefined(typeof(SerializeField))) yield return f;
                }
        }

        static void CopyFields(object from, object to, Dictionary<Object, Object> map)
        {
            foreach (FieldInfo f in Fields(from.GetType())) f.SetValue(to, Copy(f.GetValue(from), map));
        }

        static object Copy(object v, Dictionary<Object, Object> map)
        {
            if (v == null) return null;
            Object o = v as Object;
            if (!ReferenceEquals(o, null)) { Object m; return map.TryGetValue(o, out m) ? m : o; }
            Type t = v.GetType();
            // Delegates are shared with the original, so the copy's delegates still target the
            // original's objects; Unity does not serialize delegate fields, so a clone's are left
            // as the new component sets them.
            if (t.IsPrimitive || t.IsEnum || v is string || v is Delegate) return v;
            if (t.IsArray)
            {
                Array a = (Array)v, b = Array.CreateInstance(t.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) b.SetValue(Copy(a.GetValue(i), map), i);
                return b;
            }
            if (v is IList && t.IsGenericType)
            {
                IList a = (IList)v, b = (IList)Activator.CreateInstance(t);
                foreach (object e in a) b.Add(Copy(e, map));
                return b;
            }
            if (t.IsValueType && t.Namespace == "UnityEngine") return v;
            // A reference to a class that is not [Serializable], or to a core library type such as
            // a Dictionary, is shared with the original here; Unity does not serialize such a
            // field, so the clone keeps the value the new component gives it.
            if (!t.IsDefined(typeof(SerializableAttribute), false) || t.Namespace == "System" || t.Assembly == typeof(object).Assembly) return v;
            object n = t.IsValueType ? v : Activator.CreateInstance(t, true);
            foreach (FieldInfo f in t.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance))
                if (!f.IsNotSerialized && (f.IsPublic || f.IsDefined(typeof(SerializeField)))) f.SetValue(n, Copy(f.GetValue(v), map));
            return n;
        }
    }
}
