/*
 * A ModalBox that shows either a waiting image or a message. When given a positive duration, it
 * counts down whole seconds in a coroutine, can display the remaining count, and then closes
 * itself. Closing stops the countdown, runs the loading callback and then the destroy callback,
 * and destroys the object. IgnoreCallFNClose skips the loading callback. Awake records the
 * dialog's default size, which UpdateResize uses.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;

public class LoadingBox : ModalBox
{

    public Image LoadingPrograss;
    public float MaxLoadingSec;

    protected Action<LoadingBox> m_LoadingCallFN;
    public  Text SecText;

    public Image MessageBG;

    protected bool m_ISTimeOver = false;

    /// <summary>
    /// One cached one-second wait object is reused for every tick.
    /// </summary>
    WaitForSeconds m_LoadingCoroutineSeconds = new WaitForSeconds(1.0f);
    public Image WaitingBGImg;

    protected bool m_SecTextFlag = true;

    public bool ISTimeOver
    {
        get
        {
            return m_ISTimeOver;
        }
    }

    /// <summary>
    /// The countdown is stopped first, and each callback is cleared after it runs, so each callback
    /// fires at most once.
    /// </summary>
    public override void Close()
    {
        if (m_LoadinCoroutine != null)
        {
            StopCoroutine(m_LoadinCoroutine);
            m_LoadinCoroutine = null;
        }

        if (m_LoadingCallFN != null)
        {
            m_LoadingCallFN(this);
            m_LoadingCallFN = null;
        }

        if (m_DestroyCallFN != null)
        {
            m_DestroyCallFN(this);
            m_DestroyCallFN = null;
        }

        Destroy(gameObject);
    }

    /// <summary>
    /// Same teardown as Close, except the loading callback is dropped without being invoked; the
    /// destroy callback still runs.
    /// </summary>
    public override void IgnoreCallFNClose()
    {
        if (m_LoadinCoroutine != null)
        {
            StopCoroutine(m_LoadinCoroutine);
            m_LoadinCoroutine = null;
        }

        if (m_LoadingCallFN != null)
        {
            m_LoadingCallFN = null;
        }

        if (m_DestroyCallFN != null)
        {
            m_DestroyCallFN(this);
            m_DestroyCallFN = null;
        }

        Destroy(gameObject);
    }

    public override void DefaultCloseEvent()
    {
        Close();
    }

    public override void SetMessage(string p_msg, string p_title)
    {
    }

    public void Show(string p_msg, float p_loadingSec, bool p_isimg = true, System.Action<LoadingBox> p_callFN = null, bool p_secFlag = true)
    {
        MaxLoadingSec = p_loadingSec;

        Message.text = p_msg;
        m_LoadingCallFN = p_callFN;

        // The duration is truncated to whole seconds, so 2.7 gives two ticks. A value between 0
        // and 1 passes the positive check below but counts zero and closes on the coroutine's
        // first run.
        m_CountSecCount = (int)p_loadingSec;

        m_SecTextFlag = p_secFlag;

        m_ISTimeOver = false;

        if (p_loadingSec > 0)
        {
            StartLoadingPrograss();
        }
        else
        {
            SecText.gameObject.SetActive(false);
        }

        // When p_isimg is true, the waiting image shows and the message and its background are
        // hidden; when false, the reverse.
        WaitingBGImg.gameObject.SetActive(p_isimg);
        Message.gameObject.SetActive(!p_isimg);
        MessageBG.gameObject.SetActive(!p_isimg);
    }

    protected void TimerSecOverCallFN()
    {
        if (m_LoadingCallFN != null)
        {
            m_LoadingCallFN(this);
            m_LoadingCallFN = null;
        }
    }

    protected void StartLoadingPrograss()
    {
        if (m_SecTextFlag == false)
        {
            SecText.gameObject.SetActive(false);
        }

        // Unity cannot start a coroutine on an inactive object, so this branch only logs.
        if (gameObject.activeInHierarchy)
        {
            m_LoadinCoroutine = StartCoroutine(StartLoadingCoroutine());
            m_ISStartCoroutine = true;
        }
        else
        {
            Debug.Log("<color=#800000ff> //// LoadingBox Progress Start Call : </color>", null);
        }
    }


    protected int m_CountSecCount;

    /// <summary>
    /// Reactivates SecText in case Show or the flag check hid it.
    /// </summary>
    public void UpdateSecText(string p_val)
    {
        if (SecText.gameObject.activeSelf == false)
            SecText.gameObject.SetActive(true);

        SecText.text = p_val;
    }


    /// <summary>
    /// The count text is updated before each one-second wait, so 3 shows 3, 2, 1. After the third
    /// second it sets time-over and closes. The coroutine handle is cleared first so Close does not
    /// stop the coroutine that is calling it.
    /// </summary>
    IEnumerator StartLoadingCoroutine()
    {
        int CurTimeVal = m_CountSecCount;



        while (CurTimeVal > 0)
        {
            if (m_SecTextFlag)
            {
                SecText.text = CurTimeVal.ToString();
            }

            yield return m_LoadingCoroutineSeconds;
            --CurTimeVal;
        }

        m_LoadinCoroutine = null;
        m_ISTimeOver = true;

        Close();
        yield break;
    }



    float m_MessageFontSize = 25.0f;

    /// <summary>
    /// Height is the message's preferred height capped at MaxHeightSize, plus the fixed height from
    /// Awake; width stays WidthSize. For example, with a cap of 300, a preferred height of 120 and
    /// a fixed height of 80, the result is 200.
    /// </summary>
    public void UpdateResize()
    {
        if (MaxHeightSize >= Message.preferredHeight)
        {
            Vector2 resizeVal = new Vector2(WidthSize, Message.preferredHeight + m_MessageDefaultHeight);
            DialogRect.sizeDelta = resizeVal;
        }
        else
        {
            Vector2 resizeVal = new Vector2(WidthSize, MaxHeightSize + m_MessageDefaultHeight);
            DialogRect.sizeDelta = resizeVal;
        }
    }

    float m_MessageDefaultHeight;
    Rect m_DefaultRect;


    void Awake()
    {
        DialogRect = transform as RectTransform;
        m_MessageFontSize = Message.fontSize;
        m_DefaultRect = DialogRect.rect;
        // A 200-high dialog with a 25-point font leaves 175, which is the amount UpdateResize adds
        // to the message height.
        m_MessageDefaultHeight = m_DefaultRect.height - m_MessageFontSize;
    }

    bool m_ISStartCoroutine = false;
    Coroutine m_LoadinCoroutine;
    void Start()
    {
        if (m_ISStartCoroutine)
        {
            Debug.Log("<color=#800000ff> ////  LoadingBox Progress Start Call >>> : </color>", null);
            m_LoadinCoroutine = StartCoroutine(StartLoadingCoroutine());
            m_ISStartCoroutine = false;
        }
    }
}
