/*
 * Manages three stacked layers of modal boxes on one canvas: default message boxes, background
 * message boxes with their own dimmer, and top boxes (message and loading) with a top dimmer.
 * Every static Show method follows the same path. It clones a prefab held by the ModalTopCanvas
 * returned by GetI, activates and fills the clone, parents it under that layer's container, and
 * registers the layer's CallRemove method through DestroyCallFN. It then adds the clone to the
 * layer's list, so only the newest box in each list stays active and closing it re-reveals the one
 * beneath.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

//공용,일반모달창이 뜨는 캔버스, 최상의 캔버스에 무조건 있어야될때에 사용
public class ModalTopCanvas : Singleton_Mono<ModalTopCanvas>
{
    /**메시지박스*/
    [Header("[메시지박스]")]
    public MessageBox DefaultMessageBox = null;
    /**모달메시지박스캔버스*/
    public MessageBox ModalMessageBox = null;
    /// <summary>
    /// Not read anywhere in this class; default boxes are parented under ParentDefaultMessageBox
    /// instead.
    /// </summary>
    public Canvas ParentMessageBox;
    public RectTransform ParentDefaultMessageBox;

    /**백그라운드페널*/
    [Header("[BG메시지박스]")]
    [SerializeField] protected RectTransform ParentBGMessageBox = null;
    /// <summary>
    /// Turned on whenever a background box is added and turned off by UpdateMessageDimmerBG once
    /// the background list is empty.
    /// </summary>
    [SerializeField] protected Button MessageBGDimmerBTN = null;
    [Tooltip("모달용메시지박스")]
    /**모달메시지박스BackGround용*/
    public ModalBox BGModalMessageBox = null;
    /// <summary>
    /// 모달창용캔버스들.
    /// </summary>
    [Header("[모달창용]")]
    public RectTransform ParentTopMessageBox = null;
    /// <summary>
    /// Shown while any top box or loading box is in m_TopModalBoxList, and hidden by UpdateDimmerBG
    /// when the list empties.
    /// </summary>
    public Button TopDimmerBTN = null;
    [Tooltip("모달용메시지박스")]
    /**모달메시지박스Top용*/
    public ModalBox TopModalMessageBox = null;
    /// <summary>
    /// Cloned by TopLoadingBox and placed in the top layer, so it shares the top list and dimmer
    /// with the top message boxes.
    /// </summary>
    [Tooltip("로딩박스및일반박스")]
    /**로딩메시지박스*/
    public LoadingBox LoadingModalBox = null;
    /// <summary>
    /// 다른 모달창이 열려있을시 배경도 변경
    /// </summary>
    protected bool m_ISStartTopDimmerBTN = false;


    /// <summary>
    /// Stack of open default boxes, with the newest last; only the last entry is kept active.
    /// </summary>
    [SerializeField]
    protected List<ModalBox> m_DefaultModalBox = new List<ModalBox>();
    [SerializeField]
    protected List<ModalBox> m_BGMessageModalBox = new List<ModalBox>();

    //상단 모달창
    [SerializeField]
    protected List<ModalBox> m_TopModalBoxList = new List<ModalBox>();

    /// <summary>
    /// Shared by every tweened show: a box starts at ScaleSize (0.3) and grows to scale 1 over
    /// DurationSec (0.3 s) with the Easetype curve.
    /// </summary>
    public static float DurationSec = 0.3f;
    public static float ScaleSize = 0.3f;
    public static float HideScaleSize = 0.05f;
    public static LeanTweenType Easetype = LeanTweenType.easeOutExpo;

    /// <summary>
    /// 기본메시지박스
    /// </summary>
    public static MessageBox OKMessageBoxShow(string p_msg, string p_title = null, Action<DialogResult> p_callFN = null, string p_ok = "OK")
    {
        // Each call clones the prefab, so several default boxes can be open at once and are
        // stacked rather than reusing one object.
        MessageBox box = GameObject.Instantiate(Singleton_Mono<ModalTopCanvas>.GetI.DefaultMessageBox);
        if (!box.gameObject.activeSelf)
            box.gameObject.SetActive(true);
        box.SetButtonLabel(DialogResult.OK, p_ok);
        box.Show(p_msg, p_title, p_callFN, MessageBoxButtons.OK);
        // Passing false keeps the clone's local position, rotation and scale, so it keeps the
        // prefab's layout inside the container instead of being adjusted to keep its world pose.
        box.transform.SetParent(Singleton_Mono<ModalTopCanvas>.GetI.ParentDefaultMessageBox.transform, false);
        // CallRemoveMessageBox is registered here, and that method takes the box out of
        // m_DefaultModalBox and re-shows the new top of the stack.
        box.DestroyCallFN(Singleton_Mono<ModalTopCanvas>.GetI.CallRemoveMessageBox);
        // Adding runs UpdateShowLastMessageBox, which hides any box that was showing before this
        // one.
        Singleton_Mono<ModalTopCanvas>.GetI.AddMessageBox(box);

        ModalTopCanvas.ShowTweenAnimation(box);
        return box;
    }

    /// <summary>
    /// Scales the box's RectTransform from ScaleSize up to 1 through PanelEventAniManager_Com; the
    /// box must carry a RectTransform.
    /// </summary>
    protected static void ShowTweenAnimation(ModalBox p_box)
    {
        RectTransform trans = p_box.GetComponent<RectTransform>();
        Singleton_Mono<PanelEventAniManager_Com>.GetI.SetScaleAnimation(trans, ScaleSize, 1f, DurationSec, null, Easetype);
    }

    /// <summary>
    /// Keeps exactly one default box visible: the last one added. For example, with three boxes,
    /// indices 0 and 1 are deactivated and index 2 is activated. After index 2 is removed the count
    /// is 2, so index 1 is activated again. An empty list changes nothing.
    /// </summary>
    protected void UpdateShowLastMessageBox()
    {
        int count = m_DefaultModalBox.Count;
        if (count <= 0)
            return;
        if (count <= 1)
        {
            m_DefaultModalBox[0].gameObject.SetActive(true);
            return;
        }

        for (int i = 0; i < count - 1; ++i)
        {
            m_DefaultModalBox[i].gameObject.SetActive(false);
        }
        m_DefaultModalBox[count - 1].gameObject.SetActive(true);
    }
    /// <summary>
    /// 기본메시지박스
    /// </summary>
    public static MessageBox OkCancelMessageBoxShow(string p_msg, string p_title = null, Action<DialogResult> p_callFN = null, string p_ok = "OK", string p_cancel = "Cancel")
    {
        MessageBox box = GameObject.Instantiate(Singleton_Mono<ModalTopCanvas>.GetI.DefaultMessageBox);
        if (!box.gameObject.activeSelf)
            box.gameObject.SetActive(true);
        box.SetButtonLabel(DialogResult.OK, p_ok);
        box.SetButtonLabel(DialogResult.Cancel, p_cancel);
        box.Show(p_msg, p_title, p_callFN, MessageBoxButtons.OKCancel);
        box.transform.SetParent(Singleton_Mono<ModalTopCanvas>.GetI.ParentDefaultMessageBox.transform, false);
        box.DestroyCallFN(Singleton_Mono<ModalTopCanvas>.GetI.CallRemoveMessageBox);

        Singleton_Mono<ModalTopCanvas>.GetI.AddMessageBox(box);
        ModalTopCanvas.ShowTweenAnimation(box);
        return box;
    }

    /// <summary>
    /// Takes the button set from the caller, sets no custom labels, and plays no scale tween.
    /// </summary>
    public static MessageBox MessageBoxShow(string p_msg, string p_title = null, Action<DialogResult> p_callFN = null,
        MessageBoxButtons p_type = MessageBoxButtons.OK)
    {
        MessageBox box = GameObject.Instantiate(Singleton_Mono<ModalTopCanvas>.GetI.DefaultMessageBox);
        if (!box.gameObject.activeSelf)
            box.gameObject.SetActive(true);
        box.Show(p_msg, p_title, p_callFN, p_type);
        box.DestroyCallFN(Singleton_Mono<ModalTopCanvas>.GetI.CallRemoveMessageBox);
        box.transform.SetParent(Singleton_Mono<ModalTopCanvas>.GetI.ParentDefaultMessageBox.transform, false);
        Singleton_Mono<ModalTopCanvas>.GetI.AddMessageBox(box);
        return box;
    }
    /// <summary>
    /// Public, so a box built outside these helpers can join the default stack; the caller must
    /// then also arrange its removal.
    /// </summary>
    public void AddMessageBox(ModalBox p_modalbox)
    {
        m_DefaultModalBox.Add(p_modalbox);
        UpdateShowLastMessageBox();
    }
    /// <summary>
    /// Called back by a closing box. List.Remove does nothing for a box that is not in the list, so
    /// an unknown box only triggers a refresh.
    /// </summary>
    protected void CallRemoveMessageBox(ModalBox p_modalbox)
    {
        m_DefaultModalBox.Remove(p_modalbox);
        UpdateShowLastMessageBox();
    }
    /// <summary>
    /// Closes through the box's own DefaultCloseEvent rather than editing the list here; the list
    /// is updated only when the box calls back the method it was given through DestroyCallFN.
    /// </summary>
    public void RemoveMessageBox(ModalBox p_modalbox)
    {
        p_modalbox.DefaultCloseEvent();
    }
    public void CloseMessageBox(ModalBox p_modalbox)
    {
        p_modalbox.DefaultCloseEvent();
    }


    /// <summary>
    /// The same show-last-only rule as the default stack, applied to background boxes.
    /// </summary>
    protected void UpdateShowLastBGMessageBox()
    {
        int count = m_BGMessageModalBox.Count;
        if (count <= 0)
            return;
        if (count <= 1)
        {
            m_BGMessageModalBox[0].gameObject.SetActive(true);
            return;
        }

        for (int i = 0; i < count - 1; ++i)
        {
            m_BGMessageModalBox[i].gameObject.SetActive(false);
        }
        m_BGMessageModalBox[count - 1].gameObject.SetActive(true);
    }
    /// <summary>
    /// 확인/취소가 되어있는 BackGround메시지박스
    /// </summary>
    public static MessageBox OkCancelBGMessageBoxShow(string p_msg, string p_title = null, Action<DialogResult> p_callFN = null, string p_ok = "OK", string p_cancel = "Cancel")
    {
        // BGModalMessageBox is typed as ModalBox, so the prefab must really be a MessageBox;
        // otherwise the as-cast yields null and the next line throws.
        MessageBox box = GameObject.Instantiate(Singleton_Mono<ModalTopCanvas>.GetI.BGModalMessageBox) as MessageBox;
        if (!box.gameObject.activeSelf)
            box.gameObject.SetActive(true);
        box.SetButtonLabel(DialogResult.OK, p_ok);
        box.SetButtonLabel(DialogResult.Cancel, p_cancel);
        box.Show(p_msg, p_title, p_callFN, MessageBoxButtons.OKCancel);
        box.transform.SetParent(Singleton_Mono<ModalTopCanvas>.GetI.ParentBGMessageBox.transform, false);
        box.DestroyCallFN(Singleton_Mono<ModalTopCanvas>.GetI.CallRemoveBGMessageBox);

        Singleton_Mono<ModalTopCanvas>.GetI.AddBGMessageBox(box);
        ModalTopCanvas.ShowTweenAnimation(box);
        return box;
    }

    /// <summary>
    /// 일정시간지나면 무조건 닫히는 메시지 메시지 창
    /// </summary>
    /// <param name="p_durationsec">시간동안 유지</param>
    public static MessageBox BGMessageBoxTimerInstanceShow(string p_msg, int p_instanceid, float p_durationsec = 2f, string p_title = null, Action<DialogResult> p_callFN = null, string p_ok = "OK")
    {
        // An instance id acts as a de-duplication key. If a background box with the same id is
        // already open, nothing is created and null is returned, so callers must handle a null
        // result.
        if (Singleton_Mono<ModalTopCanvas>.GetI.ISBGMessageBoxInstance(p_instanceid))
        {
            return null;
        }
        MessageBox box = GameObject.Instantiate(Singleton_Mono<ModalTopCanvas>.GetI.BGModalMessageBox) as MessageBox;
        if (!box.gameObject.activeSelf)
            box.gameObject.SetActive(true);
        box.SetButtonLabel(DialogResult.OK, p_ok);
        box.Show(p_msg, p_title, p_callFN, MessageBoxButtons.OK);
        // Starts the box's timed close with p_durationsec (2 seconds by default) before it is
        // parented. Unlike the untimed background shows, no scale tween is played.
        box.StartCoroutineDialogBox(p_durationsec);

        box.transform.SetParent(Singleton_Mono<ModalTopCanvas>.GetI.ParentBGMessageBox.transform, false);
        // The id is stored so that later calls to ISBGMessageBoxInstance with the same id will
        // find this box while it stays in m_BGMessageModalBox.
        box.SetBoxInstanceID(p_instanceid);
        box.DestroyCallFN(Singleton_Mono<ModalTopCanvas>.GetI.CallRemoveBGMessageBox);

        Singleton_Mono<ModalTopCanvas>.GetI.AddBGMessageBox(box);
        return box;

    }
    /// <summary>
    /// 일정시간지나면 무조건 닫히는 메시지 메시지 창
    /// </summary>
    /// <param name="p_durationsec">시간동안 유지</param>
    public static MessageBox BGMessageBoxTimerShow(string p_msg, float p_durationsec = 2f, string p_title = null, Action<DialogResult> p_callFN = null, string p_ok = "OK")
    {
        MessageBox box = GameObject.Instantiate(Singleton_Mono<ModalTopCanvas>.GetI.BGModalMessageBox) as MessageBox;
        if (!box.gameObject.activeSelf)
            box.gameObject.SetActive(true);
        box.SetButtonLabel(DialogResult.OK, p_ok);
        box.Show(p_msg, p_title, p_callFN, MessageBoxButtons.OK);
        box.StartCoroutineDialogBox(p_durationsec);

        box.transform.SetParent(Singleton_Mono<ModalTopCanvas>.GetI.ParentBGMessageBox.transform, false);
        box.DestroyCallFN(Singleton_Mono<ModalTopCanvas>.GetI.CallRemoveBGMessageBox);

        Singleton_Mono<ModalTopCanvas>.GetI.AddBGMessageBox(box);
        return box;

    }
    /// <summary>
    /// /OK가 되어있는 BackGround메시지박스
    /// </summary>
    public static MessageBox OKBGMessageBoxShow(string p_msg, string p_title = null, Action<DialogResult> p_callFN = null, string p_ok = "OK")
    {
        MessageBox box = GameObject.Instantiate(Singleton_Mono<ModalTopCanvas>.GetI.BGModalMessageBox) as MessageBox;
        if (!box.gameObject.activeSelf)
            box.gameObject.SetActive(true);
        box.SetButtonLabel(DialogResult.OK, p_ok);
        box.Show(p_msg, p_title, p_callFN, MessageBoxButtons.OK);
        box.transform.SetParent(Singleton_Mono<ModalTopCanvas>.GetI.ParentBGMessageBox.transform, false);
        box.DestroyCallFN(Singleton_Mono<ModalTopCanvas>.GetI.CallRemoveBGMessageBox);

        Singleton_Mono<ModalTopCanvas>.GetI.AddBGMessageBox(box);
        ModalTopCanvas.ShowTweenAnimation(box);
        return box;
    }

    /// <summary>
    /// /OK가 되어있는 BackGround메시지박스
    /// </summary>
    public static MessageBox OKBGMessageBoxInstanceShow(string p_msg, int p_instanceid, string p_title = null, Action<DialogResult> p_callFN = null, string p_ok = "OK")
    {
        // The same duplicate-id guard as the timed variant, so the result may be null.
        if (Singleton_Mono<ModalTopCanvas>.GetI.ISBGMessageBoxInstance(p_instanceid))
        {
            return null;
        }
        MessageBox box = GameObject.Instantiate(Singleton_Mono<ModalTopCanvas>.GetI.BGModalMessageBox) as MessageBox;
        if (!box.gameObject.activeSelf)
            box.gameObject.SetActive(true);
        box.SetButtonLabel(DialogResult.OK, p_ok);
        box.Show(p_msg, p_title, p_callFN, MessageBoxButtons.OK);
        box.SetBoxInstanceID(p_instanceid);
        box.transform.SetParent(Singleton_Mono<ModalTopCanvas>.GetI.ParentBGMessageBox.transform, false);
        box.DestroyCallFN(Singleton_Mono<ModalTopCanvas>.GetI.CallRemoveBGMessageBox);

        Singleton_Mono<ModalTopCanvas>.GetI.AddBGMessageBox(box);
        ModalTopCanvas.ShowTweenAnimation(box);
        return box;
    }


    /// <summary>
    /// Ids of -1 or lower count as "no id" and never match, so boxes shown with such ids are never
    /// de-duplicated. Otherwise this is a linear scan of the open background boxes; for example, id
    /// 7 returns true while any listed box reports CurrentBoxInstancID 7.
    /// </summary>
    public bool ISBGMessageBoxInstance(int p_instance)
    {
        if (p_instance <= -1)
            return false;

        int count = m_BGMessageModalBox.Count;
        for (int i = 0; i < count; ++i)
        {
            if (m_BGMessageModalBox[i].CurrentBoxInstancID == p_instance)
                return true;
        }
        return false;
    }

    public void AddBGMessageBox(ModalBox p_modalbox)
    {
        m_BGMessageModalBox.Add(p_modalbox);
        MessageBGDimmerBTN.gameObject.SetActive(true);
        UpdateShowLastBGMessageBox();
    }
    /// <summary>
    /// Removal refreshes the visible box first and then the dimmer, so closing the last background
    /// box also hides MessageBGDimmerBTN.
    /// </summary>
    protected void CallRemoveBGMessageBox(ModalBox p_modalbox)
    {
        m_BGMessageModalBox.Remove(p_modalbox);
        UpdateShowLastBGMessageBox();
        UpdateMessageDimmerBG();
    }
    protected void UpdateMessageDimmerBG()
    {
        if (m_BGMessageModalBox.Count > 0)
        {
            MessageBGDimmerBTN.gameObject.SetActive(true);
        }
        else
        {
            MessageBGDimmerBTN.gameObject.SetActive(false);
        }
    }


    //Top모달창
    protected void UpdateShowLastTopMessageBox()
    {
        int count = m_TopModalBoxList.Count;
        if (count <= 0)
            return;
        if (count <= 1)
        {
            m_TopModalBoxList[0].gameObject.SetActive(true);
            return;
        }

        for (int i = 0; i < count - 1; ++i)
        {
            m_TopModalBoxList[i].gameObject.SetActive(false);
        }
        m_TopModalBoxList[count - 1].gameObject.SetActive(true);
    }

    protected void UpdateDimmerBG()
    {
        if (m_TopModalBoxList.Count > 0)
        {
            TopDimmerBTN.gameObject.SetActive(true);
        }
        else
        {
            TopDimmerBTN.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Sets the flag before the list changes, so a top box added before Awake runs keeps the dimmer
    /// visible.
    /// </summary>
    protected void AddTopMessageBox(ModalBox p_box)
    {
        m_ISStartTopDimmerBTN = true;
        m_TopModalBoxList.Add(p_box);
        TopDimmerBTN.gameObject.SetActive(true);
        UpdateShowLastTopMessageBox();
    }
    /// <summary>
    /// The flag is cleared on every removal, even when other top boxes remain open; the dimmer
    /// itself follows the list count through UpdateDimmerBG.
    /// </summary>
    protected void CallRemoveTopMessageBox(ModalBox p_box)
    {
        m_ISStartTopDimmerBTN = false;
        m_TopModalBoxList.Remove(p_box);

        UpdateShowLastTopMessageBox();
        UpdateDimmerBG();
    }

    /// <summary>
    /// Default result handler for the quit prompt: OK calls Application.Quit, and any other result
    /// just lets the box close.
    /// </summary>
    public void CloseMessageBox(DialogResult p_dlg)
    {
        if (p_dlg == DialogResult.OK)
        {
            Application.Quit();
        }
    }

    /// <summary>
    /// 게임종료 확인 팝업
    /// </summary>
    public static MessageBox TopQuitGameMessageBoxShow(string p_msg = null, string p_title = null, Action<DialogResult> p_callFN = null, string p_ok = "OK", string p_cancel = "Cancel")
    {
        // With no arguments, string.Format returns the text unchanged; an empty or null p_msg or
        // p_title falls back to these defaults.
        string msg = string.Format("Quit Game");
        if (!string.IsNullOrEmpty(p_msg))
            msg = p_msg;
        string title = string.Format("Alert");
        if (!string.IsNullOrEmpty(p_title))
            title = p_title;
        MessageBox box = GameObject.Instantiate(Singleton_Mono<ModalTopCanvas>.GetI.TopModalMessageBox) as MessageBox;
        if (!box.gameObject.activeSelf)
            box.gameObject.SetActive(true);
        box.SetButtonLabel(DialogResult.OK, p_ok);
        box.SetButtonLabel(DialogResult.Cancel, p_cancel);
        // Without a caller callback, the OK button quits the application through
        // CloseMessageBox(DialogResult).
        if (p_callFN == null)
            box.Show(msg, title, Singleton_Mono<ModalTopCanvas>.GetI.CloseMessageBox, MessageBoxButtons.OKCancel);
        else
            box.Show(msg, title, p_callFN, MessageBoxButtons.OKCancel);

        box.transform.SetParent(Singleton_Mono<ModalTopCanvas>.GetI.ParentTopMessageBox.transform, false);
        box.DestroyCallFN(Singleton_Mono<ModalTopCanvas>.GetI.CallRemoveTopMessageBox);
        Singleton_Mono<ModalTopCanvas>.GetI.AddTopMessageBox(box);
        return box;
    }


    /// <summary>
    /// 확인/취소가 되어있는 Top메시지박스
    /// </summary>
    public static MessageBox OKCancelTopMessageBoxShow(string p_msg, string p_title = null, Action<DialogResult> p_callFN = null, string p_ok = "OK", string p_cancel = "Cancel")
    {
        MessageBox box = GameObject.Instantiate(Singleton_Mono<ModalTopCanvas>.GetI.TopModalMessageBox) as MessageBox;
        if (!box.gameObject.activeSelf)
            box.gameObject.SetActive(true);
        box.SetButtonLabel(DialogResult.OK, p_ok);
        box.SetButtonLabel(DialogResult.Cancel, p_cancel);
        box.Show(p_msg, p_title, p_callFN, MessageBoxButtons.OKCancel);
        box.transform.SetParent(Singleton_Mono<ModalTopCanvas>.GetI.ParentTopMessageBox.transform, false);

        box.DestroyCallFN(Singleton_Mono<ModalTopCanvas>.GetI.CallRemoveTopMessageBox);
        Singleton_Mono<ModalTopCanvas>.GetI.AddTopMessageBox(box);
        return box;
    }

    /// <summary>
    /// OK가 되어있는 Top메시지박스
    /// </summary>
    public static MessageBox OKTopMessageBoxShow(string p_msg, string p_title = null, Action<DialogResult> p_callFN = null, string p_ok = "OK")
    {
        MessageBox box = GameObject.Instantiate(Singleton_Mono<ModalTopCanvas>.GetI.TopModalMessageBox) as MessageBox;
        if (!box.gameObject.activeSelf)
            box.gameObject.SetActive(true);
        box.SetButtonLabel(DialogResult.OK, p_ok);
        box.Show(p_msg, p_title, p_callFN, MessageBoxButtons.OK);
        box.transform.SetParent(Singleton_Mono<ModalTopCanvas>.GetI.ParentTopMessageBox.transform, false);
        box.DestroyCallFN(Singleton_Mono<ModalTopCanvas>.GetI.CallRemoveTopMessageBox);

        Singleton_Mono<ModalTopCanvas>.GetI.AddTopMessageBox(box);
        return box;
    }

    /// <summary>
    /// 로딩메시지박스(시간제한없음)
    /// </summary>
    public static LoadingBox TopLoadingBoxInfinity(string p_msg, bool p_isimg = true, System.Action<LoadingBox> p_callFN = null)
    {
        // Passes 0 seconds with p_secFlag false; how LoadingBox treats that pair is decided inside
        // LoadingBox.Show.
        return TopLoadingBox(p_msg, 0f, p_isimg, p_callFN, false);
    }

    /// <summary>
    /// Logs and returns null for a null source. Otherwise it clones the source, casts the clone to
    /// GameObject and returns its T component.
    /// </summary>
    protected static T RTTIInstantituLoadingBox<T>(UnityEngine.Object p_gameobj) where T : UnityEngine.Object
    {
        if (p_gameobj == null)
        {
            Debug.LogError(" RTTIInstantiateComponent null data : ", null);
            return null;
        }

        GameObject loadingBoxClone = GameObject.Instantiate(p_gameobj) as GameObject;
        return loadingBoxClone.GetComponent<T>();
    }

    /// <summary>
    /// 로딩메시지박스
    /// </summary>    
	public static LoadingBox TopLoadingBox(string p_msg, float p_loadingSec, bool p_isimg = true, System.Action<LoadingBox> p_callFN = null, bool p_secFlag = true)
    {
        // Loading boxes are parented and shown before their removal callback is registered, which
        // differs from the message boxes. They join the top list, so they hide older top boxes and
        // raise the top dimmer.
        LoadingBox box = GameObject.Instantiate(Singleton_Mono<ModalTopCanvas>.GetI.LoadingModalBox);
        if (!box.gameObject.activeSelf)
            box.gameObject.SetActive(true);
        box.transform.SetParent(Singleton_Mono<ModalTopCanvas>.GetI.ParentTopMessageBox.transform, false);
        box.Show(p_msg, p_loadingSec, p_isimg, p_callFN, p_secFlag);
        box.DestroyCallFN(Singleton_Mono<ModalTopCanvas>.GetI.CallRemoveTopMessageBox);
        Singleton_Mono<ModalTopCanvas>.GetI.AddTopMessageBox(box);
        return box;
    }

    /// <summary>
    /// Hides the top dimmer at startup unless AddTopMessageBox already ran before Awake.
    /// </summary>
    private void Awake()
    {
        if (!m_ISStartTopDimmerBTN)
        {
            TopDimmerBTN.gameObject.SetActive(false);
        }
    }

    //테스트용입니다.
    public void OnTest_ModalBox(int p_type)
    {
        string msg = "Test";
        string title = "Title Top";
        if (p_type == 0)
        {
            /**기본메시지박스*/
            OKTopMessageBoxShow(msg, title, null, "OK");
        }
        else if (p_type == 1)
        {
            /**모달BackGround메시지박스*/
            OKBGMessageBoxShow(msg, title, null, "OK");
        }
        else if (p_type == 2)
        {
            //메시지 박스
            OKMessageBoxShow(msg, title);
        }
    }
}
