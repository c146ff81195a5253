/*
 * Shows one player's card in the multiplayer lobby: name, id, state, entry cost, portrait and
 * country flag. SetParticipant fills it for an opponent from a real-time participant, using its
 * small icon if present or loading one and swapping the portrait in a callback. With no
 * participant it shows a searching card whose flag cycles randomly through a looping tween.
 * SetPlayerInfoDataTemplate fills it from a Google player template and marks the card as the
 * player's own, after which SetParticipant leaves it alone. SetMultiPlayerDetailInfo stops the
 * cycling and shows the real flag and totals.
 */
using UnityEngine;
using UnityEngine.UI ;

using DG.Tweening ;
using SmartLocalization;

public class MultiPlayerInfoPanelUI_Com : MonoBehaviour
{
    #region [SerializeField]
    public Text PlayerNameLabel ;

    public Image PlayerThumImg ;

    public Image FlagThumImg ;
    /// <summary>
    /// Inspector sprites captured once by InitSettingDatas and used to reset the portrait and the
    /// flag.
    /// </summary>
    Sprite m_DefaultSprite ;
    Sprite m_DefaultFlagSprite ;

    public Text PlayerExLabel ;

    #region [추가확인용]
    [Header("[추가확인용]")]
    public Text PlayerStateLabel ;

    public Text PlayerID ;
    #endregion [추가확인용]

    #endregion [SerializeField]

    private bool m_ISInitSetting = false ;
    #region [트윈관련]
    // 트윈 관련
    protected Tween m_FlagRandomTween = null ;

    [Header("[깃발애니메이션용]")]
    public float m_DurationSec = 0.15f ;
    #endregion [트윈관련]


    /// <summary>
    /// Set by SetPlayerInfoDataTemplate; once true, SetParticipant returns without changing the
    /// card.
    /// </summary>
    private bool m_ISMyPanel = false ;

    /// <summary>
    /// The last sprite built from a downloaded texture, paired with the URL in m_CreateSpriteURL so
    /// the template path can reuse it.
    /// </summary>
    private Sprite m_CreateSpriteImg = null;

    private string m_CreateSpriteURL = string.Empty;
    
    /// <summary>
    /// Reads the inspector sprites as defaults, so it must run before anything replaces them;
    /// SetParticipant calls it first. The flag makes later calls do nothing, so a replaced sprite
    /// is never taken as a default.
    /// </summary>
    public void InitSettingDatas(){
        if(m_ISInitSetting){ return ; }
        
        m_DefaultSprite = PlayerThumImg.sprite ;
        m_DefaultFlagSprite = FlagThumImg.sprite ;

        m_ISInitSetting = true;
    }


    #region [내 멀티정보패널]
    // 내정보, 원격정보  GooglePlayManager.Instance.PlayerInfoDataMulti*  와 IPlayerDataM 참조.
    public void UpdateMainPlayerInfoData(){ // 내 멀티 정보 패널
    }
    
    #endregion [내 멀티정보패널]
    #region [멀티정보 패널]
    #region [트윈관련]
    /// <summary>
    /// Kills the tween without completing it, so the flag change callback does not run one last
    /// time. It then clears the handle so the next start creates a fresh loop.
    /// </summary>
    public void StopFlagTween(){
        if(m_FlagRandomTween != null){
            Debug.Log("ᕙ(•̀‸•́‶)ᕗ스톱 플래그 트윈ᕙ(•̀‸•́‶)ᕗ") ;
            m_FlagRandomTween.Kill(false) ; m_FlagRandomTween = null ;
        }
    }
    
    
    protected void StartRandomFlagTween(){
        Debug.Log("ᕙ(•̀‸•́‶)ᕗ스타트 플래그 트윈ᕙ(•̀‸•́‶)ᕗ") ;
        StopFlagTween() ;
        
        // An endless restart loop of a delay: every m_DurationSec seconds a random flag is shown,
        // so 0.15 s gives about six or seven changes per second. The false argument makes it run
        // on scaled time.
        m_FlagRandomTween = DOVirtual.DelayedCall(m_DurationSec,SetRandomFlagChnage,false).SetLoops(-1,LoopType.Restart);
    }

