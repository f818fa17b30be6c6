// Puts the scripts' static fields back to their first values, as a new start of the game has them.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

public static class Statics
{
    /// <summary>
    /// Each writable static field with the value it held when Restore first ran, after its class
    /// constructor.
    /// </summary>
    static List<KeyValuePair<FieldInfo, object>> first;

    public static void Restore()
    {
        if (first == null)
        {
            first = new List<KeyValuePair<FieldInfo, object>>();
            List<Type> types = new List<Type>(typeof(UIManager).Assembly.GetTypes());
            // Besides the game's own assembly, types without a namespace from the assembly that
            // holds UITweener are also reset.
            foreach (Type t in typeof(UITweener).Assembly.GetTypes()) if (t.Namespace == null) types.Add(t);
            foreach (Type t in types)
            {
                // An open generic type has no static fields that can be read, so it is skipped.
                if (t.IsGenericTypeDefinition) continue;
                // Running the class constructor first means the field initializers have already
                // set the values that are stored.
                RuntimeHelpers.RunClassConstructor(t.TypeHandle);
                foreach (FieldInfo f in t.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.DeclaredOnly))
                    if (!f.IsLiteral && !f.IsInitOnly) first.Add(new KeyValuePair<FieldInfo, object>(f, Copy(f.GetValue(null))));
            }
        }
        // Each restore copies again, so the game writing into a restored array leaves the stored
        // first value untouched.
        foreach (KeyValuePair<FieldInfo, object> p in first) p.Key.SetValue(null, Copy(p.Value));
    }

    /// <summary>
    /// Only arrays get a fresh shallow copy; any other value, a List included, is stored and put
    /// back as the same object.
    /// </summary>
    static object Copy(object v) { return v is Array ? ((Array)v).Clone() : v; }
}
