/*
 * Turns a chosen E_ContryType into a SmartLocalization language code and builds the text shown for
 * the current mission. SetChangeLanguage stores the choice in m_CurrentContryType and switches
 * LanguageManager. GetCurrentMissionOutStringString then reads that same field to pick a prebuilt
 * string from csStatic.instance.mis.curLang, and falls back to assembling one with
 * GetCurrentMissionOutStringEN. The two mapping methods convert between E_ContryType and the same
 * code strings SetChangeLanguage uses, and SetDeviceDefaultLanguage uses one of them to seed the
 * player option from the device culture. The mission builders share one StringBuilder and clear it
 * at the start of each call.
 */
using System.Collections.Generic;
using UnityEngine;
using SmartLocalization;
using System.Text;
using System;
using DG;
using DG.Tweening;
using System.Linq;
using SimpleJSON;

/// <summary>
/// Keeps the selected language both as an enum (m_CurrentContryType) and as a code string
/// (m_CurrentLocalizeCode); within this class only SetChangeLanguage writes either field.
/// </summary>
public class FingerSoccerLanguageManager : Singleton_Mono<FingerSoccerLanguageManager>
{
    /// <summary>
    /// Tracks the code last passed to LanguageManager.ChangeLanguage.
    /// </summary>
    [SerializeField][ShowOnly] string m_CurrentLocalizeCode = "en";

    /// <summary>
    /// Starts at Max, which no language case in GetCurrentMissionOutStringString matches, so until
    /// SetChangeLanguage runs the mission text comes from the GetCurrentMissionOutStringEN
    /// fallback. It also means the first SetChangeLanguage call with a real language is never
    /// skipped by the same-type check.
    /// </summary>
    [SerializeField][ShowOnly]
    protected E_ContryType m_CurrentContryType = E_ContryType.Max;

    /// <summary>
    /// Shared by every GetCurrentMissionOutString builder. Each clears it with Remove(0, Length)
    /// before appending, so text from one call never carries into the next. The string each returns
    /// is a separate ToString result, so it stays valid after later calls.
    /// </summary>
    private StringBuilder m_MissionBuilderString = new StringBuilder();


    private void Awake()
    {
        LanguageManager Lmgr = LanguageManager.Instance;
        // Registers OnChangeLanguage on the LanguageManager event so this object is called on
        // language changes, including those made by SetChangeLanguage.
        Lmgr.OnChangeLanguage += OnChangeLanguage;
        LoadLanguageData();
    }

    // Use this for initialization
    void Start()
    {

    }

    public void LoadLanguageData()
    {
    }

    /// <summary>
    /// Read-only views of the two language fields; only SetChangeLanguage changes them.
    /// </summary>
    public string CurrentLocalizeCode
    {
        get { return m_CurrentLocalizeCode; }
    }

    public E_ContryType CurrentContryType
    {
        get { return m_CurrentContryType; }
    }

    /// <summary>
    /// Picks a default language from the device and stores it only in the player's option data. It
    /// does not call SetChangeLanguage, so the active LanguageManager language and
    /// m_CurrentContryType stay as they are. When GetDeviceCultureIfSupported gives null, the
    /// initial English value is stored.
    /// </summary>
    public void SetDeviceDefaultLanguage()
    {
        string NativeLang = GetAndroidDeviceLanguage.GetLanguage();
        SmartCultureInfo DevLanguage = LanguageManager.Instance.GetDeviceCultureIfSupported();
        E_ContryType val = E_ContryType.English;
        Debug.LogFormat(" SetDeviceDefaultLanguage : {0}", DevLanguage);
        if (null != DevLanguage)
        {
            // A culture whose code is not one of the fourteen mapped codes still ends up as
            // English through the mapping's fallback, with an error logged.
            val = GetLang2ISOTOEContryType(DevLanguage.languageCode);
            Debug.LogFormat(" SetDeviceDefaultLanguage Val : {0}, {1}", DevLanguage.nativeName, DevLanguage.languageCode);
        }
        PlayerDataManager.GetI.PPlayerOptionData.LangueType = val;
        Debug.LogFormat(" SetDeviceDefaultLanguage langType : {0}", val);
    }

