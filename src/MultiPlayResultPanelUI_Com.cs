/*
 * Shows the end-of-match screen for a two-player game and drives what happens next. When the match
 * ends, SetVisibleMultiPlayResultPanel fills the labels from both scores and records the win, draw
 * or loss into the saved multiplayer totals. It also fills both players' info panels from the
 * real-time match manager and sets the rematch button. The flag m_ISRematchingSend is reset on
 * each show and set by _On_RematchClick, and it decides how connection updates are handled: before
 * a rematch request a lost opponent only disables the button, after one the player is told and
 * sent home. The back key and _On_HomeClick leave through the same home path.
 */
using UnityEngine;

using System.Collections.Generic ;

using UnityEngine.UI;

using DG.Tweening ;
using SmartLocalization;

public class MultiPlayResultPanelUI_Com : MonoBehaviour
{
    #region [자신이 할 메시지 보내기 이벤트 설정]
    // 글로벌
    public Button RematchBTN ;
    public Text ResultLabel ;
    public Text MyScoreLabel ;  // 나의 누계데이터

    public Text OtherScoreLabel ; // 상대방 게임 점수.

    public Text MultiResultCommentLabel ;

    public Image BGPanelImage ;

    /// <summary>
    /// Both result panels take the same set of values, one per side; the other side's panel gets
    /// fixed language and country values when the opponent is a bot.
    /// </summary>
    public MultiResultInfoPanelUI_Com MyPlayerResultInfoCom ;
    public MultiResultInfoPanelUI_Com OtherPlayerResultInfoCom ;

    public Text ResultGoldLabel ;   // 괌 보상

    public ImageNTextGroupCenterRepos_Com ImgTextCenterReposCom ;

    #region [상단배너용]
    [Header("[상단배너용]")]
    public Image TopBannerImage ;
    public Sprite TopBannerDefaultSprite ;

    #endregion [상단배너용]

    // 재시작 이벤트용
    private bool m_ISRematchingSend = false ;
    #endregion [자신이 할 메시지 보내기 이벤트 설정]


    #region [DefaultLabel]
    /// <summary>
    /// Background tints chosen in SetVisibleMultiPlayResultPanel: a win or a draw uses
    /// WinBGColorVal, and only a loss uses LoseBGColorVal.
    /// </summary>
    [Header("[DefaultLabel]")]
    [SerializeField]
    [ShowOnly]
    protected Color WinBGColorVal = new Color(142f/255f,213f/255f,231f/255f) ;

    [SerializeField]
    [ShowOnly]
    protected Color LoseBGColorVal = new Color(231f/255f,151f/255f,131f/255f) ;

    #endregion [DefaultLabel]


    #region [초기 셋팅 플래그]
    /// <summary>
    /// Set once by Start after it subscribes to language changes; OnDestroy checks it so it only
    /// unsubscribes what was subscribed.
    /// </summary>
    [Header("[DefaultLabel]")]
    private bool m_ISInitSetting = false;
    #endregion [초기 셋팅 플래그]


    #region [추가]
    public Image Test_OtherImg ;
    #endregion [추가]


    public MultiResultAniPanelUI_Com MultiResultAniPanelUICom ;
    /// <summary>
    /// Updates the player's saved multiplayer totals from one finished match and then saves them.
    /// VSCount rises on every call, plus exactly one of draw, win or loss: 2 to 1 adds a win, 1 to
    /// 1 a draw. Max score uses the passed own score and max goals the current match goal count.
    /// The save runs last so it includes all of these changes, and calling this twice for one match
    /// counts the match twice.
    /// </summary>
    protected void SetMultiResultDatas( int p_myscore, int p_otherscore ){
        // 종합기록
        Singleton_Mono<PlayerDataManager>.GetI.MMyPlayerMultiInfoData.VSCount ++ ;
        if( p_myscore == p_otherscore ){
            Singleton_Mono<PlayerDataManager>.GetI.MMyPlayerMultiInfoData.DrawCount ++ ;
        }else if(p_myscore > p_otherscore){
            Singleton_Mono<PlayerDataManager>.GetI.MMyPlayerMultiInfoData.WinCount ++ ;
        }else{
            Singleton_Mono<PlayerDataManager>.GetI.MMyPlayerMultiInfoData.LoseCount ++ ;
        }

        Singleton_Mono<PlayerDataManager>.GetI.MMyPlayerMultiInfoData.SetMaxScore( p_myscore ) ;
        Singleton_Mono<PlayerDataManager>.GetI.MMyPlayerMultiInfoData.SetMaxGoal( csStatic.instance.mis.GetCurrentGoalCount() ) ;

        Singleton_Mono<PlayerDataManager>.GetI.SaveMultiPlayerInfoData( true ) ;
    }

