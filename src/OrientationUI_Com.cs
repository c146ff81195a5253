/*
 * Switches a set of UI elements between a landscape and a portrait layout. For each pair it keeps
 * two snapshots: the anchors, pivot, offsets, size and position of a live element, and those of a
 * same-named portrait template. UpdateUI reads Input.deviceOrientation and writes the matching
 * snapshot onto every live element, doing nothing when the layout family is already applied.
 * InitDataOrientationUI must take the snapshots before any layout is applied, and
 * EditorUISearchNOrientalUILink builds the pairs by name.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 화면 방향(가로/세로)에 따라 UI Transform 을 전환하는 로직
/// </summary>
public class OrientationUI_Com : MonoBehaviour
{
    #region 기존 데이터

    /// <summary>
    /// Pairs one live element with its portrait template. TargetUITransform is what gets moved, and
    /// PotaitUITransform only supplies the portrait values.
    /// </summary>
    [System.Serializable]
    public class OrientationLinkTransform
    {
        public RectTransform TargetUITransform = null;
        public RectTransform PotaitUITransform = null;

        protected RectTransformData m_BaseRectTransData = new RectTransformData();
        protected RectTransformData m_PotaitRectTransData = new RectTransformData();

        public RectTransformData BaseRectTransData
        {
            get { return m_BaseRectTransData; }
        }
        public RectTransformData PotaitRectTransData
        {
            get { return m_PotaitRectTransData; }
        }
        /// <summary>
        /// p_name is used only in log text. A missing transform is logged as an error when the
        /// component is active and enabled, and as a plain log otherwise; its snapshot then keeps
        /// default values.
        /// </summary>
        public void InitData(string p_name, bool p_enable)
        {
            if (TargetUITransform != null)
                m_BaseRectTransData.SetData(TargetUITransform);
            else
            {
                if (p_enable)
                    Debug.LogError("TargetUITransform Null : " + p_name, null);
                else
                    Debug.Log("TargetUITransform 1 Null : " + p_name, null);
            }
            if (PotaitUITransform != null)
                m_PotaitRectTransData.SetData(PotaitUITransform);
            else
            {
                if (p_enable)
                    Debug.LogError("PotaitUITransform Null : " + p_name, null);
                else
                    Debug.Log("PotaitUITransform 1 Null : " + p_name, null);
            }
        }
    }
    /// <summary>
    /// A copy of RectTransform layout values taken at one moment, so later edits to the source do
    /// not change it.
    /// </summary>
    [System.Serializable]
    public class RectTransformData
    {
        /// <summary>
        /// Vector auto-properties default to zero, so until SetData runs, applying this snapshot
        /// would give zero anchors and size.
        /// </summary>
        protected Vector3 anchoredPosition3D { get; set; }
        protected Vector2 anchorMax { get; set; }
        protected Vector2 anchorMin { get; set; }
        protected Vector2 offsetMax { get; set; }
        protected Vector2 offsetMin { get; set; }
        protected Vector2 pivot { get; set; }
        protected Vector2 sizeDelta { get; set; }

        protected Quaternion m_LocalRot;
        protected Vector3 m_LocalScale;

        /// <summary>
        /// A null source resets to a full stretch: anchors from (0,0) to (1,1), a centered pivot
        /// and zero offsets, size and position.
        /// </summary>
        public void SetData(RectTransform p_data)
        {
            if (p_data == null)
            {
                anchorMin = Vector2.zero;
                anchorMax = Vector2.one;
                pivot = new Vector2(0.5f, 0.5f);
                offsetMax = Vector2.zero;
                offsetMin = Vector2.zero;
                sizeDelta = Vector2.zero;
                anchoredPosition3D = Vector3.zero;
                return;
            }
            anchorMin = p_data.anchorMin;
            anchorMax = p_data.anchorMax;
            pivot = p_data.pivot;

            offsetMax = p_data.offsetMax;
            offsetMin = p_data.offsetMin;
            sizeDelta = p_data.sizeDelta;
            anchoredPosition3D = p_data.anchoredPosition3D;
        }
        /// <summary>
        /// Anchors and pivot are written first because offsets and position are measured against
        /// them. The later fields were all captured from one consistent state, so the last write
        /// reproduces the captured layout.
        /// </summary>
        public void UpdateTransData(ref RectTransform p_data)
        {
            p_data.anchorMin = anchorMin;
            p_data.anchorMax = anchorMax;
            p_data.pivot = pivot;
            p_data.offsetMax = offsetMax;
            p_data.offsetMin = offsetMin;
            p_data.sizeDelta = sizeDelta;
            p_data.anchoredPosition3D = anchoredPosition3D;
        }
    }

    #endregion

    public RectTransform SrcTransform;
    /// <summary>
    /// Parent of the portrait templates; its children are matched to SrcTransform's children by
    /// name.
    /// </summary>
    public RectTransform ProtaitUITransform;

    /// <summary>
    /// The orientation last applied; only LandscapeLeft and Portrait are ever stored, standing for
    /// each family.
    /// </summary>
    protected DeviceOrientation m_CurrentOrientation;

    [Header("[Data]")]
    public List<OrientationLinkTransform> OrientationUIList = new List<OrientationLinkTransform>();

    protected bool ISInitUpdateData = false;

    /// <summary>
    /// Clears and rebuilds OrientationUIList from the direct children of SrcTransform. A child is
    /// kept only if it is a RectTransform and ProtaitUITransform has a direct child with the same
    /// name. Unmatched children are skipped silently, and new pairs have no snapshots until
    /// InitDataOrientationUI runs.
    /// </summary>
    public void EditorUISearchNOrientalUILink()
    {
        OrientationUIList.Clear();
        int count = SrcTransform.childCount;
        RectTransform baseRect = null;
        RectTransform potaitRect = null;
        string name;

        OrientationLinkTransform linktransform = null;
        for (int i = 0; i < count; ++i)
        {
            baseRect = SrcTransform.GetChild(i).transform as RectTransform;
            if (baseRect != null)
            {
                name = baseRect.name;
                potaitRect = ProtaitUITransform.FindChild(name) as RectTransform;
                if (potaitRect != null)
                {
                    linktransform = new OrientationLinkTransform();
                    linktransform.TargetUITransform = baseRect;
                    linktransform.PotaitUITransform = potaitRect;
                    OrientationUIList.Add(linktransform);
                }
            }
        }
    }

    /// <summary>
    /// Restores the base snapshots, which were taken from the live elements at initialization.
    /// </summary>
    public void UpdateLandScapeUI()
    {
        m_CurrentOrientation = DeviceOrientation.LandscapeLeft;
        for (int i = 0, count = OrientationUIList.Count; i < count; ++i)
        {
            OrientationUIList[i].BaseRectTransData.UpdateTransData(ref OrientationUIList[i].TargetUITransform);
        }
    }
    public void UpdatePortaitUI()
    {
        m_CurrentOrientation = DeviceOrientation.Portrait;
        int count = OrientationUIList.Count;
        Debug.LogFormat(" UpdatePortaitUI Count {0}", count);
        for (int i = 0; i < count; ++i)
        {
            OrientationUIList[i].PotaitRectTransData.UpdateTransData(ref OrientationUIList[i].TargetUITransform);
        }
    }
    /// <summary>
    /// Both landscape sides map to LandscapeLeft and both portrait sides map to Portrait, so
    /// turning from Portrait to PortraitUpsideDown returns early without reapplying. Face-up,
    /// face-down and unknown orientations are logged and leave the layout as it is.
    /// </summary>
    public void UpdateUI()
    {
        DeviceOrientation orientation = Input.deviceOrientation;
        if (orientation == DeviceOrientation.LandscapeLeft || orientation == DeviceOrientation.LandscapeRight)
        {
            if (m_CurrentOrientation == DeviceOrientation.LandscapeLeft)
                return;

            UpdateLandScapeUI();
        }
        else if (orientation == DeviceOrientation.Portrait || orientation == DeviceOrientation.PortraitUpsideDown)
        {
            if (m_CurrentOrientation == DeviceOrientation.Portrait)
                return;
            UpdatePortaitUI();
        }
        else
        {
            Debug.LogError(" UpdateUI null type : " + orientation, null);
        }
    }

    /// <summary>
    /// Runs only once per component. The base snapshot is read from the live elements, so this must
    /// run while they still hold the landscape layout; otherwise the landscape state would record
    /// portrait values.
    /// </summary>
    public void InitDataOrientationUI()
    {
        if (!ISInitUpdateData)
        {
            Debug.LogFormat(" >>>> InitDataOrientationUI : {0}, count{1}, enable : {2}", this.name, OrientationUIList.Count, this.isActiveAndEnabled);
            string name = this.name;
            for (int i = 0, count = OrientationUIList.Count; i < count; ++i)
            {
                OrientationUIList[i].InitData(name, this.isActiveAndEnabled);
            }
            ISInitUpdateData = true;
        }
    }

    private void Awake()
    {
        // The live elements start in the landscape (base) layout, so the first UpdateUI in
        // landscape does nothing and the first one in portrait applies the portrait layout.
        m_CurrentOrientation = DeviceOrientation.LandscapeLeft;
    }

    void Start()
    {
    }

}