    protected void SetRandomFlagChnage(){
        // 기존 설정된 플래그 이미지가 존재할 때.
        int tRandIndex = Random.Range(0,PlayerDataManager.RandomFlagSpriteNameArr.Length) ;
        
        string tFlagSpriteName = PlayerDataManager.RandomFlagSpriteNameArr[tRandIndex];
        
        FlagThumImg.sprite = Singleton_Mono<SpriteManager>.GetI.GetSpriteByNameDic(tFlagSpriteName)  ;
    }
    #endregion [트윈관련]

    // SetPanelType 타입에 맞게 정보 설정 해준다.
    public void SetParticipant(UM_RTM_Participant participant){
        InitSettingDatas() ;

        if(m_ISMyPanel){ return ; } // 나의 정보는 이곳에서 설정 안 함.

        #region [추가]
        PlayerExLabel.text = string.Empty ;
        #endregion [추가]

        // With no opponent yet, shows a searching card with the default portrait and starts flag
        // cycling. The cycling stops only when StopFlagTween runs, for example through
        // SetMultiPlayerDetailInfo.
        if(participant == null){ // 상대방 참가자가 없을 경우.

            PlayerID.text = "_none 0";
            PlayerNameLabel.text = "Searching" ;
            PlayerStateLabel.text = string.Format("State : {0}",GP_RTM_ParticipantStatus.STATUS_UNRESPONSIVE) ;
            PlayerThumImg.sprite = m_DefaultSprite ;

            
            // 깃발 랜덤 흔들기 시작.
            FlagThumImg.sprite = m_DefaultFlagSprite ;
            StartRandomFlagTween() ;

            Debug.LogErrorFormat("Null Participant Data : " ) ;

        }else{
            
            PlayerID.text = participant.Id;
            PlayerNameLabel.text = SmartString.Format("Name: {0}",participant.Name) ;
            PlayerStateLabel.text = SmartString.Format("State : {0}",participant.Status) ;
            
            PlayerExLabel.text = SmartString.Format("U_EnterMP{0}", MultiPanelUI_Com.MultGameUseMPPoint) ;

            Debug.LogErrorFormat("Participant Data Image : {0}, {1} ",participant.SmallIcon,participant.HighResImage) ;
            if(participant.SmallIcon != null)
            {
                // 이전 버전에서 로드된 이미지가 있을 경우.
                Rect tRect = new Rect(0, 0, participant.SmallIcon.width, participant.SmallIcon.height);
                // The sprite covers the whole texture and has a centred pivot.
                m_CreateSpriteImg = Sprite.Create (participant.SmallIcon, tRect, new Vector2 (0.5f, 0.5f)) ;
                PlayerThumImg.sprite = m_CreateSpriteImg ;
            }else{
                
                // 로드 전 초기화.
                Debug.LogFormat("Participant Small Image Load : {0}, {1} ",participant.GpParticipant.HiResImageUrl,participant.GpParticipant.IconImageUrl ) ;

                // The default portrait stays until the load callback swaps in the downloaded one.
                PlayerThumImg.sprite = m_DefaultSprite ;
                
                // 콜벡설정
                participant.SmallPhotoLoaded += RTM_ParticipantSmallIconLoad_CallFN ;
                participant.SmallPhotoLoaded += Singleton_Mono_NotDestroy<FingerSoccerGooglePlayManager>.GetI.FingerSoccerRTM.RTM_ParticipantSmallIconLoad_CallFN ;

                // 템플릿 이미지 로드.
                participant.LoadSmallPhoto();
            }
        }
    }
    
    #region [참가자 로드 콜벡 함수들]
    /// <summary>
    /// After building the sprite it removes only itself from SmallPhotoLoaded, so one load updates
    /// this card once.
    /// </summary>
    private void RTM_ParticipantSmallIconLoad_CallFN(Texture2D p_loadtex, UM_RTM_Participant p_participant){
        // 로드 완료 콜벡 해제.
        Debug.LogFormat(" RTM_ParticipantSmallIconLoad_CallFN : {0}, {1}",p_participant.Name, p_loadtex.name ) ;
        Rect tSize = new Rect(0, 0, p_loadtex.width, p_loadtex.height) ;
        m_CreateSpriteImg = Sprite.Create (p_loadtex, tSize, new Vector2(0.5f, 0.5f)) ;
        
        PlayerThumImg.sprite = m_CreateSpriteImg ;

        p_participant.SmallPhotoLoaded -= RTM_ParticipantSmallIconLoad_CallFN ;
    }

