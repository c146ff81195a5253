/*
 * Lets pointer raycasts hit this UI element until Start runs, then makes it ignore them.
 */
using UnityEngine;
    using UnityEngine.UI;

public class IgnoreRaycast : MonoBehaviour, ICanvasRaycastFilter
{
    bool m_ISRayCast = true;


    public bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera)
    {
        return m_ISRayCast;
    }

    void Start()
    {
        m_ISRayCast = false;
    }
}
