// Host helpers that stand in for the editor's work of making objects and linking their fields.
using System;
using System.Reflection;
using UnityEngine;

public static class Build
{
    /// <summary>
    /// Creates the object at the scene root unless a parent is given, in which case it becomes that
    /// parent's child.
    /// </summary>
    public static GameObject Obj(string name, Transform parent = null)
    {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.parent = parent;
        return go;
    }

    public static T Add<T>(GameObject go) where T : Component
    {
        return go.AddComponent<T>();
    }

    /// <summary>A button as the screens' ButtonMessage switches on: named after its case.</summary>
    public static GameObject Button(string name, Transform parent, Component screen)
    {
        // The screen's ButtonMessage is told which button was pressed by the object's name, so the
        // name must match the case it switches on.
        GameObject go = Obj(name, parent);
        go.AddComponent<BoxCollider>();
        MyUIButton b = go.AddComponent<MyUIButton>();
        b.sendTarget = screen.transform;
        b.functionName = "ButtonMessage";
        b.tweenTarget = go.transform;
        return go;
    }

    /// <summary>Gives every public object field left unset a blank object of its type, as the editor linked one.</summary>
    public static void Fill(Component c)
    {
        // Only public instance fields are visited; fields marked NonSerialized or HideInInspector
        // are skipped.
        foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            if (f.IsNotSerialized || f.IsDefined(typeof(HideInInspector), false)) continue;
            Type t = f.FieldType;
            if (t.IsArray && typeof(UnityEngine.Object).IsAssignableFrom(t.GetElementType()))
            {
                // A null array is left null; only the empty slots of an existing array are filled,
                // each named after the field plus its index, e.g. "guns0".
                Array a = (Array)f.GetValue(c);
                if (a == null) continue;
                for (int i = 0; i < a.Length; i++)
                    if (a.GetValue(i) as UnityEngine.Object == null) a.SetValue(Blank(t.GetElementType(), f.Name + i, c.transform), i);
            }
            else if (typeof(UnityEngine.Object).IsAssignableFrom(t) && f.GetValue(c) as UnityEngine.Object == null)
                f.SetValue(c, Blank(t, f.Name, c.transform));
        }
    }

    public static UnityEngine.Object Blank(Type t, string name, Transform parent)
    {
        // GameObjects, Transforms and Components each get a new child object under the filled
        // component; any other Object type is created directly and given the name.
        if (t == typeof(GameObject)) return Obj(name, parent);
        if (t == typeof(Transform)) return Obj(name, parent).transform;
        if (typeof(Component).IsAssignableFrom(t)) return Obj(name, parent).AddComponent(t);
        UnityEngine.Object o = (UnityEngine.Object)Activator.CreateInstance(t);
        o.name = name;
        return o;
    }

    public static void Set(object o, string field, object value)
    {
        // Finds public or non-public, instance or static fields; an unknown name makes GetField
        // return null, so SetValue then throws.
        o.GetType().GetField(field, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static).SetValue(o, value);
    }
}
