// Stand-in for Unity's Instantiate: a deep copy of an object tree by the rules of Unity's serialization
// (public and [SerializeField] fields; [Serializable] classes, arrays and lists copied, not shared;
// references inside the copied tree point at the copies).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;

namespace UnityEngine {
    static class Cloner {
        sealed class RefEq : IEqualityComparer<object> {
            public new bool Equals(object a, object b) => ReferenceEquals(a, b);
            public int GetHashCode(object o) => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(o);
        }
        static readonly object Skip = new object();
        static readonly Dictionary<Type, FieldInfo[]> fieldCache = new Dictionary<Type, FieldInfo[]>();

        internal static T Clone<T>(T original, Transform parent, Vector3? position, Quaternion? rotation) where T : Object {
            if (original is ScriptableObject) {
                var so = (Object)Activator.CreateInstance(original.GetType(), true);
                CopyFields(original, so, new Dictionary<object, object>(new RefEq()));
                so.name = original.name + "(Clone)";
                return (T)so;
            }
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            var map = new Dictionary<object, object>(new RefEq());
            GameObject root = CreateTree(source, map);
            foreach (var pair in map.ToArray())
                if (pair.Key is Component c) CopyFields(c, pair.Value, map);
            root.name = source.name + "(Clone)";
            Transform rt = root.transform, st = source.transform;
            if (parent != null) {
                rt.SetParent(parent, false);
            } else {
                rt.localPosition = st.position;
                rt.localRotation = st.rotation;
                rt.localScale = st.lossyScale;
            }
            if (position.HasValue) rt.position = position.Value;
            if (rotation.HasValue) rt.rotation = rotation.Value;
            Host.Activate(root);
            return (T)map[original];
        }

        static GameObject CreateTree(GameObject source, Dictionary<object, object> map) {
            var t = (Transform)Activator.CreateInstance(source.transform.GetType(), true);
            var go = new GameObject(t) { name = source.name, layer = source.layer, tag = source.tag, m_Active = source.m_Active };
            map[source] = go;
            map[source.transform] = t;
            Host.objects.Add(go);
            foreach (Component c in source.components)
                if (!(c is Transform) && !c.destroyed) {
                    var copy = (Component)Activator.CreateInstance(c.GetType(), true);
                    copy.m_GameObject = go;
                    go.components.Add(copy);
                    map[c] = copy;
                }
            foreach (Transform child in source.transform.children) {
                GameObject cc = CreateTree(child.gameObject, map);
                cc.transform.SetParent(t, false);
            }
            return go;
        }

        static FieldInfo[] Fields(Type type) {
            if (fieldCache.TryGetValue(type, out FieldInfo[] fs)) return fs;
            var list = new List<FieldInfo>();
            for (Type t = type; t != null && t != typeof(Object) && t != typeof(object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsInitOnly && !f.IsNotSerialized && (f.IsPublic || f.IsDefined(typeof(SerializeField), false)))
                        list.Add(f);
            return fieldCache[type] = list.ToArray();
        }

        static void CopyFields(object from, object to, Dictionary<object, object> map) {
            foreach (FieldInfo f in Fields(from.GetType())) {
                object v = Copy(f.GetValue(from), map);
                if (v != Skip) f.SetValue(to, v);
            }
        }

        static bool IsSerializableClass(Type type) {
            for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
                if ((t.Attributes & TypeAttributes.Serializable) != 0 && !(t.Namespace ?? "").StartsWith("System")) return true;
            return false;
        }

        static object Copy(object v, Dictionary<object, object> map) {
            if (v == null) return null;
            if (v is Object o) return map.TryGetValue(o, out object c) ? c : o;
            Type t = v.GetType();
            if (t.IsValueType || v is string) return v;
            // An object reached twice maps to one copy, so sharing and cycles survive, and a null
            // field stays null (line above). Unity's serializer stores [Serializable] class fields
            // inline, so there a shared object comes back as separate copies and a null field as a
            // new instance.
            if (map.TryGetValue(v, out object done)) return done;
            if (t.IsArray) {
                var a = (Array)v;
                var n = Array.CreateInstance(t.GetElementType(), a.Length);
                map[v] = n;
                for (int i = 0; i < a.Length; i++) { object e = Copy(a.GetValue(i), map); n.SetValue(e == Skip ? null : e, i); }
                return n;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) {
                var n = (IList)Activator.CreateInstance(t);
                map[v] = n;
                foreach (object e in (IList)v) { object ce = Copy(e, map); n.Add(ce == Skip ? null : ce); }
                return n;
            }
            if (!IsSerializableClass(t)) return Skip;
            // Builds the copy from the value's runtime type, while Unity serializes by the field's
            // declared type, so there a subclass instance in a base-class field comes back as the
            // base class.
            object copy = t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                ? Activator.CreateInstance(t, true) : FormatterServices.GetUninitializedObject(t);
            map[v] = copy;
            CopyFields(v, copy, map);
            return copy;
        }
    }
}
