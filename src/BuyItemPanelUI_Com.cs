/*
 * Shows a purchase panel for one of three skill items during single play and handles buying it
 * with gold. SetVisibleGoldPanelUICom registers the back key, stops the background music, pauses
 * the attack timer and fills the panel through SettingUI, which also stores the chosen type in
 * MemSkillType. OnItemBuyBtnClick reads that stored type, compares gold with a fixed price, and
 * then either opens the gold purchase panel or grants the skill, charges the gold and closes.
 * _On_ClosePanel reverses the opening steps: it resumes play, refreshes skills, unregisters the
 * back key and restarts the in-game music.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class BuyItemPanelUI_Com : MonoBehaviour {

    /// <summary>
    /// True while the panel is open; set on opening and cleared in _On_ClosePanel.
    /// </summary>
    public bool IsBuyItem;

    public Text MemPlayerMoneyTxt;
    public Text SkillNameTxt;
    public Text SkillInfotext;
    public Text SkillPay;
    public Text BuyText;
    public Image SkillImg;
    public Sprite[] SkillImgList;

    public void SetVisibleGoldPanelUICom(int SkillType_)
    {

        // In multiplayer the panel is not shown, so no back key or music change is made.
        if ( csStatic.instance.ui._PlayingUI.GetIsMultiPlay )
        {
            return;
        }

        // Registered before the panel appears so the back key closes it through _On_ClosePanel,
        // which removes the same callback.
        RegistBackEvent_BuyItemPanelUI();

        NewSoundManager.share.SetStopCurrentBackGroundSound();
        
        if ( csStatic.instance.ui._PlayingUI.gameObject.activeInHierarchy )
        {
            // The attack timer is paused only when the playing UI is active in the hierarchy.
            csStatic.instance.ui._PlayingUI.PauseAttackTimer();
        }


        IsBuyItem = true;


        SettingUI(SkillType_);

        this.gameObject.SetActiveSelf( true );
    }

    /// <summary>
    /// The skill type used by OnItemBuyBtnClick; it stays 0 until SettingUI handles a type of 0, 1
    /// or 2.
    /// </summary>
    private int MemSkillType = 0;
   


    public void RefreshGold()
    {
       MemPlayerMoneyTxt.text = Singleton_Mono<PlayerDataManager>.GetI.PPlayerInfoData.Gold.ToString();

    }

    /// <summary>
    /// Types 0, 1 and 2 select the sprite with the same index; any other value leaves the previous
    /// texts, image and MemSkillType unchanged. The displayed prices are literals and must stay
    /// equal to the checks in OnItemBuyBtnClick (1700, 1700, 2100).
    /// </summary>
    void SettingUI(int SkillType_)
    {
        MemPlayerMoneyTxt.text = Singleton_Mono<PlayerDataManager>.GetI.PPlayerInfoData.Gold.ToString();
        BuyText.text = SmartLocalization.LanguageM.GetTextValue("구입");
        switch (SkillType_)
        {

            case 0:
                SkillNameTxt.text = SmartLocalization.LanguageM.GetTextValue("파이어볼");
                SkillInfotext.text = SmartLocalization.LanguageM.GetTextValue("강력한 슈팅으로 장애물을 날려버립니다");
                SkillPay.text = "1700";
                MemSkillType = 0;
                SkillImg.sprite = SkillImgList[0];
                break;
            case 1:
                SkillNameTxt.text = SmartLocalization.LanguageM.GetTextValue("더블스코어 볼");
                SkillInfotext.text = SmartLocalization.LanguageM.GetTextValue("골 성공시 점수를 2배로 획득합니다");
                SkillPay.text = "1700";
                MemSkillType = 1;
                SkillImg.sprite = SkillImgList[1];
                break;
            case 2:
                SkillNameTxt.text = SmartLocalization.LanguageM.GetTextValue("빅볼");
                SkillInfotext.text = SmartLocalization.LanguageM.GetTextValue("거대한 공으로 모든 장애물을 날려버립니다.");
                SkillPay.text = "2100";
                MemSkillType = 2;
                SkillImg.sprite = SkillImgList[2];
                break;


        }


    }

    /// <summary>
    /// Example: with 1800 gold and type 2, 1800 &lt; 2100 opens the gold purchase panel and this
    /// panel stays open; with type 0, 1800 ≥ 1700 grants the skill and leaves 100 gold.
    /// </summary>
    public void OnItemBuyBtnClick()
    {

        Debug.Log("PlayerDataManager.GetI.PPlayerInfoData.Gold  : " + Singleton_Mono<PlayerDataManager>.GetI.PPlayerInfoData.Gold);

        switch (MemSkillType)
        {
            case 0:

                if (Singleton_Mono<PlayerDataManager>.GetI.PPlayerInfoData.Gold < 1700)
                {
                    csStatic.instance.ui.SetChnageBuyGoldPanel();
                }
                else
                {
                    // The stored count is set to 3, not added to, so buying again does not stack;
                    // the extended data is saved before the gold is deducted.
                    PlayerPrefs.SetInt("Sk_FireShoot", 3);
                    Singleton_Mono<PlayerDataManager>.GetI.SavePlayerExtendData(true);
                    Singleton_Mono<PlayerDataManager>.GetI.AddNSubGold(-1700, true);
                    _On_ClosePanel();
                }



                break;
            case 1:
                if (Singleton_Mono<PlayerDataManager>.GetI.PPlayerInfoData.Gold < 1700)
                {
                    csStatic.instance.ui.SetChnageBuyGoldPanel();
                }
                else
                {
                    PlayerPrefs.SetInt("Sk_Score2X", 3);
                    Singleton_Mono<PlayerDataManager>.GetI.SavePlayerExtendData(true);
                    Singleton_Mono<PlayerDataManager>.GetI.AddNSubGold(-1700, true);
                    _On_ClosePanel();
                }


                break;
            case 2:

                if (Singleton_Mono<PlayerDataManager>.GetI.PPlayerInfoData.Gold < 2100)
                {
                    csStatic.instance.ui.SetChnageBuyGoldPanel();
                }
                else
                {
                    PlayerPrefs.SetInt("Sk_BigBall", 3);
                    Singleton_Mono<PlayerDataManager>.GetI.SavePlayerExtendData(true);
                    Singleton_Mono<PlayerDataManager>.GetI.AddNSubGold(-2100, true);
                    _On_ClosePanel();
                }



                break;

        }
    }
    public void _On_ClosePanel()
    {
        // Play resumes and the skill display refreshes before the panel hides, so newly bought
        // items show at once.
        csStatic.instance.ui.selectResume();
        csStatic.instance.ui._PlayingUI.SetGoalNTimeAttackPlay();
        csStatic.instance.ui._PlayingUI.RefreshSkill();
        UnRegistBackEvent_BuyItemPanelUI();


        IsBuyItem = false;



        this.gameObject.SetActiveSelf( false );

        NewSoundManager.share.SetPlayBackGround(E_BGMType.InGameBGM);
    }

    /// <summary>
    /// The back-key index is ignored; any back press closes the panel.
    /// </summary>
    protected void _On_CallBackEvent_BuyItemPanelUI(int p_index)
    {
        _On_ClosePanel();
    }

    public void RegistBackEvent_BuyItemPanelUI()
    {
        Singleton_Mono_NotDestroy<BackKeyEventManager>.GetI.AddBackCallFN(_On_CallBackEvent_BuyItemPanelUI);
    }

    public void UnRegistBackEvent_BuyItemPanelUI()
    {
        Singleton_Mono_NotDestroy<BackKeyEventManager>.GetI.RemoveBackCallFN(_On_CallBackEvent_BuyItemPanelUI);
    }
}