    /// <summary>
    /// Maps a code to E_ContryType by exact, case-sensitive string comparison against fourteen
    /// fixed codes. These mix bare language codes (en, ko, ja, fr, es) with tagged ones (zh-CN,
    /// zh-CHS, de-DE, pt-PT and others). Anything else logs an error and yields English: "ko" gives
    /// Korea, but "de" or "en-US" give English. A null code throws, because Equals is called on it.
    /// </summary>
    public E_ContryType GetLang2ISOTOEContryType(string p_langcode)
    {
        E_ContryType outcontyptye = E_ContryType.English;

        if (p_langcode.Equals("en"))
        {
            outcontyptye = E_ContryType.English;
        }
        else if (p_langcode.Equals("ko"))
        {
            outcontyptye = E_ContryType.Korea;
        }
        else if (p_langcode.Equals("ja"))
        {
            outcontyptye = E_ContryType.Japan;
        }
        else if (p_langcode.Equals("zh-CN"))
        {
            outcontyptye = E_ContryType.Chinese;
        }
        else if (p_langcode.Equals("zh-CHS"))
        {
            outcontyptye = E_ContryType.Chinese_chs;
        }
        else if (p_langcode.Equals("fr"))
        {
            outcontyptye = E_ContryType.French;
        }
        else if (p_langcode.Equals("de-DE"))
        {
            outcontyptye = E_ContryType.German;
        }
        else if (p_langcode.Equals("ru-RU"))
        {
            outcontyptye = E_ContryType.Russian;
        }
        else if (p_langcode.Equals("th-TH"))
        {
            outcontyptye = E_ContryType.Thai;
        }
        else if (p_langcode.Equals("vi-VN"))
        {
            outcontyptye = E_ContryType.Vietnamese;
        }
        else if (p_langcode.Equals("it-IT"))
        {
            outcontyptye = E_ContryType.Italian;
        }
        else if (p_langcode.Equals("pt-PT"))
        {
            outcontyptye = E_ContryType.Portugal;
        }
        else if (p_langcode.Equals("es"))
        {
            outcontyptye = E_ContryType.Spanish;
        }
        else if (p_langcode.Equals("id-ID"))
        {
            outcontyptye = E_ContryType.Indonesia;
        }
        else
        {
            Debug.LogErrorFormat("OvetContryType : {0}", p_langcode);
            outcontyptye = E_ContryType.English;
        }

        return outcontyptye;
    }

    /// <summary>
    /// Inverse of GetLang2ISOTOEContryType. Each of the fourteen language cases returns the exact
    /// code that method accepts, so a round trip such as Japan to "ja" and back gives Japan again.
    /// Max and any other value log an error and return "en".
    /// </summary>
    public string GetEContryTypeToLang2ISO(E_ContryType p_contrytype)
    {
        string outlang2code = "en";
        switch (p_contrytype)
        {
            case E_ContryType.English:
                {
                    outlang2code = "en";
                }
                break;
            case E_ContryType.Korea:
                {
                    outlang2code = "ko";
                }
                break;
            case E_ContryType.Japan:
                {
                    outlang2code = "ja";
                }
                break;
            case E_ContryType.Chinese:
                {
                    outlang2code = "zh-CN";
                }
                break;
            case E_ContryType.Chinese_chs:
                {
                    outlang2code = "zh-CHS";
                }
                break;
            case E_ContryType.French:
                {
                    outlang2code = "fr";
                }
                break;
            case E_ContryType.German:
                {
                    outlang2code = "de-DE";
                }
                break;
            case E_ContryType.Russian:
                {
                    outlang2code = "ru-RU";
                }
                break;
            case E_ContryType.Thai:
                {
                    outlang2code = "th-TH";
                }
                break;
            case E_ContryType.Vietnamese:
                {
                    outlang2code = "vi-VN";
                }
                break;
            case E_ContryType.Italian:
                {
                    outlang2code = "it-IT";
                }
                break;
            case E_ContryType.Portugal:
                {
                    outlang2code = "pt-PT";
                }
                break;
            case E_ContryType.Spanish:
                {
                    outlang2code = "es";
                }
                break;
            case E_ContryType.Indonesia:
                {
                    outlang2code = "id-ID";
                }
                break;
            case E_ContryType.Max:
                {
                    outlang2code = "en";
                    Debug.LogErrorFormat("Change Lange OverType : {0}", p_contrytype);
                }
                break;
            default:
                {
                    outlang2code = "en";
                    Debug.LogErrorFormat("Change Lange OverType : {0}", p_contrytype);
                }
                break;

        }

        return outlang2code;
    }

