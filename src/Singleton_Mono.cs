using UnityEngine;

/// <summary>
/// Base of the game's managers. GetI is the scene's instance, or a new one on a GameObject named
/// after T; instance is the live one or null. Subclasses keep their own private Awake, so the
/// instance is found when asked for, not registered in an Awake.
/// </summary>
public class Singleton_Mono<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T m_Instance;

    public static T GetI
    {
        get { return FindInstance(true, false); }
    }

    public static T instance
    {
        get { return FindInstance(false, false); }
    }

    // A destroyed instance compares equal to null, so it is looked up again.
    protected static T FindInstance(bool p_create, bool p_keep)
    {
        if (m_Instance == null)
        {
            m_Instance = FindObjectOfType<T>();
            if (m_Instance == null && p_create)
            {
                m_Instance = new GameObject(typeof(T).Name).AddComponent<T>();
            }
            if (m_Instance != null && p_keep)
            {
                DontDestroyOnLoad(m_Instance.gameObject);
            }
        }
        return m_Instance;
    }
}
