/*
 * Plays the game's background music and sound effects, and keeps them in line with the player's
 * BGM and SFX on/off settings. Awake publishes the instance as the static share, and init loads
 * the saved options, starts the menu music and subscribes to ball collisions. Each sound is named
 * by a SOUND_NAME key, which m_AudioClipURLDic maps to a Resources path for loading clips and to a
 * short name for AudioCenter.playSound. Background music goes through the single MemAudioSource,
 * and MemCurrentType remembers which music type is active. Effects play either through
 * AudioCenter, throttled per sound by ShotSoundSFX, or through cached child AudioSource objects
 * created by playSoundSFX. Changing either on/off property re-applies mute state to every channel
 * and notifies EventRecheckAllSound listeners.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 사운드 매니저
/// SFX, BGM 채널로 사운드 구성
/// SOUND_NAME, m_AudioClipURLDic이 사운드 매니저의 핵심
/// </summary>
public class NewSoundManager : MonoBehaviour
{
    /// <summary>
    /// The one AudioSource used for background music; muting it silences only BGM, because effects
    /// play through AudioCenter or their own child sources.
    /// </summary>
    [SerializeField] public AudioSource MemAudioSource;
    public static NewSoundManager share;

    private bool isSFXOn = true;
    private bool isBGMusicOn = true;

    /// <summary>
    /// Every assignment, even one to the same value, runs recheckAllSound, so listeners are
    /// notified and every channel is re-muted or unmuted at once.
    /// </summary>
    public bool IsSFXOn
    {
        get { return isSFXOn; }
        set
        {
            isSFXOn = value;
            recheckAllSound();
        }
    }

    public bool IsBGMusicOn
    {
        get { return isBGMusicOn; }
        set
        {
            isBGMusicOn = value;
            recheckAllSound();
        }
    }

    /// <summary>
    /// E_BGMType.Max means no music type is selected; SetPlayBackGround skips a request only when
    /// it matches this value, so resetting it to Max forces the next request to play.
    /// </summary>
    private E_BGMType MemCurrentType = E_BGMType.Max;

    /// <summary>
    /// Starts as an empty lambda so it can be invoked with no subscribers without a null check;
    /// listeners get (BGM on, SFX on) in that order.
    /// </summary>
    public static Action<bool, bool> EventRecheckAllSound = (a, b) => { };

    Hashtable soundBG = null;
    Hashtable soundSFX = null;

    private bool _backUpStateSFX = false;
    private bool _backUpStateBG = false;

    public ArrayList sounds = null;
    
    /// <summary>
    /// Last start time (Time.time) of each effect, read by ShotSoundSFX to drop repeats; init
    /// refills it with 0 for SOUND_NAME values 0 to 52.
    /// </summary>
    [SerializeField] public static Dictionary<SOUND_NAME, float> m_AudioClipStartTime = new Dictionary<SOUND_NAME, float>(53);
    /// <summary>
    /// Cache of clips loaded by GetSoundClipDic; getSound does not use it.
    /// </summary>
    protected static Dictionary<SOUND_NAME, UnityEngine.AudioClip> m_AudioClipDic = new Dictionary<SOUND_NAME, UnityEngine.AudioClip>();

    // 이쪽을 동일하게 했음
    public static Dictionary<SOUND_NAME, SoundLinkStringName> m_AudioClipURLDic = new Dictionary<SOUND_NAME, SoundLinkStringName>(53)
    {//순서는 상관 없음
        {SOUND_NAME.UseBigball,new SoundLinkStringName{ ClipURL= "Sound/ShotSound/big_ball", ShotURL = "big_ball"} }
        ,{SOUND_NAME.UseDbBall,new SoundLinkStringName{ ClipURL= "Sound/ShotSound/double_score", ShotURL = "double_score"} }
        ,{SOUND_NAME.Combo_Up,new SoundLinkStringName{ ClipURL= "Sound/ShotSound/Combo_Up", ShotURL = "Combo_Up"} }
        ,{SOUND_NAME.GK_LevelUp,new SoundLinkStringName{ ClipURL= "Sound/ShotSound/GK_LevelUp", ShotURL = "GK_LevelUp"} }
        ,{SOUND_NAME.FireShoot,new SoundLinkStringName{ ClipURL= "Sound/ShotSound/FireShot", ShotURL = "FireShot"} }
        ,{SOUND_NAME.Shoot, new SoundLinkStringName{ ClipURL = "Sound/ShotSound/Kick_Sound", ShotURL="Kick_Sound"} }
        ,{SOUND_NAME.GoalKeeper_Catch, new SoundLinkStringName{ ClipURL = "Sound/ShotSound/goalkeeper_catch", ShotURL="goalkeeper_catch"} }
        ,{SOUND_NAME.Whistle, new SoundLinkStringName{ ClipURL = "Sound/ShotSound/whistle", ShotURL="whistle"} }
        ,{SOUND_NAME.Crowd_Goal, new SoundLinkStringName{ ClipURL = "Sound/ShotSound/crowd_goal", ShotURL="crowd_goal"} }
        ,{SOUND_NAME.Crowd_Out, new SoundLinkStringName{ ClipURL = "Sound/ShotSound/crowd_out", ShotURL="crowd_out"} }
        ,{SOUND_NAME.Button, new SoundLinkStringName{ ClipURL = "Sound/ShotSound/button", ShotURL="button"} }
        ,{SOUND_NAME.Ball_Hit_Bar, new SoundLinkStringName{ ClipURL = "Sound/ShotSound/ball_hit_bar 1", ShotURL="ball_hit_bar"} }
        ,{SOUND_NAME.Ball_Hit_Net, new SoundLinkStringName{ ClipURL = "Sound/ShotSound/InGame_NetHit02", ShotURL="InGame_NetHit02"} }
        ,{SOUND_NAME.Ball_Hit_Player_Wall, new SoundLinkStringName{ ClipURL = "Sound/ShotSound/goalkeeper_catch", ShotURL="goalkeeper_catch"} }
        ,{SOUND_NAME.Ball_Hit_Goal, new SoundLinkStringName{ ClipURL = "Sound/ShotSound/ball_hit_goal_signal", ShotURL="ball_hit_goal_signal"} }
        ,{SOUND_NAME.Ball_Hit_Goal_Extra, new SoundLinkStringName{ ClipURL = "Sound/ShotSound/ball_hit_goal_extra_signal", ShotURL="ball_hit_goal_extra_signal"} }
        ,{SOUND_NAME.BG_Crowd, new SoundLinkStringName{ ClipURL = "Sound/ShotSound/crowd_out", ShotURL="crowd_out"} }
        ,{SOUND_NAME.BG_Menu, new SoundLinkStringName{ ClipURL = "Sound/ShotSound/BG_Football_Menu", ShotURL="BG_Football_Menu"} }
        ,{SOUND_NAME.BG_Menu1, new SoundLinkStringName{ ClipURL = "Sound/ShotSound/BG_Football_Fast", ShotURL="BG_Football_Fast"} }
        
        ,{SOUND_NAME.Keeper_Punch, new SoundLinkStringName{ ClipURL = "Sound/ShotSound/Keeper_Punch_01", ShotURL="Keeper_Punch_01"} }

        //===< 인게임 효과음 시작 >===========
        ,{SOUND_NAME.InGame_StartCount, new SoundLinkStringName{ ClipURL = "Sound/ShotSound/InGame_StartCount", ShotURL="InGame_StartCount"} }
        ,{SOUND_NAME.InGame_StartWhistle, new SoundLinkStringName{ ClipURL = "Sound/ShotSound/InGame_StartWhistle", ShotURL="InGame_StartWhistle"} }
        ,{SOUND_NAME.InGame_EndWhistle, new SoundLinkStringName{ ClipURL = "Sound/ShotSound/InGame_EndWhistle", ShotURL="InGame_EndWhistle"} }
        ,{SOUND_NAME.InGame_GoalPostHit, new SoundLinkStringName{ ClipURL = "Sound/ShotSound/ball_hit_bar", ShotURL="ball_hit_bar"} }
        ,{SOUND_NAME.InGame_NetHit0, new SoundLinkStringName{ ClipURL = "Sound/ShotSound/InGame_NetHit02", ShotURL="InGame_NetHit02"} }
        ,{SOUND_NAME.InGame_NetHit1, new SoundLinkStringName{ ClipURL = "Sound/ShotSound/InGame_NetHit02", ShotURL="InGame_NetHit02"} }
        ,{SOUND_NAME.InGame_Sighs, new SoundLinkStringName{ ClipURL = "Sound/ShotSound/InGame_Sighs", ShotURL="InGame_Sighs"} }
        ,{SOUND_NAME.InGame_PantingMale, new SoundLinkStringName{ ClipURL = "Sound/ShotSound/InGame_PantingMale", ShotURL="InGame_PantingMale"} }
        ,{SOUND_NAME.InGame_BuBuJella, new SoundLinkStringName{ ClipURL = "Sound/ShotSound/InGame_BuBuJella", ShotURL="InGame_BuBuJella"} }
        ,{SOUND_NAME.InGame_Scrim00, new SoundLinkStringName{ ClipURL = "Sound/ShotSound/InGame_Scrim00", ShotURL="InGame_Scrim00"} }
        ,{SOUND_NAME.InGame_Scrim01, new SoundLinkStringName{ ClipURL = "Sound/ShotSound/InGame_Scrim01", ShotURL="InGame_Scrim01"} }
        ,{SOUND_NAME.InGame_Scrim02, new SoundLinkStringName{ ClipURL = "Sound/ShotSound/InGame_Scrim02", ShotURL="InGame_Scrim02"} }
        ,{SOUND_NAME.InGame_Scrim03, new SoundLinkStringName{ ClipURL = "Sound/ShotSound/InGame_Scrim03", ShotURL="InGame_Scrim03"} }
        ,{SOUND_NAME.InGame_Scrim04, new SoundLinkStringName{ ClipURL = "Sound/ShotSound/InGame_Scrim04", ShotURL="InGame_Scrim04"} }
        ,{SOUND_NAME.InGame_FireCracker, new SoundLinkStringName{ ClipURL = "Sound/ShotSound/InGame_Firecracker_Medium", ShotURL="InGame_Firecracker_Medium"} }
        ,{SOUND_NAME.InGame_GroundHit0, new SoundLinkStringName{ ClipURL = "Sound/ShotSound/Ground01", ShotURL="Ground01"} }
        ,{SOUND_NAME.InGame_GroundHit1, new SoundLinkStringName{ ClipURL = "Sound/ShotSound/Ground02", ShotURL="Ground02"} }
        ,{SOUND_NAME.InGame_GroundHit2, new SoundLinkStringName{ ClipURL = "Sound/ShotSound/Ground03", ShotURL="Ground03"} }
        ,{SOUND_NAME.InGame_PenceHit0, new SoundLinkStringName{ ClipURL = "Sound/ShotSound/Pence00", ShotURL="Pence00"} }
        ,{SOUND_NAME.InGame_PenceHit1, new SoundLinkStringName{ ClipURL = "Sound/ShotSound/Pence01", ShotURL="Pence01"} }
        ,{SOUND_NAME.InGame_PenceHit2, new SoundLinkStringName{ ClipURL = "Sound/ShotSound/Pence02", ShotURL="Pence02"} }
        ,{SOUND_NAME.InGame_MultiOtherAddScore, new SoundLinkStringName{ ClipURL = "Sound/ShotSound/ball_hit_goal_signal", ShotURL="ball_hit_goal_signal"} }
        //===< 인게임 효과음 끝 >===========
        
        //===< 배경음 MP3 시작 >===========
        ,{SOUND_NAME.MainUIBGM0, new SoundLinkStringName{ ClipURL = "Sound/BGM/LobbyMusic", ShotURL=string.Empty} }
        ,{SOUND_NAME.InGameBGM0, new SoundLinkStringName{ ClipURL = "Sound/BGM/InGame_BGM0", ShotURL=string.Empty} }
        ,{SOUND_NAME.InGameBGM1, new SoundLinkStringName{ ClipURL = "Sound/BGM/InGame_BGM1", ShotURL=string.Empty} }
        ,{SOUND_NAME.InGame_MissionSuccess, new SoundLinkStringName{ ClipURL = "Sound/BGM/InGame_MissionSuccess", ShotURL=string.Empty} }
        ,{SOUND_NAME.InGame_MissionFail, new SoundLinkStringName{ ClipURL = "Sound/ShotSound/InGame_MissionFail", ShotURL="InGame_MissionFail"} }
        //===< 배경음 MP3 끝 >===========
        
        //===< 새롭게 작업하시는 분께서 만들어주신 사운드 시작 >===========
        ,{SOUND_NAME.slidePopup, new SoundLinkStringName{ ClipURL = "Sound/ShotSound/SOUND_SLIDE_POPUP", ShotURL="SOUND_SLIDE_POPUP"} }
        ,{SOUND_NAME.newBtn, new SoundLinkStringName{ ClipURL = "Sound/ShotSound/SOUND_BUTTON", ShotURL="SOUND_BUTTON"} }
        ,{SOUND_NAME.MissionClear, new SoundLinkStringName{ ClipURL = "Sound/ShotSound/SOUND_MISSION_CLEAR", ShotURL="SOUND_MISSION_CLEAR"} }
        ,{SOUND_NAME.SoundTarget, new SoundLinkStringName{ ClipURL = "Sound/ShotSound/SOUND_TARGET", ShotURL="SOUND_TARGET"} }
         ,{SOUND_NAME.ResultWinSound, new SoundLinkStringName{ ClipURL = "Sound/ShotSound/SOUND_RESULT_WIN", ShotURL="SOUND_RESULT_WIN"} }
        ,{SOUND_NAME.DayBonus, new SoundLinkStringName{ ClipURL = "Sound/ShotSound/bonus", ShotURL="bonus"} }
        ////===< 새롭게 작업하시는 분께서 만들어주신 사운드 끝 >===========
    };

    /// <summary>
    /// 사운드 상태를 백업하고 잠시 모두 끕니다.
    /// </summary>
    public void turnOffSoundTemporary()
    {
        // The backup must be taken before the flags are cleared; a second call before
        // recoverSoundState would back up the already-off flags, and the original settings would
        // be lost.
        _backUpStateSFX = IsSFXOn;
        _backUpStateBG = IsBGMusicOn;
        // Each assignment goes through its setter, so recheckAllSound runs twice and stops the
        // background music.
        IsSFXOn = false;
        IsBGMusicOn = false;
    }

    /// <summary>
    /// 백업해 둔 사운드 상태로 되돌립니다.
    /// </summary>
    public void recoverSoundState()
    {
        // Restoring BGM only unmutes MemAudioSource; the music was stopped when it was turned off,
        // so playback resumes only after a later SetPlayBackGround or ResumeBgm call.
        IsSFXOn = _backUpStateSFX;
        IsBGMusicOn = _backUpStateBG;
    }

    private void Awake()
    {
        // Every On* helper returns early while share is null, so sounds requested before Awake are
        // dropped.
        share = this;
    }

    // 사운드 종류 초기화
    public void init()
    {
        // 셋팅해 준다.
        sounds = new ArrayList();
        soundBG = new Hashtable();
        soundSFX = new Hashtable();


        // Temporary defaults; they are overwritten below with the settings that init ends up with.
        _backUpStateBG = true;
        _backUpStateSFX = true;

        m_AudioClipStartTime.Clear();
        // Keys are made by casting 0..52 to SOUND_NAME; a key outside that range is added later by
        // ShotSoundSFX with an error log.
        int Max = 53;
        for (int i = 0; i < Max; ++i)
        {
            m_AudioClipStartTime.Add((SOUND_NAME)i, 0.0f);
        }

        // The option values go into the backing fields directly, not through the properties, so no
        // recheck or event runs while loading.
        if (PlayerDataManager.GetI != null)
        {
            Debug.Log("여기 안타나?");
            isBGMusicOn = PlayerDataManager.GetI.PPlayerOptionData.ISBGM;
            isSFXOn = PlayerDataManager.GetI.PPlayerOptionData.ISEffectSound;

            // Runs only when player data exists; with BGM off, SetPlayBackGround returns at once
            // and MemCurrentType stays unset.
            SetPlayBackGround(E_BGMType.MainMenuBGM);
        }

        // Ball collisions from Shoot are routed to BallEvent_OnCollisionEnter, which picks a sound
        // from the tag of the object hit.
        Shoot.EventOnCollisionEnter += BallEvent_OnCollisionEnter;
        _backUpStateBG = IsBGMusicOn;
        _backUpStateSFX = IsSFXOn;

        // Goes through the SFX switch and the repeat throttle like any other effect; right after
        // startup, when Time.time is under 0.1, the throttle skips it because the stored start
        // time is 0.
        NewSoundManager.share.ShotSoundSFX(SOUND_NAME.Shoot);
    }

    private void Start()
    {
    }

    private void clearAll()
    {
        // 전부 지워준다.
        soundBG.Clear();
        soundSFX.Clear();
    }

    /// <summary>
    /// 사운드  에러 체크
    /// </summary>
    private void recheckAllSound()
    {
        // Listeners are told first, then each channel is muted or unmuted to match its flag.
        EventRecheckAllSound(IsBGMusicOn, IsSFXOn);
        
        // 배경음악 다시 체크
        if (IsBGMusicOn == false)
        {
            muteAllBGMusic();
        }
        else
        {
            unMuteAllCurrentBGMusic();
        }

       
        if (IsSFXOn == false)
        {
            muteAllSFXMusic();
        }
        else
        {
            unMuteAllCurrentSFX();
        }
    }

    /// <summary>
    /// 음악을 모두 끕니다.
    /// </summary>
    private void muteAllBGMusic()
    {
        // Clearing the type together with stopping playback lets a later request for the same type
        // start the music again.
        MemCurrentType = E_BGMType.Max;
        MemAudioSource.mute = true;
        SetStopCurrentBackGroundSound();
    }

    /// <summary>
    /// 음악을 모두 끕니다.
    /// </summary>
    private void muteAllSFXMusic()
    {
        // 사운드
        foreach (GameObject obj in soundSFX.Values)
        {
            // Entries whose GameObject no longer carries an AudioSource are skipped.
            if (obj.GetComponent<AudioSource>())
            {
                obj.GetComponent<AudioSource>().mute = true;
            }
        }
    }

    /// <summary>
    /// (공유 기능) 현제 음악을 다시 틀어 줍니다.
    /// </summary>
    private void unMuteAllCurrentSFX()
    {
        // 사운드
        foreach (GameObject obj in soundSFX.Values)
        {
            if (obj.GetComponent<AudioSource>())
            {
                obj.GetComponent<AudioSource>().mute = false;
            }
        }
    }

    /// <summary>
    /// (공유 기능) 현제 음악을 다시 틀어 줍니다.
    /// </summary>
    private void unMuteAllCurrentBGMusic()
    {
        MemAudioSource.mute = false;
    }

    /// <summary>
    /// bgm트랙 지나가면 다음 것으로 이동
    /// </summary>
    /// <param name="indx_"></param>
    public void ResumeBgm(E_BGMType indx_)
    {
        // Clears the remembered type so SetPlayBackGround will not treat the request as a
        // duplicate.
        MemCurrentType = E_BGMType.Max;
        if (indx_ == E_BGMType.InGameBGM)
        {
            // InGameBGM draws a fresh random track; every other value falls back to the main menu
            // music.
            SetPlayBackGround(E_BGMType.InGameBGM);
        }
        else
        {
            // Unmutes directly, but SetPlayBackGround still returns without playing when BGM is
            // switched off.
            MemAudioSource.mute = false;
            SetPlayBackGround(E_BGMType.MainMenuBGM);
        }
    }

    /// <summary>
    /// BGM 자원을 요청합니다.
    /// </summary>

    public void SetPlayBackGround(E_BGMType p_type)
    {
        Debug.Log("이것이 호출되는 시점은?");
        Debug.Log("isBGMusicOn : " + isBGMusicOn);
        // Asking for the type already playing does nothing, so the track is not restarted; with
        // BGM off nothing changes, not even MemCurrentType.
        if (MemCurrentType == p_type
            || isBGMusicOn == false)
        {
            return;
        }

        MemCurrentType = p_type;
        SOUND_NAME _type = SOUND_NAME.MainUIBGM0;

        if (MemCurrentType == E_BGMType.MainMenuBGM)
        {
            _type = SOUND_NAME.MainUIBGM0;
        }
        else if (MemCurrentType == E_BGMType.InGameBGM)
        {
            // Random.Range with ints excludes its upper bound, so the + 1 makes InGameBGM1
            // reachable; if InGameBGM0 were 44 and InGameBGM1 45, the call returns 44 or 45.
            _type = (SOUND_NAME)UnityEngine.Random.Range((int)SOUND_NAME.InGameBGM0, (int)SOUND_NAME.InGameBGM1 + 1);
        }
        else if (MemCurrentType == E_BGMType.InGameBonusBGM)
        {
            _type = (SOUND_NAME)UnityEngine.Random.Range((int)SOUND_NAME.InGameBGM0, (int)SOUND_NAME.InGameBGM1 + 1);
        }
        else if (MemCurrentType == E_BGMType.InGameResultBGM)
        {
            _type = SOUND_NAME.InGame_MissionSuccess;
        }
        else
        {
            // An unhandled type still plays MainUIBGM0, and MemCurrentType keeps the unhandled
            // value.
            Debug.LogErrorFormat(" BGMType Over Val : {0}", p_type);
        }

        playSoundBackGround(_type);
    } //function SetPlayBackGround

    /// <summary>
    /// 처음이거나 게임이 종료시에 실행합니다.
    /// </summary>
    public void SetStopCurrentBackGroundSound()
    {
        MemCurrentType = E_BGMType.Max;
        //현재 재생되고 있는 곡을 종료 합니다.
        MemAudioSource.Stop();
    }

    /// <summary>
    /// 배경음 재생
    /// </summary>
    /// <param name="type">사운드 타입</param>
    public void playSoundBackGround(SOUND_NAME type, bool p_direct = false)
    {

        if (IsBGMusicOn == false)
        {
            return;
        }

        //-----------------------------
        AudioClip _sound = getSound(type);
        // getSound reads Resources on every call, because it does not use m_AudioClipDic.
        Debug.Log(_sound.name);
        MemAudioSource.clip = _sound;
        // Music loops with spatialBlend 0, which makes it 2D, so the listener's position does not
        // change its volume.
        MemAudioSource.loop = true;
        MemAudioSource.spatialBlend = 0.0f;
        MemAudioSource.Play();
        // Volume is set to full after Play, which undoes any earlier volume change on this source.
        MemAudioSource.volume = 1f;

    } //function playSoundBackGround

    private void OnApplicationPause(bool pause)
    {
    }

    /// <summary>
    /// Minimum gap in seconds between two starts of the same effect in ShotSoundSFX.
    /// </summary>
    public float MinSameSFXSoundDelaySec = 0.1f;
    public float VolumeDurationSec = 0.01f;
    public void ShotSoundSFX(SOUND_NAME p_type)
    {
        if (IsSFXOn == false)
        {
            return;
        }

        Debug.Log("p_type : " + p_type);

        // The map indexer throws for a SOUND_NAME that has no entry; the BGM entries have an empty
        // ShotURL.
        string _soundURL = m_AudioClipURLDic[p_type].ShotURL;

        if (m_AudioClipStartTime.ContainsKey(p_type) == false)
        {
            m_AudioClipStartTime.Add(p_type, 0.0f);
            Debug.LogErrorFormat("ClipStart Null : {0}", p_type);
        }

        // Example: a sound last started at 5.00 has its next allowed start at 5.10, so a call at
        // 5.05 is dropped and one at 5.12 plays.
        float _nextTime = m_AudioClipStartTime[p_type] + MinSameSFXSoundDelaySec;
        float _currentTime = UnityEngine.Time.time;

        if (_nextTime > _currentTime)
        {
            Debug.LogFormat("SameDupuleSound : {0}", p_type);
            return;
        }

        // The time is recorded before playing, so a sound played at volume 0 also counts toward
        // the throttle.
        m_AudioClipStartTime[p_type] = UnityEngine.Time.time;

        // 플레이 UI가 비활성 상태라면 볼륨 0으로 재생
        if (csStatic.instance.ui._PlayingUI.gameObject.activeInHierarchy == false)
        {
            // When the playing UI is inactive the sound still plays at volume 0 instead of being
            // skipped.
            AudioCenter.playSound(_soundURL, 0f);
            return;
        }
        AudioCenter.playSound(_soundURL, 1f);
    }

    /// <summary>
    /// 상태를 "Play" 해줍니다.
    /// </summary>
    public GameObject playSoundSFX(SOUND_NAME type)
    {
        // Keeps one GameObject per SOUND_NAME under this manager and replays it, so repeated calls
        // restart the same source instead of layering new ones.
        GameObject obj = null;
        bool new_ = true;
        // Hashtable's indexer returns null for a missing key, so an effect never played before
        // goes to the creation branch.
        if (soundSFX[type] != null)
        {//중복 오브젝트가 몇개나 생겨나던가?
            //sound가 캐쉬되어 있는 경우	
            GameObject tmp_obj = (GameObject)soundSFX[type];
            // The cast to GameObject brings in Unity's null check, which treats a destroyed object
            // as null; such an entry is removed and rebuilt below.
            if (tmp_obj != null)
            {
                //[T.T] 사운드 박스가 닫혔어도 사운드를 발사합니다.
                #region 아이디어 코드
                tmp_obj.GetComponent<AudioSource>().Play();
                obj = tmp_obj;
                new_ = false;
                #endregion
            }
            else
            {//파괴됐다면 사운드 삭제
                soundSFX.Remove(type);
            }
        }

        // A new source is a child of this manager, named after the SOUND_NAME, and 2D through
        // spatialBlend 0.
        if (new_)
        {
            AudioClip sound = getSound(type);
            GameObject tmp_obj = new GameObject("AudioSource", typeof(AudioSource));
            tmp_obj.transform.parent = transform;
            tmp_obj.GetComponent<AudioSource>().clip = sound;
            tmp_obj.name = type.ToString();
            soundSFX.Add(type, tmp_obj);
            tmp_obj.GetComponent<AudioSource>().spatialBlend = 0.0f;
            tmp_obj.GetComponent<AudioSource>().Play();
            obj = tmp_obj;
        }// if : new_

        // No SFX check is made before playing; this recheck mutes the source just started when SFX
        // is off, and it also re-applies the BGM state and raises EventRecheckAllSound.
        recheckAllSound();
        return obj;
    }

    /// <summary>
    /// Returns the cached clip when there is one; only clips that loaded are cached, so a missing
    /// resource is searched for again on each call and returns null.
    /// </summary>
    public static AudioClip GetSoundClipDic(SOUND_NAME p_type)
    {
        if(m_AudioClipDic.ContainsKey(p_type) == true)
        {
            return m_AudioClipDic[p_type];
        }

        AudioClip sound = Resources.Load(m_AudioClipURLDic[p_type].ClipURL, typeof(AudioClip)) as AudioClip;

        if (sound != null)
        {
            m_AudioClipDic.Add(p_type, sound);
        }

        return sound;
    }

    /// <summary>
    /// Loads from Resources on every call and skips the cache used by GetSoundClipDic.
    /// </summary>
    public static AudioClip getSound(SOUND_NAME type)
    {
        string str = string.Empty;
        str = m_AudioClipURLDic[type].ClipURL;

        return Resources.Load(str, typeof(AudioClip)) as AudioClip;
    }


    /// <summary>
    /// ClipURL is the Resources path used to load the AudioClip; ShotURL is the short name given to
    /// AudioCenter.playSound, and is empty for BGM-only entries.
    /// </summary>
    public class SoundLinkStringName
    {
        public string ClipURL = string.Empty;
        public string ShotURL = string.Empty;
    }

    //슛소리 발사
    public void OnUseBigBallSound()
    {
        if (share == null)
        {
            return;
        }

        if (IsSFXOn == false)
        {
            return;
        }

        AudioCenter.playSound("big_ball");
    }

    public void OnUseDbBallSound()
    {
        if (share == null)
        {
            return;
        }

        if (IsSFXOn == false)
        {
            return;
        }
        AudioCenter.playSound("double_score");
    }

    /// <summary>
    /// 회사 로고 띄울 때 나는 다이아 로고 소리
    /// </summary>
    public void OnMainLogoSoundCI()
    {
        if (share == null)
        {
            return;
        }
        // Unlike the neighbouring helpers, this one plays without checking IsSFXOn.
        AudioCenter.playSound("SOUND_ci");
    }

    public void OnScoreAddSound()
    {
        if (share == null)
        {
            return;
        }

        if (IsSFXOn == false)
        {
            return;
        }
        AudioCenter.playSound("ScoreCount");
    }

    /// <summary>
    /// 스코어 더해지는 소리
    /// </summary>
    public void OnScoreAddSound(int playcount)
    {
        if (share == null)
        {
            return;
        }

        if (IsSFXOn == false)
        {
            return;
        }
        // Counts above 10 are capped, so 25 becomes 10; counts of 10 or less, zero and negatives
        // included, pass unchanged as the fifth argument.
        if (playcount >= 10)
        {
            playcount = 10;
        }
        AudioCenter.playSound("ScoreCount", 1f, 1f, 1, playcount, 1f);
    }

    // 팝업창의 별이 로테이션하면서 나는 소리
    public void OnStarSound()
    {
        if (share == null)
        {
            return;
        }

        if (IsSFXOn == false)
        {
            return;
        }
        AudioCenter.playSound("SOUND_RESULT_STAR");
    }

    public void OnMenuMoveSound()
    {
        if (share == null)
        {
            return;
        }

        if (IsSFXOn == false)
        {
            return;
        }
        AudioCenter.playSound("menu move");
    }

    public void OnEndWhistleSound()
    {
        if (share == null)
        {
            return;
        }

        if (IsSFXOn == false)
        {
            return;
        }
        AudioCenter.playSound("InGame_EndWhistle");
    }

    public void OnCrowdGoalSound()
    {
        if (share == null)
        {
            return;
        }

        if (IsSFXOn == false)
        {
            return;
        }
        AudioCenter.playSound("crowd_goal");
    }

    public void OnCrowdOutSound()
    {
        if (share == null)
        {
            return;
        }

        if (IsSFXOn == false)
        {
            return;
        }
        // Plays the clip named InGame_MissionFail, the same ShotURL as the InGame_MissionFail
        // entry in m_AudioClipURLDic.
        AudioCenter.playSound("InGame_MissionFail");
    }

    public void OnCoinDropSound()
    {
        if (share == null)
        {
            return;
        }

        if (IsSFXOn == false)
        {
            return;
        }
        AudioCenter.playSound("coin_drop");
    }

    public void OnCoinUpSound()
    {
        if (share == null)
        {
            return;
        }

        if (IsSFXOn == false)
        {
            return;
        }
        AudioCenter.playSound("coin up");
    }

    public void OnBeginSound()
    {
        if (share == null)
        {
            return;
        }

        if (IsSFXOn == false)
        {
            return;
        }
        AudioCenter.playSound("SOUND_TARGET");
    }

    public void OnClearSound()
    {
        if (share == null)
        {
            return;
        }

        if (IsSFXOn == false)
        {
            return;
        }
        AudioCenter.playSound("SOUND_MISSION_CLEAR");
    }

    public void OnClick_ButtonType(E_ButtonSoundType p_btntype, string p_targetname)
    {
        // This switch is the only SFX check here; unlike the On* helpers, there is no check on
        // share.
        if (IsSFXOn == false)
        {
            return;
        }

        switch (p_btntype)
        {
            case E_ButtonSoundType.OKBTN:
                // Most button types share Click02; MenuOpen, BallSkill and the shop clicks use
                // their own names further down.
                AudioCenter.playSound("Click02");
                break;
            case E_ButtonSoundType.Cancel:
                AudioCenter.playSound("Click02");
                break;
            case E_ButtonSoundType.Back:
                AudioCenter.playSound("Click02");
                break;

            case E_ButtonSoundType.Ignore:
                AudioCenter.playSound("Click02");
                break;

            case E_ButtonSoundType.Next:
                AudioCenter.playSound("Click02");
                break;
            case E_ButtonSoundType.MenuOpen:
                AudioCenter.playSound("OpenMenu");
                break;
            case E_ButtonSoundType.Retry:
                AudioCenter.playSound("Click02");
                break;
            case E_ButtonSoundType.DefaultSkill:
                AudioCenter.playSound("Click02");
                break;
            case E_ButtonSoundType.BallSkill:
                AudioCenter.playSound("FireShot");
                break;

            //---- 상점 구매 사운드 
            case E_ButtonSoundType.Click0:
                AudioCenter.playSound("Click04");
                break;
            case E_ButtonSoundType.Click1:
                AudioCenter.playSound("Click04");
                break;
            case E_ButtonSoundType.Click2:
                AudioCenter.playSound("Click04");
                break;
            case E_ButtonSoundType.Click3:
                AudioCenter.playSound("Click04");
                break;
            //----
            case E_ButtonSoundType.GK_LevelUp:
                AudioCenter.playSound("GK_LevelUp");
                break;
            //----
            case E_ButtonSoundType.Combo:
                AudioCenter.playSound("Combo_Up");
                break;

            // 없는 값이 넘어 왔을때.Max
            case E_ButtonSoundType.None:
            case E_ButtonSoundType.Max:
            default:
                // None, Max and any unlisted value play nothing; p_targetname is used only in this
                // log.
                Debug.LogFormat("None Sound : {0}, {1}", p_btntype, p_targetname);
                break;
        }
    } //function OnClick_ButtonType

    //------------------------------------------------------------
    // 인게임 : 효과음
    //-- 
    [HeaderAttribute("[랜덤인게임 사운드범위]")]
    [SerializeField] private bool m_ISRandomScrimShotPlay = false;
    /// <summary>
    /// Time.time at which the next random crowd sound may play; it starts at 0, so the first Update
    /// after the flag is turned on plays one at once.
    /// </summary>
    private float m_RandomPlaySec = 0.0f;

    /// <summary>
    /// Bounds in seconds for the random gap between crowd sounds.
    /// </summary>
    public float RandomMinSec = 0.4f;
    public float RandomMaxSec = 4.0f;

    public void SetRandomScrimeShotPlay(bool p_flag)
    {
        // Turning the flag off leaves m_RandomPlaySec as it is, so after a long pause the first
        // Update after turning it back on plays at once.
        m_ISRandomScrimShotPlay = p_flag;
    }

    private void UpdateRandomScrime()
    {
        float _currentTime = UnityEngine.Time.time;

        if (m_RandomPlaySec <= _currentTime)
        {
            // The next time is set before playing; at t = 10 with a roll of 2.5, the next crowd
            // sound is due at 12.5.
            m_RandomPlaySec = _currentTime + UnityEngine.Random.Range(RandomMinSec, RandomMaxSec);
            PlayRandomInGameScrim();
        }
    } //function UpdateRandomScrime

    private void Update()
    {
        // The random crowd sounds depend on this per-frame check; nothing else in this class calls
        // UpdateRandomScrime.
        if (m_ISRandomScrimShotPlay)
        {
            UpdateRandomScrime();
        }
    }

    public void PlayRandomInGameScrim()
    {
        // Picks a SOUND_NAME from InGame_BuBuJella through InGame_Scrim04, inclusive because of
        // the + 1; ShotSoundSFX then applies the SFX switch and the repeat throttle.
        SOUND_NAME _addendum = (SOUND_NAME)UnityEngine.Random.Range((int)SOUND_NAME.InGame_BuBuJella, (int)SOUND_NAME.InGame_Scrim04 + 1);
        ShotSoundSFX(_addendum);
    }

    //부딪힌 오브젝트 정보(벽, 그라운드, 그물&기둥,  자신(선수)의 마스코트)

    /// <summary>
    /// 컬리션시 호출됨
    /// 킥, 골대, 골키퍼, 관중(응원), 그라운드(넘어짐, 슬라이딩),
    /// </summary>
    private void BallEvent_OnCollisionEnter(UnityEngine.Collision p_other)
    {
        string _objName = string.Empty;

        // An empty tag leaves _objName empty, so no branch matches and no sound plays.
        if (!string.IsNullOrEmpty(p_other.gameObject.tag))
        {
            _objName = p_other.gameObject.tag;
        }

        // Tags are compared by exact, case-sensitive match, so "ground" is lowercase while "Wall",
        // "Net" and "Pence" are capitalised; an object carries one tag, so at most one branch
        // runs.
        if (_objName.Equals("Wall"))
        {
            ShotSoundSFX(SOUND_NAME.Ball_Hit_Player_Wall);
        }
        if (_objName.Equals("Net"))
        {
            ShotSoundSFX(SOUND_NAME.Ball_Hit_Net);
        }
        if (_objName.Equals("ground"))
        {
            // One of GroundHit0 to GroundHit2 is drawn at random; because each variant has its own
            // throttle entry, hits close together can still each play a sound.
            SOUND_NAME _soundType = (SOUND_NAME)UnityEngine.Random.Range((int)SOUND_NAME.InGame_GroundHit0, ((int)SOUND_NAME.InGame_GroundHit2 + 1));
            ShotSoundSFX(_soundType);
        }
        if (_objName.Equals("Pence"))
        {
            SOUND_NAME _soundType = (SOUND_NAME)UnityEngine.Random.Range((int)SOUND_NAME.InGame_PenceHit0, ((int)SOUND_NAME.InGame_PenceHit2 + 1));
            ShotSoundSFX(_soundType);
        }
    } //function BallEvent_OnCollisionEnter

}// class : NewSoundManager