    /// <summary>
    /// Applies a language by storing p_contrytype, writing its code to m_CurrentLocalizeCode and
    /// passing the same code to LanguageManager.ChangeLanguage. The codes are the same ones
    /// GetEContryTypeToLang2ISO returns.
    /// </summary>
    public void SetChangeLanguage(E_ContryType p_contrytype, bool p_direct = false)
    {

        // Asking again for the current type does nothing unless p_direct is true, which forces
        // ChangeLanguage to run again for the same language.
        if (p_contrytype == m_CurrentContryType && !p_direct)
        {
            return;
        }

        // Stored before the switch, so even Max or an unlisted value becomes the current type, and
        // a repeat call with it is then skipped by the check above.
        m_CurrentContryType = p_contrytype;

        // Every language case writes the same code to the field and to ChangeLanguage, so the
        // field matches what LanguageManager was last told, except in the Max/default case.
        switch (p_contrytype)
        {
            case E_ContryType.English:
                {
                    m_CurrentLocalizeCode = "en";
                    LanguageManager.Instance.ChangeLanguage("en");
                }
                break;
            case E_ContryType.Korea:
                {
                    m_CurrentLocalizeCode = "ko";
                    LanguageManager.Instance.ChangeLanguage("ko");
                }
                break;
            case E_ContryType.Japan:
                {
                    m_CurrentLocalizeCode = "ja";
                    LanguageManager.Instance.ChangeLanguage("ja");
                }
                break;
            case E_ContryType.Chinese:
                {
                    m_CurrentLocalizeCode = "zh-CN";
                    LanguageManager.Instance.ChangeLanguage("zh-CN");
                }
                break;
            case E_ContryType.Chinese_chs:
                {
                    m_CurrentLocalizeCode = "zh-CHS";
                    LanguageManager.Instance.ChangeLanguage("zh-CHS");
                }
                break;
            case E_ContryType.French:
                {
                    m_CurrentLocalizeCode = "fr";
                    LanguageManager.Instance.ChangeLanguage("fr");
                }
                break;
            case E_ContryType.German:
                {
                    m_CurrentLocalizeCode = "de-DE";
                    LanguageManager.Instance.ChangeLanguage("de-DE");
                }
                break;
            case E_ContryType.Russian:
                {
                    m_CurrentLocalizeCode = "ru-RU";
                    LanguageManager.Instance.ChangeLanguage("ru-RU");
                }
                break;
            case E_ContryType.Thai:
                {
                    m_CurrentLocalizeCode = "th-TH";
                    LanguageManager.Instance.ChangeLanguage("th-TH");
                }
                break;
            case E_ContryType.Vietnamese:
                {
                    m_CurrentLocalizeCode = "vi-VN";
                    LanguageManager.Instance.ChangeLanguage("vi-VN");
                }
                break;
            case E_ContryType.Italian:
                {
                    m_CurrentLocalizeCode = "it-IT";
                    LanguageManager.Instance.ChangeLanguage("it-IT");
                }
                break;
            case E_ContryType.Portugal:
                {
                    m_CurrentLocalizeCode = "pt-PT";
                    LanguageManager.Instance.ChangeLanguage("pt-PT");
                }
                break;
            case E_ContryType.Spanish:
                {
                    m_CurrentLocalizeCode = "es";
                    LanguageManager.Instance.ChangeLanguage("es");
                }
                break;
            case E_ContryType.Indonesia:
                {
                    m_CurrentLocalizeCode = "id-ID";
                    LanguageManager.Instance.ChangeLanguage("id-ID");
                }
                break;
            // Max or an unlisted value resets the code string to "en" and logs, but does not call
            // ChangeLanguage, so LanguageManager keeps its previous language.
            case E_ContryType.Max:
            default:
                {
                    m_CurrentLocalizeCode = "en";
                    Debug.LogErrorFormat("Change Lange OverType : {0}", p_contrytype);
                }
                break;
        }
    }


    void OnChangeLanguage(LanguageManager languageManager)
    {
    }

    /// <summary>
    /// Returns the mission description for the current language. Multiplayer missions get an empty
    /// string. Each listed language returns a ready-made entry of csStatic.instance.mis.curLang and
    /// ignores p_currentmissionarr. Korea reads index 0 and English index 1, then Japan through
    /// Indonesia read 2 to 13 in case order; Thai, for example, reads curLang[8]. Only Max or an
    /// unlisted value reaches the end and builds the text from the array with
    /// GetCurrentMissionOutStringEN.
    /// </summary>
    public string GetCurrentMissionOutStringString(int[] p_currentmissionarr, bool p_editor)
    {
        // The mode is read from the mission object, not from p_currentmissionarr, so an empty
        // result depends only on that object.
        if (csStatic.instance.mis.GetCurrentMissionGameModeType() == eModeInMission.multimode)
        {
            return string.Empty;
        }

        // Switches on the stored field, not on the player option LangueType, so only the language
        // last applied through SetChangeLanguage counts.
        switch (m_CurrentContryType)
        {
            case E_ContryType.English:
                {
                    return csStatic.instance.mis.curLang[1];
                }
            case E_ContryType.Korea:
                {
                    return csStatic.instance.mis.curLang[0];
                }
            case E_ContryType.Japan:
                {
                    return csStatic.instance.mis.curLang[2];
                }
            case E_ContryType.Chinese:
                {
                    return csStatic.instance.mis.curLang[3];
                }
            case E_ContryType.Chinese_chs:
                {
                    return csStatic.instance.mis.curLang[4];
                }
            case E_ContryType.French:
                {
                    return csStatic.instance.mis.curLang[5];
                }
            case E_ContryType.German:
                {
                    return csStatic.instance.mis.curLang[6];
                }
            case E_ContryType.Russian:
                {
                    return csStatic.instance.mis.curLang[7];
                }
            case E_ContryType.Thai:
                {
                    return csStatic.instance.mis.curLang[8];
                }
            case E_ContryType.Vietnamese:
                {
                    return csStatic.instance.mis.curLang[9];
                }
            case E_ContryType.Italian:
                {
                    return csStatic.instance.mis.curLang[10];
                }
            case E_ContryType.Portugal:
                {
                    return csStatic.instance.mis.curLang[11];
                }
            case E_ContryType.Spanish:
                {
                    return csStatic.instance.mis.curLang[12];
                }
            case E_ContryType.Indonesia:
                {
                    return csStatic.instance.mis.curLang[13];
                }
            // Logs and breaks instead of returning, which leads to the built fallback after the
            // switch.
            case E_ContryType.Max:
            default:
                {
                    Debug.LogErrorFormat("Lange Over Type : {0}", m_CurrentContryType);
                }
                break;
        }

        return GetCurrentMissionOutStringEN(p_currentmissionarr, p_editor);
    }