    public void HideAllMultiPlayResultPanel(){
    }
    

    protected void OnDisable(){
        Debug.LogFormat(" QuitPanel OnDisable : " ) ;
        // 중앙 플랏폼 하단 배너 감추기.
		Singleton_Mono<FingerSoccerAdMobManager>.GetI.HideMiddleBanner() ;
    }

    // 멀티플레이 결산
    public void SetVisibleMultiPlayResultPanel( int p_myscore, int p_otherscore ){ // 싱글 결산

		// Shown here and hidden in OnDisable, so the middle banner stays up only while the panel
		// is active.
		Singleton_Mono<FingerSoccerAdMobManager>.GetI.ShowLoadMiddleBanner() ;
        // 뒤로가기 이벤트 설정.
        RegistBackEvent_MultiResultUI() ;
        
        // Cleared on every show so that connection updates handled by UpdateMultiPlayerConnecting
        // start in the branch for no rematch requested yet.
        m_ISRematchingSend = false ;

        MyScoreLabel.text = SmartString.Format("My Score : {0}",p_myscore) ;
        OtherScoreLabel.text = SmartString.Format("Score : {0}",p_otherscore) ;

        // Each side's flag goes to its own info panel; a draw passes true to both panels.
        bool ISMyWin = true ;
        bool ISOtherWin = false ;

        if( p_myscore == p_otherscore ){
            ResultLabel.text = LanguageM.GetTextValue("Draw") ; // 무승부
            BGPanelImage.color = WinBGColorVal ;

            MultiResultCommentLabel.text = LanguageM.GetTextValue("Draw");
            
            ISMyWin = true ;
            ISOtherWin = true ;
        }else if( p_myscore > p_otherscore ){
            ResultLabel.text = LanguageM.GetTextValue("You Win") ; // 이겼음.
            BGPanelImage.color = WinBGColorVal ;

            MultiResultCommentLabel.text = LanguageM.GetTextValue("Add MP");
            
            ISMyWin = true ;
            ISOtherWin = false ;
        }else{
            ResultLabel.text = LanguageM.GetTextValue("You Lose") ; // 졌음.
            BGPanelImage.color = LoseBGColorVal ;

            MultiResultCommentLabel.text = LanguageM.GetTextValue("Sub MP");

            ISMyWin = false ;
            ISOtherWin = true ;
        }

        Singleton_Mono_NotDestroy<FingerSoccerGooglePlayManager>.GetI.FingerSoccerRTM.SetMultiRoomState(E_MultiRoomState.MultiResult) ;

        #region [멀티게임 결론 데이터 전송 ]
        FingerSoccerRTMGooglePlayManager tRTM = Singleton_Mono_NotDestroy<FingerSoccerGooglePlayManager>.GetI.FingerSoccerRTM ;

        // The per-side numbers for the info panel come from the live match counters rather than
        // the arguments, while the labels and saved totals use p_myscore.
        int tMyScore   = csStatic.instance.mis.GetCurrentScore() ;
        int tMyShootCount = csStatic.instance.mis.GetCurrentInstanceShootCount() ;
        int tMyGoalCount = csStatic.instance.mis.GetCurrentInstanceGoalCount() ;
        int tMyComboCount = csStatic.instance.mis.GetCurrentMaxComboCount() ;


        // Shows the sum of the entry cost and the bonus points, so 10 and 5 give X15; the image
        // and text group is re-centred right after the text changes.
        ResultGoldLabel.text = SmartString.Format("X{0}",(MultiPanelUI_Com.MultGameUseMPPoint + MultiPanelUI_Com.MultGamePlusPoint)) ;
        
        ImgTextCenterReposCom.UpdateCenter() ;
        #endregion [멀티게임 결론 데이터 전송 ]
        #region [상단배너용]
        TopBannerImage.sprite = TopBannerDefaultSprite ;
        UpdateTopBannerImageSetting() ;
        #endregion [상단배너용]

        // 나의 결과창 업데이트

        // 구글 플레이어 정보 로드
        // 구글 정보 로드.
        int tGooglePlayerCount = SA_Singleton<GooglePlayManager>.Instance.players.Count ;
        
        Debug.LogFormat("Result Info Player Count : {0}",tGooglePlayerCount) ;

        // Logs every known Google player entry; nothing from this loop feeds the panels.
        foreach( KeyValuePair<string, GooglePlayerTemplate> pair in SA_Singleton<GooglePlayManager>.Instance.players)
        {
            Debug.LogFormat("Result Info : {0}, {1}, {2}, {3}, {4}, {5}",pair.Value.name,pair.Value.playerId,pair.Value.hasIconImage,pair.Value.hasHiResImage,pair.Value.iconImageUrl,pair.Value.hiResImageUrl) ;
        }
        SystemLanguage tMyLangType = tRTM.RTMPlayerLangType ;
        
        string tMyDeviceContry = tRTM.RTMPlayerContry2ISO ;
        // The country code is lowercased before it reaches the info panel, as the flag lookups in
        // MultiPlayerInfoPanelUI_Com also do.
        tMyDeviceContry = tMyDeviceContry.ToLower();

        Texture2D tMyTex = SA_Singleton<GooglePlayManager>.Instance.player.image ;
        
        // 나의 결과창으로 업데이트
        MyPlayerResultInfoCom.SetMultiPlayerInfoData( tRTM.RTMPlayerName, tMyTex, tMyLangType, tMyDeviceContry, tMyScore, tMyShootCount, tMyGoalCount, tMyComboCount, ISMyWin ) ;


        MultiOtherPlayerInGameData tOtherInGameData = tRTM.OtherInGameData ;
    
        SystemLanguage tOtherLangType = tRTM.RTMMultiPlayerLangType ;
        
        // Stays null for a bot, so the bot's panel is given no portrait texture.
        Texture2D tOtherTex = null;
        
        Debug.LogFormat(" MultiOther Player Bot : {0} ", tOtherInGameData.ISFakeBot) ;
        // A real opponent gets its exchanged language, country and downloaded icon; a bot gets
        // English and "us", with the same in-game score, shot, goal and combo values.
        if( !tOtherInGameData.ISFakeBot ){ // 실체가 있는 상대방이면..
            tOtherTex = Singleton_Mono_NotDestroy<FingerSoccerGooglePlayManager>.GetI.FingerSoccerRTM.OtherPlayerIconTex2D ;
        Debug.LogFormat(" Finger Tex : " ) ;
            OtherPlayerResultInfoCom.SetMultiPlayerInfoData( tRTM.OtherPlayerName , tOtherTex, tRTM.OtherMultiPlayerInfoData.LanguageType, tRTM.OtherMultiPlayerInfoData.Country2ISOStr.ToLower(), tOtherInGameData.ScoreVal, tOtherInGameData.ShootCountVal, tOtherInGameData.GoalCountVal, tOtherInGameData.ComboCountVal, ISOtherWin ) ;

        }else{ // 봇이면..
            OtherPlayerResultInfoCom.SetMultiPlayerInfoData( tRTM.OtherPlayerName , tOtherTex, SystemLanguage.English, "us", tOtherInGameData.ScoreVal, tOtherInGameData.ShootCountVal, tOtherInGameData.GoalCountVal, tOtherInGameData.ComboCountVal, ISOtherWin ) ;
        }
        
        Debug.LogFormat("Multi Result ImgURL : {0}, {1}, {2}, {3}, {4}, {5}",tRTM.OtherPlayerData.GpParticipant.IconImageUrl
            , tRTM.OtherPlayerData.GpParticipant.HiResImageUrl
            , tRTM.OtherPlayerData.GpParticipant.BigPhoto
            , tRTM.OtherPlayerData.GpParticipant.SmallPhoto
            ,Singleton_Mono_NotDestroy<FingerSoccerGooglePlayManager>.GetI.FingerSoccerRTM.OtherPlayerIconURL
            ,Singleton_Mono_NotDestroy<FingerSoccerGooglePlayManager>.GetI.FingerSoccerRTM.OtherPlayerIconTex2D) ;

        #region [멀티 결산]
        // The saved totals are updated only after both panels are filled, and on every call to
        // this method.
        SetMultiResultDatas( p_myscore, p_otherscore ) ;

        #endregion [멀티 결산]

        // 만약 다른 상대방이 준비완료 상태이면 리매치 버튼 에이블.
        if(Singleton_Mono_NotDestroy<FingerSoccerGooglePlayManager>.GetI.FingerSoccerRTM.ISStartMultiGame){
            // 리매치 버튼 에이블.
            SetRematchBTNEable(true) ;
        }else{
            // 리매치 버튼 디스에이블.
            SetRematchBTNEable(false) ;
        }

        
        // Runs last with the raw scores, after the labels, totals and button are set.
        MultiResultAniPanelUICom.SetMultiResultAniPanelUICom(p_myscore, p_otherscore) ;
    }

