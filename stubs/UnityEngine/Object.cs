// Stand-in for UnityEngine.Object: the base of every engine object; reads as null once destroyed.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        static int s_NextId;
        int m_Id = --s_NextId;
        internal bool m_Destroyed;
        internal string m_Name = "";

        public string name
        {
            get { return this is Component l_c ? l_c.gameObject.m_Name : m_Name; }
            set { if (this is Component l_c) l_c.gameObject.m_Name = value; else m_Name = value; }
        }


        internal Object CloneAsset()
        {
            Object l_o = (Object)MemberwiseClone();
            l_o.m_Id = --s_NextId;
            return l_o;
        }
        public override int GetHashCode() => m_Id;
        public override bool Equals(object p_other) => p_other is Object l_o ? this == l_o : p_other == null && m_Destroyed;
        public override string ToString() => name + " (" + GetType().FullName + ")";

        static bool IsNull(Object p_o) => ReferenceEquals(p_o, null) || p_o.m_Destroyed;
        public static bool operator ==(Object a, Object b) => IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object p_o) => !IsNull(p_o);

        // Destroy takes effect at the end of the frame (or after p_t seconds).
        public static void Destroy(Object p_obj, float p_t = 0) { if (!IsNull(p_obj)) EngineHost.QueueDestroy(p_obj, p_t); }
        public static void DestroyObject(Object p_obj, float p_t = 0) => Destroy(p_obj, p_t);
        /// <summary>
        /// Does nothing in this stub; in Unity it keeps the object (or its root GameObject) alive
        /// across scene loads.
        /// </summary>
        public static void DontDestroyOnLoad(Object p_obj) { }

        public static Object Instantiate(Object p_original) => Cloner.Instantiate(p_original, null, false, null, null);
        public static Object Instantiate(Object p_original, Vector3 p_pos, Quaternion p_rot) => Cloner.Instantiate(p_original, null, true, p_pos, p_rot);
        public static T Instantiate<T>(T p_original) where T : Object => (T)Instantiate((Object)p_original);
        public static T Instantiate<T>(T p_original, Vector3 p_pos, Quaternion p_rot) where T : Object => (T)Instantiate((Object)p_original, p_pos, p_rot);

        // Live components of the type on active objects, in creation order.
        static IEnumerable<Object> FindAll(Type p_type) =>
            EngineHost.s_Objects.ToArray().Where(g => !g.m_Destroyed && g.activeInHierarchy)
                .SelectMany(g => p_type == typeof(GameObject) ? new Object[] { g } : g.m_Components.Where(c => p_type.IsInstanceOfType(c)).Cast<Object>());

        public static Object FindObjectOfType(Type p_type) => FindAll(p_type).FirstOrDefault();
        public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));
        public static Object[] FindObjectsOfType(Type p_type) => FindAll(p_type).ToArray();
        public static T[] FindObjectsOfType<T>() where T : Object => FindAll(typeof(T)).Cast<T>().ToArray();
    }
}
