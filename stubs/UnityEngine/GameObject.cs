// Stand-in for UnityEngine.GameObject: a named holder of components in the transform hierarchy.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_Components = new List<Component>();
        internal bool m_ActiveSelf = true;
        Transform m_Transform;

        public GameObject() : this("New Game Object") { }

        public GameObject(string p_name, params Type[] p_components)
        {
            m_Name = p_name;
            // Every object carries a RectTransform, so UI scripts find one wherever they look.
            m_Transform = new RectTransform();
            Attach(m_Transform);
            EngineHost.s_Objects.Add(this);
            foreach (Type l_t in p_components)
            {
                AddComponent(l_t);
            }
        }

        public Transform transform => m_Transform;
        public GameObject gameObject => this;
        public string tag { get; set; } = "Untagged";
        public int layer { get; set; }
        public bool activeSelf => m_ActiveSelf;
        public bool activeInHierarchy => m_ActiveSelf && !m_Destroyed && (m_Transform.m_Parent == null || m_Transform.m_Parent.gameObject.activeInHierarchy);
        /// <summary>
        /// Any string is compared as it stands here, while Unity logs an error when the tag is not
        /// defined in its tag list.
        /// </summary>
        public bool CompareTag(string p_tag) => tag == p_tag;

        public void SetActive(bool value)
        {
            if (value == m_ActiveSelf)
            {
                return;
            }
            bool l_was = activeInHierarchy;
            m_ActiveSelf = value;
            EngineHost.ActiveChanged(this, l_was);
        }

        internal void Attach(Component p_c)
        {
            p_c.m_GameObject = this;
            m_Components.Add(p_c);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type p_type)
        {
            if (typeof(Transform).IsAssignableFrom(p_type))
            {
                return m_Transform;
            }
            foreach (RequireComponent l_req in p_type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                foreach (Type l_t in new[] { l_req.m_Type0, l_req.m_Type1, l_req.m_Type2 })
                {
                    if (l_t != null && GetComponent(l_t) == null)
                    {
                        AddComponent(l_t);
                    }
                }
            }
            // No DisallowMultipleComponent check is made, so a second instance of such a type is
            // always added, where Unity refuses it and returns null.
            Component l_c = (Component)Activator.CreateInstance(p_type, true);
            Attach(l_c);
            EngineHost.Added(l_c);
            return l_c;
        }

        public Component GetComponent(Type p_type) => m_Components.FirstOrDefault(c => !c.m_Destroyed && p_type.IsInstanceOfType(c));
        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
        public Component[] GetComponents(Type p_type) => m_Components.Where(c => !c.m_Destroyed && p_type.IsInstanceOfType(c)).ToArray();
        public T[] GetComponents<T>() => GetComponents(typeof(T)).Cast<T>().ToArray();

        // The object and its descendants, depth first.
        internal IEnumerable<GameObject> Subtree()
        {
            yield return this;
            foreach (Transform l_child in m_Transform.m_Children.ToArray())
            {
                foreach (GameObject l_g in l_child.gameObject.Subtree())
                {
                    yield return l_g;
                }
            }
        }

        IEnumerable<Component> InChildren(Type p_type, bool p_inactive) =>
            Subtree().Where(g => p_inactive || g.activeInHierarchy).SelectMany(g => g.GetComponents(p_type));

        public T GetComponentInChildren<T>(bool p_includeInactive = false) => (T)(object)InChildren(typeof(T), p_includeInactive).FirstOrDefault();
        public T[] GetComponentsInChildren<T>(bool p_includeInactive = false) => InChildren(typeof(T), p_includeInactive).Cast<T>().ToArray();

        public T GetComponentInParent<T>()
        {
            for (Transform l_t = m_Transform; l_t != null; l_t = l_t.m_Parent)
            {
                Component l_c = l_t.gameObject.activeInHierarchy ? l_t.gameObject.GetComponent(typeof(T)) : null;
                if (l_c != null)
                {
                    return (T)(object)l_c;
                }
            }
            return default(T);
        }

        // Calls the named method on every behaviour of this object (as Unity's messages do).
        public void SendMessage(string p_method, object p_value = null, SendMessageOptions p_options = SendMessageOptions.RequireReceiver)
        {
            bool l_found = false;
            // Behaviours on an inactive object get the message here too, while Unity sends no
            // messages to inactive objects.
            foreach (MonoBehaviour l_b in m_Components.OfType<MonoBehaviour>().ToArray())
            {
                l_found |= EngineHost.CallMessage(l_b, p_method, p_value);
            }
            if (!l_found && p_options == SendMessageOptions.RequireReceiver)
            {
                Debug.LogError("SendMessage " + p_method + " has no receiver!");
            }
        }

        public void SendMessage(string p_method, SendMessageOptions p_options) => SendMessage(p_method, null, p_options);

        // No mesh or collider is simulated: a primitive is a named object.
        public static GameObject CreatePrimitive(PrimitiveType p_type) => new GameObject(p_type.ToString());
    }

    public enum PrimitiveType { Sphere, Capsule, Cylinder, Cube, Plane, Quad }
    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
}
