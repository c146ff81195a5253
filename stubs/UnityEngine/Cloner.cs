// Part of the engine stand-in: Unity's serialization rules as Instantiate uses them (a deep copy of a
// hierarchy whose serialized fields are copied, references inside it pointing at the copies).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    internal static class Cloner
    {
        static readonly Dictionary<Type, FieldInfo[]> s_Fields = new Dictionary<Type, FieldInfo[]>();

        // Public or [SerializeField] instance fields of a serializable type, not [NonSerialized] nor readonly.
        internal static FieldInfo[] SerializedFields(Type p_type)
        {
            if (!s_Fields.TryGetValue(p_type, out FieldInfo[] l_fields))
            {
                List<FieldInfo> l_list = new List<FieldInfo>();
                for (Type l_t = p_type; l_t != null && l_t != typeof(object) && l_t != typeof(MonoBehaviour) && l_t != typeof(Behaviour)
                    && l_t != typeof(Component) && l_t != typeof(Object); l_t = l_t.BaseType)
                {
                    l_list.AddRange(l_t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                        .Where(f => !f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute), false) && (f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && Serializable(f.FieldType)));
                }
                s_Fields[p_type] = l_fields = l_list.ToArray();
            }
            return l_fields;
        }

        static bool IsList(Type p_t) => p_t.IsGenericType && p_t.GetGenericTypeDefinition() == typeof(List<>);

        static bool Serializable(Type p_t)
        {
            if (p_t.IsPrimitive || p_t == typeof(string) || p_t.IsEnum || typeof(Object).IsAssignableFrom(p_t))
            {
                return true;
            }
            if (p_t.IsArray || IsList(p_t))
            {
                Type l_e = p_t.IsArray ? p_t.GetElementType() : p_t.GetGenericArguments()[0];
                return (!p_t.IsArray || p_t.GetArrayRank() == 1) && !l_e.IsArray && !IsList(l_e) && Serializable(l_e);
            }
            if (p_t.Assembly == typeof(object).Assembly || typeof(Delegate).IsAssignableFrom(p_t) || p_t.ContainsGenericParameters)
            {
                return false;
            }
            bool l_marked = p_t.IsDefined(typeof(SerializableAttribute), false);
            return p_t.IsValueType ? p_t.Namespace == "UnityEngine" || l_marked : l_marked && !p_t.IsAbstract;
        }

        static object Copy(object p_value, Dictionary<Object, Object> p_map, int p_depth)
        {
            switch (p_value)
            {
                // A null field of a serializable plain class stays null in the copy here; Unity's
                // serializer does not keep null for such classes and gives the copy a new default
                // instance.
                case null:
                    return null;
                case Object l_o:
                    return p_map.TryGetValue(l_o, out Object l_m) ? l_m : l_o;
                case Array l_a:
                    Array l_na = Array.CreateInstance(l_a.GetType().GetElementType(), l_a.Length);
                    for (int l_i = 0; l_i < l_a.Length; l_i++)
                    {
                        l_na.SetValue(Copy(l_a.GetValue(l_i), p_map, p_depth), l_i);
                    }
                    return l_na;
                case IList l_l when IsList(p_value.GetType()):
                    IList l_nl = (IList)Activator.CreateInstance(p_value.GetType());
                    foreach (object l_e in l_l)
                    {
                        l_nl.Add(Copy(l_e, p_map, p_depth));
                    }
                    return l_nl;
            }
            Type l_t = p_value.GetType();
            if (l_t.IsValueType || l_t == typeof(string))
            {
                return p_value;
            }
            // Plain objects nested more than eight levels under a component become null here (an
            // object is made only for depths 0 to 7); Unity's serializer stops at a depth limit of
            // ten.
            if (p_depth > 7)
            {
                return null;
            }
            object l_n = l_t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                ? Activator.CreateInstance(l_t, true) : RuntimeHelpers.GetUninitializedObject(l_t);
            CopyFields(p_value, l_n, p_map, p_depth + 1);
            return l_n;
        }

        static void CopyFields(object p_from, object p_to, Dictionary<Object, Object> p_map, int p_depth)
        {
            foreach (FieldInfo l_f in SerializedFields(p_from.GetType()))
            {
                l_f.SetValue(p_to, Copy(l_f.GetValue(p_from), p_map, p_depth));
            }
        }

        // A new object per object of the tree (not yet woken), with its components made fresh.
        static GameObject CopyTree(GameObject p_src, Dictionary<Object, Object> p_map)
        {
            GameObject l_g = new GameObject(p_src.m_Name) { tag = p_src.tag, layer = p_src.layer };
            l_g.m_ActiveSelf = p_src.m_ActiveSelf;
            RectTransform l_from = (RectTransform)p_src.transform, l_to = (RectTransform)l_g.transform;
            l_to.localPosition = l_from.localPosition;
            l_to.localRotation = l_from.localRotation;
            l_to.localScale = l_from.localScale;
            l_to.anchorMin = l_from.anchorMin;
            l_to.anchorMax = l_from.anchorMax;
            l_to.pivot = l_from.pivot;
            l_to.sizeDelta = l_from.sizeDelta;
            p_map[p_src] = l_g;
            p_map[l_from] = l_to;
            foreach (Component l_c in p_src.m_Components.Where(c => !(c is Transform) && !c.m_Destroyed))
            {
                Component l_n = (Component)Activator.CreateInstance(l_c.GetType(), true);
                l_g.Attach(l_n);
                if (l_n is Behaviour l_b)
                {
                    l_b.m_Enabled = ((Behaviour)l_c).m_Enabled;
                }
                if (l_n is MonoBehaviour l_mb)
                {
                    EngineHost.s_Behaviours.Add(l_mb);
                }
                p_map[l_c] = l_n;
            }
            foreach (Transform l_child in p_src.transform.m_Children)
            {
                CopyTree(l_child.gameObject, p_map).transform.SetParent(l_to, false);
            }
            return l_g;
        }

        internal static Object Instantiate(Object p_original, Transform p_parent, bool p_worldStays, Vector3? p_pos, Quaternion? p_rot)
        {
            if (p_original == null)
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            GameObject l_src = p_original as GameObject ?? (p_original as Component)?.gameObject;
            if (l_src == null)
            {
                Object l_asset = p_original is Material l_mat ? new Material(l_mat) : p_original.CloneAsset();
                l_asset.m_Name = p_original.m_Name + "(Clone)";
                return l_asset;
            }
            Dictionary<Object, Object> l_map = new Dictionary<Object, Object>();
            GameObject l_copy = CopyTree(l_src, l_map);
            l_copy.m_Name += "(Clone)";
            foreach (var l_kv in l_map.Where(kv => kv.Key is Component && !(kv.Key is Transform)).ToArray())
            {
                CopyFields(l_kv.Key, l_kv.Value, l_map, 0);
            }
            Transform l_t = l_copy.transform;
            if (p_pos.HasValue)
            {
                l_t.position = p_pos.Value;
                l_t.rotation = p_rot.Value;
                l_t.SetParent(p_parent, true);
            }
            else if (p_parent != null && !p_worldStays)
            {
                l_t.SetParent(p_parent, false);
            }
            else
            {
                l_t.position = l_src.transform.position;
                l_t.rotation = l_src.transform.rotation;
                l_t.SetParent(p_parent, true);
            }
            if (l_copy.activeInHierarchy)
            {
                EngineHost.Activate(l_copy);
            }
            return l_map[p_original];
        }
    }
}