    /// <summary>
    /// Builds a mission sentence from p_currentmissionarr, an int array indexed by
    /// eCurrentMissionList values, so it must be long enough for every index read here. Parts are
    /// appended in a fixed order: game mode, circle colour, bonus icon, post or wall target, circle
    /// count, goalkeeper level, then combo or goals and score. Each text piece comes from
    /// LanguageM.GetTextValue with a fixed key, and only the numbers come from the array.
    /// </summary>
    protected string GetCurrentMissionOutStringEN(int[] p_currentmissionarr, bool p_editor)
    {
        m_MissionBuilderString.Remove(0, m_MissionBuilderString.Length);

        string stramount = string.Empty;

        // Array values are cast straight to the enums. A value with no matching case falls to
        // default and is logged, not thrown.
        eModeInMission gamemodemission = (eModeInMission)p_currentmissionarr[(int)eCurrentMissionList.GameMode];

        switch (gamemodemission)
        {
            case eModeInMission.arcade:
                {
                    // Arcade and time attack write "EN_" and then the number, so ShootCount 5
                    // gives "EN_5" followed by the looked-up text. Notmiss writes "EN_" and its
                    // text with no number.
                    m_MissionBuilderString.Append("EN_");
                    m_MissionBuilderString.Append(p_currentmissionarr[(int)eCurrentMissionList.ShootCount].ToString());
                    stramount = LanguageM.GetTextValue("U_개의 공으로");
                    m_MissionBuilderString.Append(stramount);
                }
                break;
            case eModeInMission.timeattack:
                {
                    m_MissionBuilderString.Append("EN_");
                    m_MissionBuilderString.Append(p_currentmissionarr[(int)eCurrentMissionList.TimeVal].ToString());
                    stramount = LanguageM.GetTextValue("U_초동안");
                    m_MissionBuilderString.Append(stramount);
                }
                break;
            case eModeInMission.notmiss:
                {
                    m_MissionBuilderString.Append("EN_");
                    stramount = LanguageM.GetTextValue("U_실수없이");
                    m_MissionBuilderString.Append(stramount);
                }
                break;
            // Bonus and multiplayer modes add no opening phrase and, unlike empty and none, are
            // not logged.
            case eModeInMission.bonus:
            case eModeInMission.multimode:

                break;
            case eModeInMission.empty:
            case eModeInMission.none:
            default:
                {
                    Debug.LogErrorFormat("None Type : {0}", gamemodemission);
                }
                break;
        }

        // Empty and none colours add nothing and are not logged; only values outside the named
        // cases are logged.
        eColorInMission coloreModeMission = (eColorInMission)p_currentmissionarr[(int)eCurrentMissionList.ColorMode];
        switch (coloreModeMission)
        {
            case eColorInMission.blue:
                {
                    stramount = LanguageM.GetTextValue("U_파란색원에");
                    m_MissionBuilderString.Append(stramount);
                }
                break;
            case eColorInMission.red:
                {
                    stramount = LanguageM.GetTextValue("U_빨간색원에");
                    m_MissionBuilderString.Append(stramount);
                }
                break;
            case eColorInMission.yellow:
                {
                    stramount = LanguageM.GetTextValue("U_노란색원에");
                    m_MissionBuilderString.Append(stramount);
                }
                break;

            case eColorInMission.empty:
            case eColorInMission.none:
                break;
            default:
                {
                    Debug.LogErrorFormat("None ColorInMission : {0}", coloreModeMission);
                }
                break;
        }

        // Bonus types empty and none add nothing; unnamed values are logged.
        eBonusInMission BonusMissionType = (eBonusInMission)p_currentmissionarr[(int)eCurrentMissionList.BonusType];

        switch (BonusMissionType)
        {
            case eBonusInMission.x2:
                {
                    stramount = LanguageM.GetTextValue("U_X2 아이콘에");
                    m_MissionBuilderString.Append(stramount);
                }
                break;
            case eBonusInMission.x4:
                {
                    stramount = LanguageM.GetTextValue("U_X4 아이콘에");
                    m_MissionBuilderString.Append(stramount);
                }
                break;
            case eBonusInMission.x6:
                {
                    stramount = LanguageM.GetTextValue("U_X6 아이콘에");
                    m_MissionBuilderString.Append(stramount);
                }
                break;
            case eBonusInMission.ball:
                {
                    stramount = LanguageM.GetTextValue("U_볼 아이콘에");
                    m_MissionBuilderString.Append(stramount);
                }
                break;
            case eBonusInMission.time:
                {
                    stramount = LanguageM.GetTextValue("U_Time 아이콘에");
                    m_MissionBuilderString.Append(stramount);
                }
                break;
            case eBonusInMission.empty:
            case eBonusInMission.none:
                {

                }
                break;
            default:
                {
                    Debug.LogErrorFormat("None eBonusInMission : {0}", BonusMissionType);
                }
                break;
        }

        // Post side types with no case, including none, add nothing and are not logged, unlike the
        // switches above.
        E_PostNWallSideType CurPostSideType = (E_PostNWallSideType)p_currentmissionarr[(int)eCurrentMissionList.PostSideType];

        switch (CurPostSideType)
        {
            case E_PostNWallSideType.wallSide:
                {
                    stramount = LanguageM.GetTextValue("U_골대 양옆 쪽으로");
                    m_MissionBuilderString.Append(stramount);
                }
                break;
            case E_PostNWallSideType.wallConer:
                {
                    stramount = LanguageM.GetTextValue("U_골대 상단 양끝 쪽으로");
                    m_MissionBuilderString.Append(stramount);
                }
                break;
            case E_PostNWallSideType.wallTop:
                {
                    stramount = LanguageM.GetTextValue("U_골대 상단 쪽으로");
                    m_MissionBuilderString.Append(stramount);
                }
                break;
            case E_PostNWallSideType.goalPost:
                {
                    stramount = LanguageM.GetTextValue("U_골 포스트를 맞춰서");
                    m_MissionBuilderString.Append(stramount);
                }
                break;
            case E_PostNWallSideType.none:
                break;
            default:
                break;
        }

        // The circle count is shown only when ShootCount is also positive, so a mission with
        // circles but ShootCount 0 leaves this part out.
        if (p_currentmissionarr[(int)eCurrentMissionList.CircleCount] > 0 && p_currentmissionarr[(int)eCurrentMissionList.ShootCount] > 0)
        {
            m_MissionBuilderString.Append(" ");
            m_MissionBuilderString.Append(p_currentmissionarr[(int)eCurrentMissionList.CircleCount].ToString());
            stramount = LanguageM.GetTextValue("U_개의 원을 통과해서");
            m_MissionBuilderString.Append(stramount);
        }

        // GK level 0 or below adds no goalkeeper condition. Level 3 appends the level text, then
        // "3", then the follow-up text.
        if (p_currentmissionarr[(int)eCurrentMissionList.GKLevel] > 0)
        {
            stramount = LanguageM.GetTextValue("U_골키퍼 레벨");
            m_MissionBuilderString.Append(stramount);
            m_MissionBuilderString.Append(p_currentmissionarr[(int)eCurrentMissionList.GKLevel].ToString());
            stramount = LanguageM.GetTextValue("U_이상에서");
            m_MissionBuilderString.Append(stramount);
        }

        // With a combo, the goal part depends on GoalCount. GoalCount 1 shows ComboCnt as the
        // number, so ComboCnt 3 gives combo text, "3", goal text. Any other GoalCount shows a
        // space and GoalCount, so GoalCount 2 gives combo text, " 2", goal text. GoalScore is
        // never shown in this branch.
        if (p_currentmissionarr[(int)eCurrentMissionList.ComboCnt] > 0)
        {
            stramount = LanguageM.GetTextValue("U_연속");
            m_MissionBuilderString.Append(stramount);
            if (p_currentmissionarr[(int)eCurrentMissionList.GoalCount] == 1)
            {
                m_MissionBuilderString.Append(p_currentmissionarr[(int)eCurrentMissionList.ComboCnt].ToString());
                stramount = LanguageM.GetTextValue("U_골을 넣으세요");
                m_MissionBuilderString.Append(stramount);
            }
            else
            {
                m_MissionBuilderString.Append(" ");
                m_MissionBuilderString.Append(p_currentmissionarr[(int)eCurrentMissionList.GoalCount].ToString());
                stramount = LanguageM.GetTextValue("U_골을 넣으세요");
                m_MissionBuilderString.Append(stramount);
            }
        }
        else
        {
            // Without a combo, goal count and score are independent: both, either or neither may
            // appear, each preceded by a space.
            if (p_currentmissionarr[(int)eCurrentMissionList.GoalCount] > 0)
            {
                m_MissionBuilderString.Append(" ");
                m_MissionBuilderString.Append(p_currentmissionarr[(int)eCurrentMissionList.GoalCount].ToString());
                stramount = LanguageM.GetTextValue("U_골을 넣으세요");
                m_MissionBuilderString.Append(stramount);
            }

            if (p_currentmissionarr[(int)eCurrentMissionList.GoalScore] > 0)
            {
                m_MissionBuilderString.Append(" ");
                m_MissionBuilderString.Append(p_currentmissionarr[(int)eCurrentMissionList.GoalScore].ToString());
                stramount = LanguageM.GetTextValue("U_점을 달성하세요");
                m_MissionBuilderString.Append(stramount);
            }
        }

        return m_MissionBuilderString.ToString();
    }