    /// <summary>
    /// Enables rematch only when the game has started and the player can pay the entry cost; a cost
    /// equal to gold still enables it, such as cost 10 with 10 gold.
    /// </summary>
    public void UpdateRematchBTNEnable(){
        if(Singleton_Mono_NotDestroy<FingerSoccerGooglePlayManager>.GetI.FingerSoccerRTM.ISStartMultiGame && MultiPanelUI_Com.MultGameUseMPPoint <= Singleton_Mono<PlayerDataManager>.GetI.PPlayerInfoData.Gold){
            // 리매치 버튼 에이블.
            SetRematchBTNEable(true) ;
        } 
        else{
            SetRematchBTNEable(false) ;
        }
    }

    // 리매치 결과 다른쪽이 넘어가면 실행하는 함수
    protected void RematchingCompleteTween(){
        // When the game has started, this enables the button and then goes straight through
        // _On_RematchClick, so its gold and connection checks still apply.
        if(Singleton_Mono_NotDestroy<FingerSoccerGooglePlayManager>.GetI.FingerSoccerRTM.ISStartMultiGame) {
            // 리매치 버튼 에이블.
            SetRematchBTNEable(true) ;

            _On_RematchClick() ;
        } 
        else{
            SetRematchBTNEable(false) ;
        }
    }

