/*
 * Builds a modal message dialog with up to three buttons on top of ModalBox. Show registers a
 * back-key handler, fills the title and message, wires and lays out the buttons for the chosen
 * MessageBoxButtons, and sets the panel height from the message text. The buttons, the X button
 * and the back key each write m_Result and then call Close. Close unregisters the back key, hands
 * m_Result to the finish callback, runs the destroy callback, plays the shrink tween and destroys
 * the object once the tween duration has passed. An optional coroutine counts down on the OK label
 * and closes the box when it reaches zero.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class MessageBox : ModalBox
{
    [Header("기본")]
    public RectTransform GuideButtonRect;
    /// <summary>
    /// Shown only when Show receives p_ISClose true. UpdatButtons gives it a listener that closes
    /// with a result that depends on the layout.
    /// </summary>
    public Button CloseXBTN;

    [Header("가이드버턴")]
    [Header("확장버턴")]
    public Button OKButtonType;
    public Button CancelButtonType;
    public Button IgnorButtonType;

    /// <summary>
    /// The value handed to the finish callback. Show sets it to p_defaultCloseEvent; a button
    /// click, the X button or the back key overwrites it just before Close.
    /// </summary>
    private DialogResult m_Result;

    // 다이얼로그 영역 확장을 하기 위한 기본 텍스트 높이
    private float m_MessageDefaultHeight = 0;

    // 최소 영역 높이 
    public float MinHeight = 150;

    // 기본 버튼별 텍스트 
    public string[] m_BtnLabel = { DialogResult.Yes.ToString(), DialogResult.No.ToString(), DialogResult.OK.ToString(), DialogResult.Cancel.ToString(), DialogResult.Abort.ToString(), DialogResult.Retry.ToString(), DialogResult.Ignore.ToString() };

    // 버턴 사이즈 
    public Vector2 BTNDefaultSize = new Vector2(131, 57f);
    /// <summary>
    /// Used only by the AbortRetryIgnore branch of RepositionButtons, and only when a slot's width
    /// differs from BTNDefaultSize.
    /// </summary>
    public Vector2 BTN_3BTNSize = new Vector2(120, 57f);

    // 최초 메세지 폰트사이즈 
    float m_MessageFontSize = 25f;

    // 최초 다이얼로그 사이즈
    Rect m_DefaultRect = new Rect();

    /// <summary>
    /// Static, so one replacement affects every MessageBox. The default returns the text unchanged.
    /// UpdatButtons passes each button label through it when the box is shown, so later
    /// replacements affect only boxes shown afterwards.
    /// </summary>
    public static Func<string, string> Localize = (string sourceString) => sourceString;

    /// <summary>
    /// Changes the text stored for one result. It takes effect on the next Show, because labels are
    /// read when the buttons are wired.
    /// </summary>
    public void SetButtonLabel(DialogResult p_type, string p_label)
    {
        // Indexes m_BtnLabel by the enum's integer value, so the array order must match those
        // values. A value outside 0..6 throws IndexOutOfRangeException.
        m_BtnLabel[(int)p_type] = p_label;
    }

    #region Show 일반 팝업창 호출
    /// <summary>
    ///  일반 팝업창 호출
    ///  최대 사이즈 : Min : 퍼센트 or Width Min, Max + 기본 Title, TXT Size , and Width, Height
    /// </summary>
    /// <param name="p_msg">메세지</param>
    /// <param name="p_title">Title(Null Or Empty String 호출시 Default 값이 출력됨.)</param>
    /// <param name="p_callFN">창닫힐때 호출 되는 Callback FN</param>
    /// <param name="p_type">창 버턴 타입</param>
    /// <param name="p_defaultCloseEvent">Default 창 닫힐때 결과</param>
    /// <param name="p_ISClose">On, Off : Modal BOX Close 유무</param>
    public void Show(string p_msg, string p_title = null, Action<DialogResult> p_callFN = null, MessageBoxButtons p_type = MessageBoxButtons.OK, DialogResult p_defaultCloseEvent = DialogResult.Cancel, bool p_ISClose = false)
    {
        // Registered before anything else, so a back-key press while the box is up resolves as
        // Cancel. Close and IgnoreCallFNClose remove it again.
        RegistBackEvent_MessageBox();

        // Also needed for StartCoroutineDialogBox, because Unity cannot start a coroutine on an
        // inactive object.
        if( !this.gameObject.activeSelf )
        {
            this.gameObject.SetActive(true);
        }

        // Replaces any earlier callback. Close calls it once with m_Result and then clears it.
        m_FinishCallFN = p_callFN;

        // Must come before UpdateResize, which reads Message.preferredHeight of the new text.
        SetMessage(p_msg, p_title);

        UpdatButtons(p_type);

        // Assigned after the buttons are wired. The listeners only write m_Result when clicked, so
        // this value stands until then. Example: Show(..., DialogResult.Cancel) followed by
        // DefaultCloseEvent reports Cancel.
        m_Result = p_defaultCloseEvent;

        UpdateResize();

        // Only toggles visibility. The listener was already attached by UpdatButtons whether or
        // not the button is shown.
        CloseXBTN.gameObject.SetActive(p_ISClose);

    }
    #endregion Show 일반 팝업창 호출 다른 

    #region SetButton 버턴 설정
    ///<summary>
    ///버턴 설정
    ///</summary>
    protected void SetButton(Button p_btn, string p_label, UnityEngine.Events.UnityAction p_callfn)
    {
        // SetLabel comes from elsewhere in the program and sets the button's text.
        p_btn.SetLabel(p_label);
        // AddListener appends, so any listeners already on the button stay registered alongside
        // this one.
        p_btn.onClick.AddListener( p_callfn );
    }
    #endregion SetButton 버턴 설정

    #region CreateButton 버턴 추가
    ///<summary>
    ///버턴 추가 
    ///</summary>
    protected Button CreateButton(GameObject p_cloneBTN, string label, UnityEngine.Events.UnityAction p_target)
    {
        GameObject newObject = UnityEngine.Object.Instantiate(p_cloneBTN);
        // Passing false for worldPositionStays keeps the template's local layout values. The clone
        // therefore sits in the same container as the template.
        newObject.transform.SetParent(p_cloneBTN.transform.parent, false);
        
        // Event 등록
        newObject.GetComponentInChildren<Text>().text = label;
        // Every clone gets its own listener. The template's existing listeners are copied by
        // Instantiate only if they were set up persistently in the editor.
        newObject.GetComponent<Button>().onClick.AddListener( p_target );

        // 등록된 버턴 
        Button eventBTN = newObject.GetComponent<Button>();

        return eventBTN;
    }
    #endregion CreateButton 버턴 추가

    #region UpdatButtons 버턴활성/비활성재처리
    ///<summary>
    ///버턴활성/비활성재처리
    ///</summary>
    protected void UpdatButtons(MessageBoxButtons p_type)
    {

        // Each case closes the box on click with a result fixed by the layout. The X button
        // reports OK for OK, Cancel for OKCancel, No for YesNo, Cancel for YesNoCancel, Cancel for
        // RetryCancel and Ignore for AbortRetryIgnore. A value with no case wires nothing but
        // still reaches RepositionButtons.
        switch ( p_type )
        {
            // 확인 버턴
            case MessageBoxButtons.OK:
                SetButton(OKButtonType, Localize(m_BtnLabel[(int)DialogResult.OK]),
                    () => {
                        m_Result = DialogResult.OK;
                        Close();
                    }
                );

                CancelButtonType.gameObject.SetActive(false);
                IgnorButtonType.gameObject.SetActive(false);

                if ( null != CloseXBTN )
                {
                    CloseXBTN.onClick.AddListener(() =>
                    {
                        m_Result = DialogResult.OK;
                        Close();
                    });
                }
                break;

            // 확인 ,취소버턴
            case MessageBoxButtons.OKCancel:
                SetButton(OKButtonType, Localize(m_BtnLabel[(int)DialogResult.OK]),
                    () =>{
                            m_Result = DialogResult.OK;
                            Close();
                        }
                );

                SetButton(CancelButtonType, Localize(m_BtnLabel[(int)DialogResult.Cancel]),
                   () => {
                       m_Result = DialogResult.Cancel;
                       Close();
                   }
               );

                IgnorButtonType.gameObject.SetActive(false);

                if (null != CloseXBTN)
                {
                    CloseXBTN.onClick.AddListener(() =>
                    {
                        m_Result = DialogResult.Cancel;
                        Close();
                    });
                }
                break;

            // 예, 아니오
            case MessageBoxButtons.YesNo:
                SetButton(OKButtonType, Localize(m_BtnLabel[(int)DialogResult.Yes]),
                    () => {
                        m_Result = DialogResult.Yes;
                        Close();
                    }
                );

                SetButton(CancelButtonType, Localize(m_BtnLabel[(int)DialogResult.No]),
                   () => {
                       m_Result = DialogResult.No;
                       Close();
                   }
               );

                IgnorButtonType.gameObject.SetActive(false);

                if (null != CloseXBTN)
                {
                    CloseXBTN.onClick.AddListener(() =>
                    {
                        m_Result = DialogResult.No;
                        Close();
                    });
                }
                break;

            // 예, 아니오, 취소 버턴
            case MessageBoxButtons.YesNoCancel:
                // The slot order here is first Yes, second Cancel, third No. RepositionButtons
                // places them at x +125, -125 and 0.
                SetButton(OKButtonType, Localize(m_BtnLabel[(int)DialogResult.OK]),
                    () => {
                        m_Result = DialogResult.Yes;
                        Close();
                    }
                );

                SetButton(CancelButtonType, Localize(m_BtnLabel[(int)DialogResult.Cancel]),
                   () => {
                       m_Result = DialogResult.Cancel;
                       Close();
                   }
               );

                SetButton(IgnorButtonType, Localize(m_BtnLabel[(int)DialogResult.No]),
                   () => {
                       m_Result = DialogResult.No;
                       Close();
                   }
               );

                if (null != CloseXBTN)
                {
                    CloseXBTN.onClick.AddListener(() =>
                    {
                        m_Result = DialogResult.Cancel;
                        Close();
                    });
                }

                break;

            // 재시도, 취소
            case MessageBoxButtons.RetryCancel:
                SetButton(OKButtonType, Localize(m_BtnLabel[(int)DialogResult.Retry]),
                    () => {
                        m_Result = DialogResult.Retry;
                        Close();
                    }
                );

                SetButton(CancelButtonType, Localize(m_BtnLabel[(int)DialogResult.Cancel]),
                   () => {
                       m_Result = DialogResult.Cancel;
                       Close();
                   }
               );

                IgnorButtonType.gameObject.SetActive(false);

                if (null != CloseXBTN)
                {
                    CloseXBTN.onClick.AddListener(() =>
                    {
                        m_Result = DialogResult.Cancel;
                        Close();
                    });
                }
                break;

            // 중단,재시도,무시
            case MessageBoxButtons.AbortRetryIgnore:
                // The slot order here is first Retry, second Abort, third Ignore. They use the
                // same three positions as YesNoCancel.
                SetButton(OKButtonType, Localize(m_BtnLabel[(int)DialogResult.Retry]),
                    () => {
                        m_Result = DialogResult.Retry;
                        Close();
                    }
                );

                SetButton(CancelButtonType, Localize(m_BtnLabel[(int)DialogResult.Abort]),
                   () => {
                       m_Result = DialogResult.Abort;
                       Close();
                   }
               );

                SetButton(IgnorButtonType, Localize(m_BtnLabel[(int)DialogResult.Ignore]),
                   () => {
                       m_Result = DialogResult.Ignore;
                       Close();
                   }
               );

                if (null != CloseXBTN)
                {
                    CloseXBTN.onClick.AddListener(() =>
                    {
                        m_Result = DialogResult.Ignore;
                        Close();
                    });
                }
                break;
        }
        // 버턴 재설정 처리
        RepositionButtons(p_type);

    }
    #endregion UpdatButtons 버턴활성/비활성재처리

    #region RepositionButtons 버턴배치 재처리
    ///<summary>
    ///버턴배치 재처리
    ///</summary>
    protected void RepositionButtons(MessageBoxButtons p_type)
    {

        // Only anchoredPosition.x changes, so each button keeps the vertical position set in the
        // prefab. OK alone sits at x 0. Two-button layouts put the first slot at +90 and the
        // second at -90, and three-button layouts use +125, -125 and 0. With the default width of
        // 131, the two-button edges lie at ±24.5, leaving a 49-unit gap.
        switch ( p_type )
        {
            // 확인 버턴
            case MessageBoxButtons.OK:

                CancelButtonType.gameObject.SetActive(false);
                IgnorButtonType.gameObject.SetActive(false);

                RectTransform OkOnlyBTN = OKButtonType.transform as RectTransform;

                // Only the width is compared. The unconditional assignment that follows sets the
                // full size in any case.
                if ( OkOnlyBTN.sizeDelta.x != BTNDefaultSize.x )
                {
                    OkOnlyBTN.sizeDelta = BTNDefaultSize;
                }

                Vector2 anchoredPos1 = OkOnlyBTN.anchoredPosition;

                OkOnlyBTN.sizeDelta = BTNDefaultSize;

                // Centering relies on the button's anchors being horizontally centered on the
                // panel.
                anchoredPos1.x = 0;

                OkOnlyBTN.anchoredPosition= anchoredPos1;
                break;

            // 확인, 취소버턴
            case MessageBoxButtons.OKCancel:
                // The Cancel slot is activated only in this branch. The other layouts rely on it
                // already being active in the prefab.
                CancelButtonType.gameObject.SetActive(true);
                IgnorButtonType.gameObject.SetActive(false);

                RectTransform OKBTN2 = OKButtonType.transform as RectTransform;

                if (OKBTN2.sizeDelta.x != BTNDefaultSize.x)
                {
                    OKBTN2.sizeDelta = BTNDefaultSize;
                }

                Vector2 anchoredPos2 = OKBTN2.anchoredPosition;

                OKBTN2.sizeDelta = BTNDefaultSize;

                anchoredPos2.x = 90f;

                OKBTN2.anchoredPosition = anchoredPos2;

                RectTransform CancelBTN2 = CancelButtonType.transform as RectTransform;

                if (CancelBTN2.sizeDelta.x != BTNDefaultSize.x)
                {
                    CancelBTN2.sizeDelta = BTNDefaultSize;
                }

                Vector2 CanceledPos2 = CancelBTN2.anchoredPosition;

                CancelBTN2.sizeDelta = BTNDefaultSize;

                CanceledPos2.x = -90f;

                CancelBTN2.anchoredPosition = CanceledPos2;

                break;

            // 예, 아니오
            case MessageBoxButtons.YesNo:

                RectTransform YesBTN3 = OKButtonType.transform as RectTransform;

                if (YesBTN3.sizeDelta.x != BTNDefaultSize.x)
                {
                    YesBTN3.sizeDelta = BTNDefaultSize;
                }

                Vector2 anchoredPos3 = YesBTN3.anchoredPosition;

                YesBTN3.sizeDelta = BTNDefaultSize;

                anchoredPos3.x = 90f;

                YesBTN3.anchoredPosition = anchoredPos3;

                RectTransform NoBTN3 = CancelButtonType.transform as RectTransform;

                if (NoBTN3.sizeDelta.x != BTNDefaultSize.x)
                {
                    NoBTN3.sizeDelta = BTNDefaultSize;
                }

                Vector2 NoPos3 = NoBTN3.anchoredPosition;

                NoBTN3.sizeDelta = BTNDefaultSize;

                NoPos3.x = -90f;

                NoBTN3.anchoredPosition = NoPos3;
                break;

            // 예, 아니오, 취소
            case MessageBoxButtons.YesNoCancel:

                RectTransform YesBTN4 = OKButtonType.transform as RectTransform;

                if (YesBTN4.sizeDelta.x != BTNDefaultSize.x)
                {
                    YesBTN4.sizeDelta = BTNDefaultSize;
                }

                Vector2 anchoredPos4 = YesBTN4.anchoredPosition;

                // This branch resizes only when the width differs and never forces the height,
                // unlike the two-button branches.
                anchoredPos4.x = 125f;

                YesBTN4.anchoredPosition = anchoredPos4;

                RectTransform CancelBTN4 = CancelButtonType.transform as RectTransform;

                if (CancelBTN4.sizeDelta.x != BTNDefaultSize.x)
                {
                    CancelBTN4.sizeDelta = BTNDefaultSize;
                }

                Vector2 CanceledPos4 = CancelBTN4.anchoredPosition;

                CanceledPos4.x = -125f;

                CancelBTN4.anchoredPosition = CanceledPos4;

                RectTransform NoBTN4 = IgnorButtonType.transform as RectTransform;

                if (NoBTN4.sizeDelta.x != BTNDefaultSize.x)
                {
                    NoBTN4.sizeDelta = BTNDefaultSize;
                }

                Vector2 NoBTNPos4 = NoBTN4.anchoredPosition;

                NoBTNPos4.x = 0;

                NoBTN4.anchoredPosition = NoBTNPos4;
                break;
            // 재시도, 취소
            case MessageBoxButtons.RetryCancel:
                RectTransform OkOnlyBTN5 = OKButtonType.transform as RectTransform;

                if (OkOnlyBTN5.sizeDelta.x != BTNDefaultSize.x)
                {
                    OkOnlyBTN5.sizeDelta = BTNDefaultSize;
                }

                Vector2 anchoredPos5 = OkOnlyBTN5.anchoredPosition;

                OkOnlyBTN5.sizeDelta = BTNDefaultSize;

                anchoredPos5.x = 90f;

                OkOnlyBTN5.anchoredPosition = anchoredPos5;

                RectTransform CancelBTN5 = CancelButtonType.transform as RectTransform;

                if (CancelBTN5.sizeDelta.x != BTNDefaultSize.x)
                {
                    CancelBTN5.sizeDelta = BTNDefaultSize;
                }

                Vector2 CanceledPos5 = CancelBTN5.anchoredPosition;

                CancelBTN5.sizeDelta = BTNDefaultSize;

                CanceledPos5.x = -90f;

                CancelBTN5.anchoredPosition = CanceledPos5;
                break;

            // 중단,재시도,무시
            case MessageBoxButtons.AbortRetryIgnore:

                RectTransform YesBTN6 = OKButtonType.transform as RectTransform;

                if (YesBTN6.sizeDelta.x != BTNDefaultSize.x)
                {
                    YesBTN6.sizeDelta = BTN_3BTNSize;
                }

                Vector2 anchoredPos6 = YesBTN6.anchoredPosition;

                YesBTN6.sizeDelta = BTNDefaultSize;

                anchoredPos6.x = 125f;

                YesBTN6.anchoredPosition = anchoredPos6;

                RectTransform CancelBTN6 = CancelButtonType.transform as RectTransform;

                if (CancelBTN6.sizeDelta.x != BTNDefaultSize.x)
                {
                    CancelBTN6.sizeDelta = BTN_3BTNSize;
                }

                Vector2 CanceledPos6 = CancelBTN6.anchoredPosition;

                CancelBTN6.sizeDelta = BTNDefaultSize;

                CanceledPos6.x = -125f;

                CancelBTN6.anchoredPosition = CanceledPos6;

                RectTransform NoBTN6 = IgnorButtonType.transform as RectTransform;

                if (NoBTN6.sizeDelta.x != BTNDefaultSize.x)
                {
                    NoBTN6.sizeDelta = BTN_3BTNSize;
                }

                Vector2 NoBTNPos6 = NoBTN6.anchoredPosition;

                NoBTN6.sizeDelta = BTNDefaultSize;

                NoBTNPos6.x = 0;

                NoBTN6.anchoredPosition = NoBTNPos6;
                break;
        }

    }
    #endregion RepositionButtons 버턴배치 재처리

    #region Close 종료
    ///<summary>
    ///창 종료
    ///</summary>
    public override void Close()
    {
        // Unregistering first means a back-key press during the hide tween cannot start a second
        // Close.
        UnRegistBackEvent_MessageBox();

        if (null != m_FinishCallFN)
        {
            // Cleared right after the call, so a repeated Close reports no second result. The
            // callback runs before destruction is scheduled, so it can still read this box.
            m_FinishCallFN(m_Result);
            m_FinishCallFN = null;
        }

        if( null != m_DestroyCallFN )
        {
            // Gives the owner a chance to drop its reference to this box before it goes away.
            m_DestroyCallFN(this);
            m_DestroyCallFN = null;
        }

        HideMessageBoxTween();

        // Delayed by DurationSec so the shrink tween can finish before the object is removed.
        Destroy(this.gameObject , ModalTopCanvas.DurationSec );
    }
    #endregion Close 종료

    #region SetMessage Dialog 내용설정
    ///<summary>
    ///Dialog 내용설정
    ///</summary>
    public override void SetMessage(string p_msg, string p_title)
    {
        // Adds nothing to the base: null or empty strings leave the current title or message text
        // in place.
        base.SetMessage(p_msg, p_title);
    }
    #endregion SetMessage Dialog 내용설정

    #region UpdateResize 다이얼로그 사이즈 재처리
    ///<summary>
    ///Dialog 사이즈 재설정
    ///</summary>
    protected void UpdateResize()
    {
        // 최대사이즈가 내용크기보다 같거나 크다면
        if (MaxHeightSize >= Message.preferredHeight)
        {
            // 내용크기에 맞게 창 조절
            Vector2 v = new Vector2(WidthSize,Message.preferredHeight + m_MessageDefaultHeight);

            // Height is the text's preferred height plus the non-text height measured in Awake,
            // and width always comes from WidthSize. Example: a panel 300 high with font size 25
            // gives a base of 275. Text 120 high yields 395; text 600 high is capped at
            // MaxHeightSize 450 and yields 725.
            DialogRect.sizeDelta = v ;
        }
        else
        {
            // 최대사이즈에 맞게 창 조절
            Vector2 v = new Vector2(WidthSize, MaxHeightSize + m_MessageDefaultHeight);

            DialogRect.sizeDelta = v;
        }
    }
    #endregion UpdateResize 다이얼로그 사이즈 재처리

    #region SetPosition 다이얼로그 위치재설정
    /// <summary>
    /// Sets the panel's anchoredPosition. UpdateResize changes only sizeDelta, so a later resize
    /// does not reset this value.
    /// </summary>
    public void SetPosition(Vector2 p_pos )
    {
        DialogRect.anchoredPosition = p_pos;
    }
    #endregion SetPosition 다이얼로그 위치재설정

    #region SetSize 다이얼로그 재설정
    /// <summary>
    /// Only p_size.x is used; the height is always recomputed from the message text by
    /// UpdateResize.
    /// </summary>
    public void SetSize( Vector2 p_size )
    {
        // 다이얼로그 크기 설정 ( Ver 1.0 =Width 만 적용될 수 있도록)
        WidthSize = p_size.x;


        // 다이얼로그 확장 재조절
        UpdateResize();
    }
    #endregion SetSize 다이얼로그 재설정

    #region Awake Start 함수보다 먼저 호출
    // Start 함수보다 먼저 호출
    void Awake()
    {
        // Caches layout values before any Show call. The base height is the prefab panel height
        // minus the message font size, taken as the room outside one line of text. This works only
        // if the prefab is laid out for a single line.
        DialogRect = this.transform as RectTransform;

        // 폰트 사이즈 재설정을 위한 기본폰트사이즈 캐시

        m_MessageFontSize = Message.fontSize;

        // 캐시된 다이얼로그 사이즈
        // 다이얼로그 사이즈 변경을 위한 기본 다이얼로그 사이즈 케시 
        m_DefaultRect = DialogRect.rect;

        // 세팅된 텍스트 영역 높이 = 기본 다이얼로그 사이즈
        m_MessageDefaultHeight = m_DefaultRect.height- m_MessageFontSize;
    }
    #endregion Awake Start 함수보다 먼저 호출

    #region DefaultCloseEvent
    /// <summary>
    /// Stops a running countdown first so it cannot call Close a second time. It then closes with
    /// whatever m_Result holds, normally the default passed to Show.
    /// </summary>
    public override void DefaultCloseEvent()
    {
        StopCoroutineDialogBox();

        Close();
    }
    #endregion DefaultCloseEvent

    #region IgnoreCallFNClose
    /// <summary>
    /// Shuts the box down like Close, but drops the finish callback without calling it, so the
    /// caller receives no DialogResult. The destroy callback still runs, so the owner still learns
    /// that the box is gone.
    /// </summary>
    public override void IgnoreCallFNClose()
    {
        UnRegistBackEvent_MessageBox();

        StopCoroutineDialogBox();

        if (null != m_FinishCallFN)
        {
            m_FinishCallFN = null;
        }

        if (null != m_DestroyCallFN)
        {
            m_DestroyCallFN(this);
            m_DestroyCallFN = null;
        }

        HideMessageBoxTween();

        Destroy(this.gameObject, ModalTopCanvas.DurationSec);
    }
    #endregion IgnoreCallFNClose

    #region HideMessageBoxTween
    protected void HideMessageBoxTween()
    {
        // Durations of 0.01 s or less skip the tween. Destroy then waits only that same short
        // delay.
        if (ModalTopCanvas.DurationSec <= 0.01f )
            return;

        RectTransform _tempRTF = this.GetComponent<RectTransform>();

        // Scales the panel from 1 to HideScaleSize over DurationSec, using the canvas easing type.
        Singleton_Mono<PanelEventAniManager_Com>.GetI.SetScaleAnimation(_tempRTF, 1f, ModalTopCanvas.HideScaleSize, ModalTopCanvas.DurationSec, null, ModalTopCanvas.Easetype, true);
    }
    #endregion HideMessageBoxTween

    #region 일정 시간 뒤 지정 버턴 찍히도록
    /// <summary>
    /// Handle of the running countdown, or null when none is running. StopCoroutineDialogBox uses
    /// it, and the coroutine clears it when it finishes.
    /// </summary>
    protected Coroutine m_ShowCoroutine;
    protected int m_ShowCoroutineSecCount = 0;
    /// <summary>
    /// Duration requested by the last StartCoroutineDialogBox call, in seconds.
    /// </summary>
    protected float m_ShowCoroutineSec = 0;

    /// <summary>
    /// 일정시간 뒤 버턴 활성 
    /// </summary>
    /// <param name="p_Sec">대기시간</param>
    public void StartCoroutineDialogBox( float p_Sec )
    {
        // Stopping first ensures at most one countdown runs per box.
        StopCoroutineDialogBox();

        m_ShowCoroutineSec = p_Sec;

        m_ShowCoroutine = StartCoroutine( ShowCoroutineDialogBox() );
    }
    IEnumerator ShowCoroutineDialogBox()
    {
        // Read straight from m_BtnLabel, without Localize, so the countdown text may differ from
        // the label shown by UpdatButtons.
        string oklabel = m_BtnLabel[(int)DialogResult.OK];

        // Truncated to whole seconds. For example, 3.7 shows OK(3), OK(2) and OK(1) one second
        // apart and then closes about 3 s after the start. Any value below 1 skips the loop, so
        // Close runs synchronously inside StartCoroutineDialogBox.
        int seccount = (int)m_ShowCoroutineSec;

        string tempstr = string.Empty;

        Text label = OKButtonType.GetComponentInChildren<Text>();

        // Without a Text child, the coroutine only waits the full time and ends without closing
        // the box.
        if( null == label )
        {
            Debug.LogErrorFormat(" OKButton Label Null Data : ");

            yield return new WaitForSeconds(m_ShowCoroutineSec);

            m_ShowCoroutine = null;

            yield break;
        }

        for (int i = seccount; i > 0; --i )
        {
            tempstr = string.Format("{0}({1})", oklabel, i);

            OKButtonType.SetLabel(tempstr);

            yield return new WaitForSeconds(1f);
        }

        // Reports the current m_Result, which is the Show default unless something overwrote it
        // first.
        Close();

        m_ShowCoroutine = null;
    }

    public void StopCoroutineDialogBox()
    {
        if ( null != m_ShowCoroutine)
        {
            StopCoroutine(m_ShowCoroutine);

            m_ShowCoroutine = null;
        }
    }
    #endregion 일정 시간 뒤 지정 버턴 찍히도록

    #region MessageBox - 빽버턴 처리
    public void RegistBackEvent_MessageBox()
    {
        // Each call adds one registration, and each Show makes one call.
        Singleton_Mono_NotDestroy<BackKeyEventManager>.GetI.AddBackCallFN(_On_CallBackEvent_MessageBox);
    }

    public void UnRegistBackEvent_MessageBox()
    {
        Singleton_Mono_NotDestroy<BackKeyEventManager>.GetI.RemoveBackCallFN(_On_CallBackEvent_MessageBox);
    }

    /// <summary>
    /// The index from the manager is ignored. The back key always resolves as Cancel, whatever
    /// buttons are shown.
    /// </summary>
    protected void _On_CallBackEvent_MessageBox(int p_index)
    {
        m_Result = DialogResult.Cancel;

        Close();
    }

    #endregion MessageBox - 빽버턴 처리
}
