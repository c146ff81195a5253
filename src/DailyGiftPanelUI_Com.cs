/*
 * Shows a gift popup that grants gold once the player confirms. UpdateCheckDailyGiftUI opens it
 * with the standard daily amount when the player data reports a pending gift, while
 * DirectDailyGiftPoint opens it with an amount given by the caller and stops the music. Both paths
 * register the back key, write the labels into m_AddGiftMPPoint and scale the panel in. OK or the
 * back key adds that amount, saves it, records the current day and scales the panel out before
 * deactivating it. The button label is localized at Start and again on each language change.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using SmartLocalization;

public class DailyGiftPanelUI_Com : MonoBehaviour
{

    public Text TitleLabel;
    public Text GiftLabel;
    public Text GiftDescriptLabel;
    public Image ItemImage;

    [Header("[DefaultLabel]")]
    public Text DF_OKBTNLabel;

    private bool m_ISLabelInitSetting = false;

    /// <summary>
    /// The standard daily amount; m_AddGiftMPPoint is the amount actually granted and is
    /// overwritten on every opening.
    /// </summary>
    protected int m_AddDailyGiftMPPoint = 1000;
    protected int m_AddGiftMPPoint = 1000;


    public void UpdateCheckDailyGiftUI()
    {
        if (Singleton_Mono<PlayerDataManager>.GetI.ISLastGiftData())
        {
            SetVisibleDailyGiftPanelUICom();

        }
    }

    public void DirectDailyGiftPoint(int p_addpoint)
    {
        RegistBackEvent_DailyPanelUI();

        NewSoundManager.share.SetStopCurrentBackGroundSound();

        this.gameObject.SetActiveSelf( true );

        TitleLabel.text = SmartLocalization.SmartString.Format("보너스");
        // Example: p_addpoint 500 shows "+500", and confirming adds 500 gold.
        m_AddGiftMPPoint = p_addpoint;
        GiftLabel.text = SmartLocalization.SmartString.Format("Daily Gift", m_AddGiftMPPoint);
        GiftDescriptLabel.text = string.Format("+{0}", m_AddGiftMPPoint);

        RectTransform pTRAni = this.GetComponent<RectTransform>();
        Singleton_Mono<PanelEventAniManager_Com>.GetI.SetScaleAnimation(pTRAni, csStatic.instance.ui.m_InitMinSize.x, 1.0f,
            csStatic.instance.ui.m_DurationSec, null, csStatic.instance.ui.m_EaseType);
    }
    protected void SetVisibleDailyGiftPanelUICom()
    {
        // Unity's overloaded equality makes this true for a destroyed component, so opening is
        // skipped after destruction.
        if ( null == this )
        {
            return;
        }
        RegistBackEvent_DailyPanelUI();

        this.gameObject.SetActiveSelf( true );
        TitleLabel.text = SmartLocalization.SmartString.Format("오늘의보너스!");
        m_AddGiftMPPoint = m_AddDailyGiftMPPoint;
        GiftLabel.text = SmartLocalization.SmartString.Format("Daily Gift", m_AddGiftMPPoint);
        GiftDescriptLabel.text = string.Format("+{0}", m_AddGiftMPPoint);

        // Only the daily path plays this sound; it does not stop the current music as the direct
        // path does.
        NewSoundManager.share.ShotSoundSFX(SOUND_NAME.DayBonus);

        RectTransform pTRAni = this.GetComponent<RectTransform>();
        Singleton_Mono<PanelEventAniManager_Com>.GetI.SetScaleAnimation(pTRAni, csStatic.instance.ui.m_InitMinSize.x, 1.0f,
            csStatic.instance.ui.m_DurationSec, null, csStatic.instance.ui.m_EaseType);
    }


    public void _On_OKBTNClickEvent()
    {
        // Unregistered first so a back press during the closing animation cannot grant the gift
        // twice.
        UnRegistBackEvent_DailyPanelUI();

        NewSoundManager.share.playSoundBackGround(SOUND_NAME.MainUIBGM0, false);
        Singleton_Mono<PlayerDataManager>.GetI.AddNSubGold(m_AddGiftMPPoint, false);
        Singleton_Mono<PlayerDataManager>.GetI.SavePlayerInfoData(false);
        // The current day is stored after the gold is saved, so the daily check sees this gift as
        // taken.
        Singleton_Mono<PlayerDataManager>.GetI.PPlayerDailyGiftData.SetCurrentDay();
        Singleton_Mono<PlayerDataManager>.GetI.SaveDailyGiftData(true);
        csStatic.instance.ui._TopBarUI.UpdateTopBarPanelUICom();

        RectTransform pTRAni = this.GetComponent<RectTransform>();
        // Deactivation waits for the animation's completion callback so the scale-out is visible.
        Singleton_Mono<PanelEventAniManager_Com>.GetI.SetScaleAnimation(pTRAni, 1.0f, csStatic.instance.ui.m_InitMinSize.x,
            csStatic.instance.ui.m_DurationSec,() =>
            {
                this.gameObject.SetActiveSelf( false );
            }, csStatic.instance.ui.m_EaseType);

    }

    protected void _On_CallBackEvent_DailyPanelUI(int p_index)
    {
        _On_OKBTNClickEvent();
    }

    public void RegistBackEvent_DailyPanelUI()
    {
        Singleton_Mono_NotDestroy<BackKeyEventManager>.GetI.AddBackCallFN(_On_CallBackEvent_DailyPanelUI);
    }

    public void UnRegistBackEvent_DailyPanelUI()
    {
        Singleton_Mono_NotDestroy<BackKeyEventManager>.GetI.RemoveBackCallFN(_On_CallBackEvent_DailyPanelUI);
    }

    public void InitAllSettingLabels()
    {
        SmartLocalization.LanguageM.SetTextLabel("U_확인", DF_OKBTNLabel);
    }

    #region MONO_METHOD
    void OnChangeLanguage(LanguageManager languageManager)
    {
        InitAllSettingLabels();
    }


    void Start()
    {

        // The flag makes the language subscription happen once; OnDestroy removes it only when it
        // was made and the manager still exists.
        if (false == m_ISLabelInitSetting)
        {
            LanguageManager pLocalLanguageManager = LanguageManager.Instance;
            pLocalLanguageManager.OnChangeLanguage += OnChangeLanguage;
            InitAllSettingLabels();
            m_ISLabelInitSetting = true;
        }
    }

    void OnDestroy()
    {
        if (m_ISLabelInitSetting && LanguageManager.HasInstance)
        {
            LanguageManager.Instance.OnChangeLanguage -= OnChangeLanguage;
        }
    }
    #endregion MONO_METHOD
}