    #region [상단배너용]
    /// <summary>
    /// Restores the default top banner sprite; SetVisibleMultiPlayResultPanel calls it right after
    /// setting the same sprite.
    /// </summary>
    public void UpdateTopBannerImageSetting(){
        // 상단 배너 이미지 초기화.
        TopBannerImage.sprite = TopBannerDefaultSprite;
    }


    public void _On_TopBannerClickEvent(){
        Debug.LogFormat("MultiResult Banner Click : " ) ;
    }
    #endregion [상단배너용]



    #region [삭제,나가기처리역역]
    /// <summary>
    /// Returns early while the panel is hidden, so no leave notice appears outside the result
    /// screen. A connection state of DisConnecting or None means the opponent is gone: the player
    /// gets a notice and is sent home through the result panel held by the UI root.
    /// </summary>
    public void UpdateLeaveOtherPlayer(){
        if(!gameObject.activeSelf){ return ; }

		Debug.LogFormat(" UpdateLeaveOtherPlayer : {0}",Singleton_Mono_NotDestroy<FingerSoccerGooglePlayManager>.GetI.FingerSoccerRTM.MultiConnectType ) ;

        // 아직 리매치요청 버튼을 클릭하지 않은상태에서 상대방이 나갔을 경우.
        if( Singleton_Mono_NotDestroy<FingerSoccerGooglePlayManager>.GetI.FingerSoccerRTM.MultiConnectType == E_SimpleMultiConnectType.DisConnecting
            ||Singleton_Mono_NotDestroy<FingerSoccerGooglePlayManager>.GetI.FingerSoccerRTM.MultiConnectType == E_SimpleMultiConnectType.None
        ){
            string tNotify = LanguageM.GetTextValue("Rematch") ;
            string tMessage = LanguageM.GetTextValue("Other Player Remaching Leave.");
            
            ModalTopCanvas.OKBGMessageBoxShow(tMessage, tNotify,null) ;
            
            // 나가기 실행. ( 미리 보내놓은 Leave Room 신호가 있기때문에 켜지면 바로 꺼진다.  )
            // 처음 로비를 연결하고 룸리스트 패널을 켠다.
            csStatic.instance.ui.MultiResultUICom._On_HomeClick() ;
        }

    }