    /// <summary>
    /// Same as the small-icon handler, but for BigPhotoLoaded.
    /// </summary>
    private void RTM_ParticipantBigPhotoLoad_CallFN(Texture2D p_loadtex, UM_RTM_Participant p_participant){
        // 로드 완료 콜벡 해제.
        Debug.LogFormat(" RTM_ParticipantBigPhotoLoad_CallFN : {0}, {1}",p_participant.Name, p_loadtex.name ) ;
        Rect tSize = new Rect(0, 0, p_loadtex.width, p_loadtex.height) ;
        m_CreateSpriteImg = Sprite.Create (p_loadtex, tSize, new Vector2(0.5f, 0.5f)) ;
        
        PlayerThumImg.sprite = m_CreateSpriteImg ;

        p_participant.BigPhotoLoaded -= RTM_ParticipantBigPhotoLoad_CallFN ;
    }

    // 2018-03-21 아직 미사용....
    private void SmallIconLoaded_CallFN(Texture2D p_loadtex, GooglePlayerTemplate p_template){
        // 로드 완료 콜벡 해제.
        p_template.SmallPhotoLoaded -= SmallIconLoaded_CallFN ;
        Debug.LogFormat(" SmallIconLoaded_CallFN :" ) ;
        m_CreateSpriteImg = Sprite.Create (p_loadtex, new Rect(0, 0, p_loadtex.width, p_loadtex.height), new Vector2(0.5f, 0.5f)) ;
        PlayerThumImg.sprite = m_CreateSpriteImg ;
    }
    private void BigIconLoaded_CallFN(Texture2D p_loadtex, GooglePlayerTemplate p_template){
        // 로드 완료 콜벡 해제.
        p_template.BigPhotoLoaded -= BigIconLoaded_CallFN ;
        Debug.LogFormat(" BigIconLoaded_CallFN :" ) ;
        m_CreateSpriteImg = Sprite.Create (p_loadtex, new Rect(0, 0, p_loadtex.width, p_loadtex.height), new Vector2(0.5f, 0.5f)) ;
        PlayerThumImg.sprite = m_CreateSpriteImg ;
    }
    #endregion [참가자 로드 콜벡 함수들]

