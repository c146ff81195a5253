/*
 * Fades a full-screen color overlay that OnGUI draws from a 1×1 texture. StartFade stores the
 * target and a per-second color change and disables the EventSystem. Each Repaint then steps the
 * overlay color until it lands on the target. While alpha is above 0 the overlay is drawn; once
 * alpha reaches 0, a disabled EventSystem is re-enabled and OnGUI goes idle. The goto methods set
 * a start color before fading.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class csCameraFade : MonoBehaviour
{  
 
    private Texture2D m_FadeTexture;
    private GUIStyle m_BackgroundStyle = new GUIStyle();

    public EventSystem EventEnable;

    public Color m_CurrentScreenOverlayColor = new Color(1, 1, 1, 0);
    public Color m_TargetScreenOverlayColor = new Color(1, 1, 1, 1);
    private Color m_DeltaColor = new Color(0, 0, 0, 0);
    public int m_FadeGUIDepth = -1000;
    /// <summary>
    /// True means idle and OnGUI returns at once; it starts true, so nothing draws before the first
    /// StartFade.
    /// </summary>
    private bool fadeCheck = true;

    void Awake()
    { 
        m_FadeTexture = new Texture2D(1, 1);
        m_BackgroundStyle.normal.background = m_FadeTexture;
     
    }

    void OnGUI()
    {
        if (fadeCheck)
            return; 

        // Steps only on Repaint because OnGUI runs several times per frame, and stepping on every
        // event would speed the fade up.
        if (Event.current.type == EventType.Repaint && m_CurrentScreenOverlayColor != m_TargetScreenOverlayColor)
        {
            // Snaps to the target when the remaining alpha gap is under one frame's step; for
            // example, a delta of 1 per second at 60 fps gives a step of about 0.017.
            if (Mathf.Abs(m_CurrentScreenOverlayColor.a - m_TargetScreenOverlayColor.a) < Mathf.Abs(m_DeltaColor.a) * Time.deltaTime)
            {
                m_CurrentScreenOverlayColor = m_TargetScreenOverlayColor;
                SetScreenOverlayColor(m_CurrentScreenOverlayColor);
                m_DeltaColor = new Color(0, 0, 0, 0);
            }
            else
            {
                SetScreenOverlayColor(m_CurrentScreenOverlayColor + m_DeltaColor * Time.deltaTime);
            }
        }

        if (m_CurrentScreenOverlayColor.a > 0)
        {
            GUI.depth = m_FadeGUIDepth;
            GUI.Label(new Rect(-10, -10, Screen.width + 10, Screen.height + 10), m_FadeTexture, m_BackgroundStyle);
        }
        else
        {
            // After a fade to full alpha the overlay keeps drawing and input stays off; only
            // reaching alpha 0 restores the EventSystem.
            if (!EventEnable.enabled)
            {
                EventEnable.enabled = true;
                fadeCheck = true;
            }
        }
    }

    public void SetScreenOverlayColor(Color newScreenOverlayColor)
    {
        m_CurrentScreenOverlayColor = newScreenOverlayColor;
        m_FadeTexture.SetPixel(0, 0, m_CurrentScreenOverlayColor);
        m_FadeTexture.Apply();
    }

    public void StartFade(Color newScreenOverlayColor, float fadeDuration)
    {
        fadeCheck = false;
        EventEnable.enabled = false;
        if (fadeDuration <= 0)
        {
            SetScreenOverlayColor(newScreenOverlayColor);
        }
        else
        {
            m_TargetScreenOverlayColor = newScreenOverlayColor;
            // Change per second, computed from the current color, so a 1 s fade from alpha 0 to 1
            // gives an alpha delta of 1.
            m_DeltaColor = (m_TargetScreenOverlayColor - m_CurrentScreenOverlayColor) / fadeDuration;
        }

    }
    public void gotoBlackFull(float fTime = 1)
    { 
        SetScreenOverlayColor(new Color(0, 0, 0, 0));
        StartFade(new Color(0, 0, 0, 1), fTime);

        csStatic.instance.selectStadium1ByRandom();
          
    }

    public void gotoWhiteFull(float fTime = 1)
    {
        SetScreenOverlayColor(new Color(1, 1, 1, 0));
        StartFade(new Color(1, 1, 1, 1), fTime);

    }

    public void gotoWhiteEmpty(float fTime = 1)
    { 

        SetScreenOverlayColor(new Color(1, 1, 1, 1));
        StartFade(new Color(1, 1, 1, 0), fTime);

    }

    public void gotoBlackEmpty(float fTime = 1)
    {
        SetScreenOverlayColor(new Color(0, 0,0, 1));
        StartFade(new Color(0, 0, 0, 0), fTime);
          
    }
}