    #endregion [삭제,나가기처리역역]
    /// <summary>
    /// Called on connection changes. After a rematch request, losing the opponent shows the leave
    /// notice and goes home. Before one, losing the opponent only switches the rematch button off,
    /// and Connected switches it on again; any other state leaves the button as it is.
    /// </summary>
    public void UpdateMultiPlayerConnecting(){
        if(!gameObject.activeSelf){ return ; }


        if( m_ISRematchingSend ){ //  리매칭을 보낸상태에서 만약 누가 나갔다면
            
            Debug.LogFormat(" UpdateMultiPlayerConnecting in Rematch Send: {0}"
                ,Singleton_Mono_NotDestroy<FingerSoccerGooglePlayManager>.GetI.FingerSoccerRTM.MultiConnectType ) ;
            // 아직 리매치요청 버튼을 클릭하지 않은상태에서 상대방이 나갔을 경우.
            if( Singleton_Mono_NotDestroy<FingerSoccerGooglePlayManager>.GetI.FingerSoccerRTM.MultiConnectType == E_SimpleMultiConnectType.DisConnecting
                ||Singleton_Mono_NotDestroy<FingerSoccerGooglePlayManager>.GetI.FingerSoccerRTM.MultiConnectType == E_SimpleMultiConnectType.None
            ){
                string tNotify = LanguageM.GetTextValue("Rematch") ;
                string tMessage = LanguageM.GetTextValue("Other Player Remaching Leave.");
                
                ModalTopCanvas.OKBGMessageBoxShow(tMessage, tNotify,null) ;
                
                // 나가기 실행. ( 미리 보내놓은 Leave Room 신호가 있기때문에 켜지면 바로 꺼진다.  )
                // 처음 로비를 연결하고 룸리스트 패널을 켠다.
                csStatic.instance.ui.MultiResultUICom._On_HomeClick() ;
            }
        }else{ // 결과창만 다 업데이트 랭킹 등.
            // 연결됨 이벤트.
            if( Singleton_Mono_NotDestroy<FingerSoccerGooglePlayManager>.GetI.FingerSoccerRTM.MultiConnectType == E_SimpleMultiConnectType.DisConnecting 
                ||Singleton_Mono_NotDestroy<FingerSoccerGooglePlayManager>.GetI.FingerSoccerRTM.MultiConnectType == E_SimpleMultiConnectType.None
            ){ // 상대를 잃었을 경우.

                // 리매치 불가.
                SetRematchBTNEable(false) ;

            }else if(Singleton_Mono_NotDestroy<FingerSoccerGooglePlayManager>.GetI.FingerSoccerRTM.MultiConnectType == E_SimpleMultiConnectType.Connected){
                // 리매치 버튼 활성화.
                SetRematchBTNEable(true) ;
            }


            
        }
	}

    // 싱글로 보냄
    public void _On_HomeClick()
	{
        // 뒤로가기 이벤트 설정해제.
        UnRegistBackEvent_MultiResultUI() ;

        HideAllMultiPlayResultPanel() ;
		
        
        // 홈에서 호출할 경우 제대로 된 경로로 정리된다. 현제 UI상태 끝내기 Cancle 위해 보낸다.
        csStatic.instance.ui.MultiPanelUICom._On_MultiCancelClick() ;

        // 홈으로 보낸다. // 결과창은 메뉴에서 바로 보내줌.
		csStatic.instance.ui._On_HomeMainUI() ;
	}


    #region [RematchResGoldMessageBoxResult]

    /// <summary>
    /// Callback for the not-enough-gold prompt: OK opens the gold purchase panel, and any other
    /// result leaves the result screen for home.
    /// </summary>
    private void ResGoldMessageBoxResult(DialogResult p_result){
        Debug.LogFormat("ResMessageBoxResult : {0}",p_result) ;
        
        if(p_result == DialogResult.OK) {
            // 상점으로 보냄.
            csStatic.instance.ui.SetChnageBuyGoldPanel() ;
                     
        }
        else{
            csStatic.instance.ui.MultiResultUICom._On_HomeClick() ;
        }
    }
    #endregion [RematchResGoldMessageBoxResult]

	
	// 리매치 클릭(같은치팅/같은속도)
	public void _On_RematchClick()
	{
        // An entry cost above current gold stops the rematch and asks whether to buy gold; equal
        // gold passes, such as cost 10 with 10 gold.
        if( MultiPanelUI_Com.MultGameUseMPPoint > Singleton_Mono<PlayerDataManager>.GetI.PPlayerInfoData.Gold){
            string tMessage = LanguageM.GetTextValue("돈 부족");
            string tNotify = LanguageM.GetTextValue("Warring");
            
            ModalTopCanvas.OkCancelMessageBoxShow(tMessage, tNotify, ResGoldMessageBoxResult,LanguageM.GetTextValue("U_확인"),LanguageM.GetTextValue("U_Cancle")) ;

            return ;
        }


        // 리매치 버튼 비활성화
        SetRematchBTNEable(false) ;
        // 리매치 보냈음.
        m_ISRematchingSend = true ;
        // The button is switched off and the request flag set before this check, so a later
        // disconnect is handled as a lost rematch and the button can't be pressed again meanwhile.
        if( Singleton_Mono_NotDestroy<FingerSoccerGooglePlayManager>.GetI.FingerSoccerRTM.MultiConnectType == E_SimpleMultiConnectType.DisConnecting
            ||Singleton_Mono_NotDestroy<FingerSoccerGooglePlayManager>.GetI.FingerSoccerRTM.MultiConnectType == E_SimpleMultiConnectType.None
        ){// 기보낸값 전송필요 없음. 다른 플레이어가 나가고 없음.
            string tNotify = LanguageM.GetTextValue("Rematch") ;
            string tMessage = LanguageM.GetTextValue("Other Player Remaching Leave.");
            
            ModalTopCanvas.OKBGMessageBoxShow(tMessage, tNotify,null) ;
            
            // 나가기 실행. ( 미리 보내놓은 Leave Room 신호가 있기때문에 켜지면 바로 꺼진다.  )
            // 처음 로비를 연결하고 룸리스트 패널을 켠다.
            csStatic.instance.ui.MultiResultUICom._On_HomeClick() ;
        }else{
            // 상대방에게 리매치 결과 보냄.
            Singleton_Mono_NotDestroy<FingerSoccerGooglePlayManager>.GetI.FingerSoccerRTM.SendRematchMessage() ;
        }
	}