    #region [~미사용~]
    /// <summary>
    /// Fills the card from a Google template. With no template it shows a placeholder and cycles
    /// flags. Otherwise a missing image starts a load whose callback sets the portrait later, and
    /// the card is marked as the player's own so SetParticipant stops changing it.
    /// </summary>
    public void SetPlayerInfoDataTemplate(GooglePlayerTemplate p_template,SystemLanguage p_playerlanguagetype,string p_playerdivicecontry = "none"
        ,GP_RTM_ParticipantStatus p_type = GP_RTM_ParticipantStatus.STATUS_NOT_INVITED_YET ){
        
        StopFlagTween() ;
        
        if(p_template == null){

            PlayerID.text = "Player";
            PlayerNameLabel.text = "Player";
            PlayerStateLabel.text = string.Format("State : {0}",GP_RTM_ParticipantStatus.STATUS_UNRESPONSIVE) ;
            PlayerThumImg.sprite = m_DefaultSprite ;
            // 깃발 랜덤 흔들기 시작.
            FlagThumImg.sprite = m_DefaultFlagSprite ;
            StartRandomFlagTween() ;
            return ;
        }
        
        // 2018-05-30 로드 이미지가 정상 적용되지 않을 경우 2차 시도 신호를 보낸다.(첫 진입일 경우.)
        Debug.LogFormat("PlayerInfoDat Template : {0}, {1}, {2}, {3}, {4}, {5}"
            , p_template.iconImageUrl
            , p_template.hiResImageUrl
            , p_template.hasIconImage
            , p_template.hasHiResImage
            , p_template.icon
            , p_template.image);

        // 실패 했을 경우.
        if(p_template.image == null ){
            p_template.BigPhotoLoaded += BigIconLoaded_CallFN ;
            p_template.LoadImage() ;
        } 

        m_ISMyPanel = true ;
        // 임시하는 참가자 데이터를 받아옴d
        GooglePlayerTemplate tGameData =  p_template ;
        if(tGameData != null){
            
            PlayerID.text = tGameData.playerId;
            PlayerNameLabel.text = SmartString.Format("Name: {0}",tGameData.name) ;

            #region [추가]
            PlayerExLabel.text = SmartString.Format("U_EnterMP{0}", MultiPanelUI_Com.MultGameUseMPPoint) ;
            #endregion [추가]


            Texture2D tHIResImg = tGameData.image; // 2018-03-24 수정.
            string tIconURL = tGameData.hiResImageUrl;

            Debug.LogFormat("Player tempiconURL : {0}",tIconURL ) ;
            
            if(tHIResImg != null) // Hi 
            {
                // A sprite is rebuilt only on first use or when the hi-res URL changes; the same
                // URL keeps the existing sprite even if the texture differs.
                if(m_CreateSpriteImg == null){ // 처음 설정하는 경우.
                    Rect tRect = new Rect(0, 0, tHIResImg.width, tHIResImg.height);
                    m_CreateSpriteImg = Sprite.Create (tHIResImg, tRect, new Vector2 (0.5f, 0.5f)) ;
                    m_CreateSpriteURL = tIconURL ;
                }else{
                    if(tIconURL != m_CreateSpriteURL){ // 이전에 설정한 주소가 다를경우만 설정.
                        Rect tRect = new Rect(0, 0, tHIResImg.width, tHIResImg.height);
                        m_CreateSpriteImg = Sprite.Create (tHIResImg, tRect, new Vector2 (0.5f, 0.5f)) ;
                        m_CreateSpriteURL = tIconURL ;
                    }
                }
                
                PlayerThumImg.sprite = m_CreateSpriteImg ;
            }
            
            // 2018-04-28 기기에 설정된 국가정보로 설정한다.
            string tDeviceContry = p_playerdivicecontry.ToLower();
            Debug.LogFormat("MultiPlayerInfo  SetPlayerInfoDataTemplate : {0} ",tDeviceContry ) ;
            FlagThumImg.sprite = Singleton_Mono<SpriteManager>.GetI.GetSpriteByNameDic(tDeviceContry)  ;
            
            PlayerStateLabel.text = SmartString.Format("State : {0}, {1}", p_type , p_playerlanguagetype) ;

        }else{
            
            PlayerID.text = "Player";
            PlayerNameLabel.text = "Player";
            PlayerStateLabel.text = string.Format("State : {0}",GP_RTM_ParticipantStatus.STATUS_UNRESPONSIVE) ;
            PlayerThumImg.sprite = m_DefaultSprite ;
            FlagThumImg.sprite = m_DefaultFlagSprite ;
        }
    }
    #endregion [~미사용~]
    /// <summary>
    /// Stops the random flag cycling first so it cannot overwrite the real flag set here.
    /// </summary>
    public void SetMultiPlayerDetailInfo(MultiPlayerInfoData p_multiPlayerInfoData ){
        StopFlagTween() ;
        
        PlayerStateLabel.text = SmartString.Format("VS : {0}, Score :{1}, Lang:{2}",p_multiPlayerInfoData.VSCount, p_multiPlayerInfoData.MaxScore,p_multiPlayerInfoData.LanguageType);
        FlagThumImg.sprite = Singleton_Mono<SpriteManager>.GetI.GetSpriteByNameDic(p_multiPlayerInfoData.Country2ISOStr.ToLower())  ;
    }


    #endregion [멀티정보 패널]


    #region [Start]

    private void Start()
	{
	}

    /// <summary>
    /// Kills the looping tween so it stops calling into this destroyed component.
    /// </summary>
    private void OnDestroy()
    {
        StopFlagTween() ;
    }
    #endregion [Start]
}
