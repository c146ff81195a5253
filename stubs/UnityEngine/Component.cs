// Stand-in for UnityEngine.Component and Behaviour: parts of a GameObject; a Behaviour can be enabled.
using System;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject m_GameObject;

        public GameObject gameObject => m_GameObject;
        public Transform transform => m_GameObject.transform;
        public string tag { get { return m_GameObject.tag; } set { m_GameObject.tag = value; } }
        public bool CompareTag(string p_tag) => m_GameObject.CompareTag(p_tag);

        public Component GetComponent(Type p_type) => m_GameObject.GetComponent(p_type);
        public T GetComponent<T>() => m_GameObject.GetComponent<T>();
        public T[] GetComponents<T>() => m_GameObject.GetComponents<T>();
        public T GetComponentInChildren<T>(bool p_includeInactive = false) => m_GameObject.GetComponentInChildren<T>(p_includeInactive);
        public T[] GetComponentsInChildren<T>(bool p_includeInactive = false) => m_GameObject.GetComponentsInChildren<T>(p_includeInactive);
        public T GetComponentInParent<T>() => m_GameObject.GetComponentInParent<T>();

        public void SendMessage(string p_method, object p_value = null, SendMessageOptions p_options = SendMessageOptions.RequireReceiver) => m_GameObject.SendMessage(p_method, p_value, p_options);
        public void SendMessage(string p_method, SendMessageOptions p_options) => m_GameObject.SendMessage(p_method, null, p_options);
    }

    public class Behaviour : Component
    {
        internal bool m_Enabled = true;

        public bool enabled
        {
            get { return m_Enabled; }
            set
            {
                if (value != m_Enabled)
                {
                    m_Enabled = value;
                    EngineHost.EnabledChanged(this);
                }
            }
        }

        public bool isActiveAndEnabled => m_Enabled && gameObject.activeInHierarchy;
    }
}