    // 새로하기 클릭(다른치팅/같은속도)
	public void _On_NewClick()
	{
   		// 처음 메뉴로 돌아간다.
		csStatic.instance.ui.MultiPanelUICom._On_MultiCancelClick() ;
		
		// 상점x버튼 클릭시 저장된 백업 가지고 멀티패널 활성화
		csStatic.instance.ui.SetSelectMultiPanel();
	}




	// 리매치 버튼 활성화, 비활성화
	public void SetRematchBTNEable(bool p_flag)
	{
        // While the panel is inactive this does nothing, so the button keeps whatever state it
        // last had.
        if(!gameObject.activeSelf){ return ; }

		RematchBTN.interactable = p_flag;
	}

    #region [뒤로가기 이벤트 설정 이벤트]
	/// <summary>
	/// Back-key callback; the index is ignored and it leaves like the home button, which also
	/// unregisters this callback.
	/// </summary>
	protected void _On_CallBackEvent_MultiResultUI(int p_index)
	{
		_On_HomeClick();
	}

	// 뒤로가기 이벤트 매니저에 등록
	public void RegistBackEvent_MultiResultUI()
	{
		// 뒤로가기 이벤트 설정 등록.
		Singleton_Mono_NotDestroy<BackKeyEventManager>.GetI.AddBackCallFN(_On_CallBackEvent_MultiResultUI) ;

	}
	
	// 뒤로가기 이벤트 매니저에서 해제
	public void UnRegistBackEvent_MultiResultUI()
	{
		// 뒤로가기 이벤트 설정 해제.
		Singleton_Mono_NotDestroy<BackKeyEventManager>.GetI.RemoveBackCallFN(_On_CallBackEvent_MultiResultUI) ;

	}
    #endregion [뒤로가기 이벤트 설정 이벤트]

    #region [SmartLanguage]
    public void InitAllSettingLabels(){
    }
    private void OnChangeLanguage(LanguageManager languageManager){
        InitAllSettingLabels() ;
    }
    #endregion [SmartLanguage]

    #region [Start]
    /// <summary>
    /// Subscribes to language changes once, then applies the current language to the labels.
    /// </summary>
    private void Start(){
        // 초기 셋팅 되기 전.
        if(!m_ISInitSetting){
            // 이벤트 잡음.
            var languageManager = LanguageManager.Instance;
            languageManager.OnChangeLanguage += OnChangeLanguage;

            InitAllSettingLabels() ; // 기존 등록된 UI 언어 전환.

            m_ISInitSetting = true;
        }
    }

    /// <summary>
    /// Unsubscribes only if Start subscribed and a language manager instance still exists.
    /// </summary>
    private void OnDestroy(){
        if (m_ISInitSetting && LanguageManager.HasInstance) {
            LanguageManager.Instance.OnChangeLanguage -= OnChangeLanguage;
        }
    }
    #endregion [Start]


    #region [추가]
    protected void Test_OtherImage(){
        Test_OtherImg.sprite = Singleton_Mono_NotDestroy<FingerSoccerGooglePlayManager>.GetI.FingerSoccerRTM.OtherCreateSpriteImg;
    }
    #endregion [추가]
}