    //중국 텍스트
    protected string GetCurrentMissionOutStringCN(int[] p_currentmissionarr, bool p_editor)
    {
        // Uses the same slot order as GetCurrentMissionOutStringEN, but with fixed Chinese
        // literals instead of LanguageM lookups, so the result does not change with the active
        // language. Pieces are joined with no separating spaces, apart from the space before the
        // combo marker.
        m_MissionBuilderString.Remove(0, m_MissionBuilderString.Length);

        string stramount = string.Empty;

        eModeInMission gamemodemission = (eModeInMission)p_currentmissionarr[(int)eCurrentMissionList.GameMode];

        switch (gamemodemission)
        {
            case eModeInMission.arcade:
                m_MissionBuilderString.Append("使用");
                m_MissionBuilderString.Append(p_currentmissionarr[(int)eCurrentMissionList.ShootCount].ToString());
                m_MissionBuilderString.Append("个球");
                break;
            case eModeInMission.timeattack:

                m_MissionBuilderString.Append(string.Empty);
                m_MissionBuilderString.Append(p_currentmissionarr[(int)eCurrentMissionList.TimeVal].ToString());
                m_MissionBuilderString.Append("秒内在");
                break;
            case eModeInMission.notmiss:
                m_MissionBuilderString.Append("不失误的情况下");
                break;
            case eModeInMission.bonus:
            case eModeInMission.multimode:
                break;
            case eModeInMission.empty:
            case eModeInMission.none:
            default:
                {
                    Debug.LogErrorFormat("None Type : {0}", gamemodemission);
                }
                break;
        }

        eColorInMission coloreModeMission = (eColorInMission)p_currentmissionarr[(int)eCurrentMissionList.ColorMode];
        switch (coloreModeMission)
        {
            case eColorInMission.blue:
                stramount = LanguageM.GetTextValue("U_파란색원에");
                m_MissionBuilderString.Append("蓝圈");
                break;
            case eColorInMission.red:
                m_MissionBuilderString.Append("红圈");
                break;
            case eColorInMission.yellow:

                m_MissionBuilderString.Append("黄圈");
                break;

            case eColorInMission.empty:
            case eColorInMission.none:
                break;
            default:
                {
                    Debug.LogErrorFormat("None ColorInMission : {0}", coloreModeMission);
                }
                break;
        }

        eBonusInMission BonusMissionType = (eBonusInMission)p_currentmissionarr[(int)eCurrentMissionList.BonusType];

        switch (BonusMissionType)
        {
            case eBonusInMission.x2:
                m_MissionBuilderString.Append("X2图标");
                break;
            case eBonusInMission.x4:
                m_MissionBuilderString.Append("X4图标");
                break;
            case eBonusInMission.x6:
                m_MissionBuilderString.Append("X6图标");
                break;
            case eBonusInMission.ball:
                m_MissionBuilderString.Append("往球图标");
                break;
            case eBonusInMission.time:
                m_MissionBuilderString.Append("往时间图标");
                break;
            case eBonusInMission.empty:
            case eBonusInMission.none:

                break;
            default:
                {
                    Debug.LogErrorFormat("None eBonusInMission : {0}", BonusMissionType);
                }
                break;
        }

        E_PostNWallSideType CurPostSideType = (E_PostNWallSideType)p_currentmissionarr[(int)eCurrentMissionList.PostSideType];

        switch (CurPostSideType)
        {
            case E_PostNWallSideType.wallSide:
                m_MissionBuilderString.Append("在球门两侧");
                break;
            case E_PostNWallSideType.wallConer:
                m_MissionBuilderString.Append("在球门上侧左右角");
                break;
            case E_PostNWallSideType.wallTop:
                m_MissionBuilderString.Append("在球门上侧");
                break;
            case E_PostNWallSideType.goalPost:
                m_MissionBuilderString.Append("在打到球门柱的情况下");
                break;
            case E_PostNWallSideType.none:
                break;
            default:
                break;
        }

        // As in the other builders, circles appear only when ShootCount is also above zero.
        if (p_currentmissionarr[(int)eCurrentMissionList.CircleCount] > 0 && p_currentmissionarr[(int)eCurrentMissionList.ShootCount] > 0)
        {
            m_MissionBuilderString.Append("穿过");
            m_MissionBuilderString.Append(p_currentmissionarr[(int)eCurrentMissionList.CircleCount].ToString());
            m_MissionBuilderString.Append("个圆");
        }

        if (p_currentmissionarr[(int)eCurrentMissionList.GKLevel] > 0)
        {
            m_MissionBuilderString.Append("在");
            m_MissionBuilderString.Append(p_currentmissionarr[(int)eCurrentMissionList.GKLevel].ToString());
            m_MissionBuilderString.Append("级以上守门员手里");
        }

        // Unlike the EN and KR builders, a combo only adds a marker here. ComboCnt's number is
        // never written, and goal count and score are still checked on their own below.
        if (p_currentmissionarr[(int)eCurrentMissionList.ComboCnt] > 0)
        {
            stramount = LanguageM.GetTextValue("U_연속");
            m_MissionBuilderString.Append(" 连续");
        }

        // GoalCount and GoalScore are each appended whenever they are positive, whether or not a
        // combo is set.
        if (p_currentmissionarr[(int)eCurrentMissionList.GoalCount] > 0)
        {
            m_MissionBuilderString.Append("进");
            m_MissionBuilderString.Append(p_currentmissionarr[(int)eCurrentMissionList.GoalCount].ToString());
            m_MissionBuilderString.Append("球");
        }

        if (p_currentmissionarr[(int)eCurrentMissionList.GoalScore] > 0)
        {
            m_MissionBuilderString.Append("得");
            m_MissionBuilderString.Append(p_currentmissionarr[(int)eCurrentMissionList.GoalScore].ToString());
            m_MissionBuilderString.Append("分");
        }

        return m_MissionBuilderString.ToString();
    }

    /// <summary>
    /// Same as GetCurrentMissionOutStringEN, with the same LanguageM keys, except that the
    /// game-mode part has no "EN_" prefix. Arcade with ShootCount 5, for example, begins with "5"
    /// and then the looked-up text.
    /// </summary>
    protected string GetCurrentMissionOutStringKR(int[] p_currentmissionarr, bool p_editor)
    {
        m_MissionBuilderString.Remove(0, m_MissionBuilderString.Length);

        string stramount = string.Empty;

        eModeInMission gamemodemission = (eModeInMission)p_currentmissionarr[(int)eCurrentMissionList.GameMode];

        switch (gamemodemission)
        {
            case eModeInMission.arcade:
                {
                    m_MissionBuilderString.Append(p_currentmissionarr[(int)eCurrentMissionList.ShootCount].ToString());
                    stramount = LanguageM.GetTextValue("U_개의 공으로");
                    m_MissionBuilderString.Append(stramount);
                }
                break;
            case eModeInMission.timeattack:
                {
                    m_MissionBuilderString.Append(p_currentmissionarr[(int)eCurrentMissionList.TimeVal].ToString());
                    stramount = LanguageM.GetTextValue("U_초동안");
                    m_MissionBuilderString.Append(stramount);
                }
                break;
            case eModeInMission.notmiss:
                {
                    stramount = LanguageM.GetTextValue("U_실수없이");
                    m_MissionBuilderString.Append(stramount);
                }
                break;
            case eModeInMission.bonus:
            case eModeInMission.multimode:
                break;
            case eModeInMission.empty:
            case eModeInMission.none:
            default:
                {
                    Debug.LogErrorFormat("None Type : {0}", gamemodemission);
                }
                break;
        }

        eColorInMission coloreModeMission = (eColorInMission)p_currentmissionarr[(int)eCurrentMissionList.ColorMode];
        switch (coloreModeMission)
        {
            case eColorInMission.blue:
                {
                    stramount = LanguageM.GetTextValue("U_파란색원에");
                    m_MissionBuilderString.Append(stramount);
                }
                break;
            case eColorInMission.red:
                {
                    stramount = LanguageM.GetTextValue("U_빨간색원에");
                    m_MissionBuilderString.Append(stramount);
                }
                break;
            case eColorInMission.yellow:
                {
                    stramount = LanguageM.GetTextValue("U_노란색원에");
                    m_MissionBuilderString.Append(stramount);
                }
                break;

            case eColorInMission.empty:
            case eColorInMission.none:
                break;
            default:
                {
                    Debug.LogErrorFormat("None ColorInMission : {0}", coloreModeMission);
                }
                break;
        }

        eBonusInMission BonusMissionType = (eBonusInMission)p_currentmissionarr[(int)eCurrentMissionList.BonusType];

        switch (BonusMissionType)
        {
            case eBonusInMission.x2:
                {
                    stramount = LanguageM.GetTextValue("U_X2 아이콘에");
                    m_MissionBuilderString.Append(stramount);
                }
                break;
            case eBonusInMission.x4:
                {
                    stramount = LanguageM.GetTextValue("U_X4 아이콘에");
                    m_MissionBuilderString.Append(stramount);
                }
                break;
            case eBonusInMission.x6:
                {
                    stramount = LanguageM.GetTextValue("U_X6 아이콘에");
                    m_MissionBuilderString.Append(stramount);
                }
                break;
            case eBonusInMission.ball:
                {
                    stramount = LanguageM.GetTextValue("U_볼 아이콘에");
                    m_MissionBuilderString.Append(stramount);
                }
                break;
            case eBonusInMission.time:
                {
                    stramount = LanguageM.GetTextValue("U_Time 아이콘에");
                    m_MissionBuilderString.Append(stramount);
                }
                break;
            case eBonusInMission.empty:
            case eBonusInMission.none:

                break;
            default:
                {
                    Debug.LogErrorFormat("None eBonusInMission : {0}", BonusMissionType);
                }
                break;
        }

        E_PostNWallSideType CurPostSideType = (E_PostNWallSideType)p_currentmissionarr[(int)eCurrentMissionList.PostSideType];

        switch (CurPostSideType)
        {
            case E_PostNWallSideType.wallSide:
                {
                    stramount = LanguageM.GetTextValue("U_골대 양옆 쪽으로");
                    m_MissionBuilderString.Append(stramount);
                }
                break;
            case E_PostNWallSideType.wallConer:
                {
                    stramount = LanguageM.GetTextValue("U_골대 상단 양끝 쪽으로");
                    m_MissionBuilderString.Append(stramount);
                }
                break;
            case E_PostNWallSideType.wallTop:
                {
                    stramount = LanguageM.GetTextValue("U_골대 상단 쪽으로");
                    m_MissionBuilderString.Append(stramount);
                }
                break;
            case E_PostNWallSideType.goalPost:
                {
                    stramount = LanguageM.GetTextValue("U_골 포스트를 맞춰서");
                    m_MissionBuilderString.Append(stramount);
                }
                break;
            case E_PostNWallSideType.none:
                break;
            default:
                break;
        }

        // As in the EN builder, circles appear only when ShootCount is also above zero.
        if (p_currentmissionarr[(int)eCurrentMissionList.CircleCount] > 0 && p_currentmissionarr[(int)eCurrentMissionList.ShootCount] > 0)
        {
            m_MissionBuilderString.Append(" ");
            m_MissionBuilderString.Append(p_currentmissionarr[(int)eCurrentMissionList.CircleCount].ToString());
            stramount = LanguageM.GetTextValue("U_개의 원을 통과해서");
            m_MissionBuilderString.Append(stramount);
        }

        if (p_currentmissionarr[(int)eCurrentMissionList.GKLevel] > 0)
        {
            stramount = LanguageM.GetTextValue("U_골키퍼 레벨");
            m_MissionBuilderString.Append(stramount);
            m_MissionBuilderString.Append(p_currentmissionarr[(int)eCurrentMissionList.GKLevel].ToString());
            stramount = LanguageM.GetTextValue("U_이상에서");
            m_MissionBuilderString.Append(stramount);
        }

        // Same combo rule as the EN builder: GoalCount 1 prints ComboCnt, otherwise GoalCount is
        // printed, and GoalScore is skipped whenever a combo is set.
        if (p_currentmissionarr[(int)eCurrentMissionList.ComboCnt] > 0)
        {
            stramount = LanguageM.GetTextValue("U_연속");
            m_MissionBuilderString.Append(stramount);
            if (p_currentmissionarr[(int)eCurrentMissionList.GoalCount] == 1)
            {
                m_MissionBuilderString.Append(p_currentmissionarr[(int)eCurrentMissionList.ComboCnt].ToString());
                stramount = LanguageM.GetTextValue("U_골을 넣으세요");
                m_MissionBuilderString.Append(stramount);
            }
            else
            {
                m_MissionBuilderString.Append(" ");
                m_MissionBuilderString.Append(p_currentmissionarr[(int)eCurrentMissionList.GoalCount].ToString());
                stramount = LanguageM.GetTextValue("U_골을 넣으세요");
                m_MissionBuilderString.Append(stramount);
            }
        }
        else
        {
            if (p_currentmissionarr[(int)eCurrentMissionList.GoalCount] > 0)
            {
                m_MissionBuilderString.Append(" ");
                m_MissionBuilderString.Append(p_currentmissionarr[(int)eCurrentMissionList.GoalCount].ToString());
                stramount = LanguageM.GetTextValue("U_골을 넣으세요");
                m_MissionBuilderString.Append(stramount);
            }

            if (p_currentmissionarr[(int)eCurrentMissionList.GoalScore] > 0)
            {
                m_MissionBuilderString.Append(" ");
                m_MissionBuilderString.Append(p_currentmissionarr[(int)eCurrentMissionList.GoalScore].ToString());
                stramount = LanguageM.GetTextValue("U_점을 달성하세요");
                m_MissionBuilderString.Append(stramount);
            }
        }

        return m_MissionBuilderString.ToString();
    }
}
