/*
 * Holds one player's multiplayer record (match, win, lose and draw counts, best goal count and
 * score, last game seconds) together with device language, country codes, name and ID, and moves
 * it to and from SimpleJSON. GetMultiJsonData and GetJson write the same keys into two separate
 * cached JSONClass objects and return that same instance on every call, so a caller holding an
 * earlier result sees it change. ParserJson reads those keys back. SetMaxScore and SetMaxGoal only
 * ever raise the stored best.
 */
using UnityEngine;
using SimpleJSON;

/*!
* \ingroup Manager
* \file MultiPlayerInfoData.cs
* \date 2018-08-07
* \brief 멀티게임 USER 정보 관련 데이터 파서 Multi_VS_HEAD -> PlayerInfoData
*/
[System.Serializable]
public class MultiPlayerInfoData : JsonBaseTemple
{
    /// <summary>
    /// Serialized under the keys "VS", "Win", "Lose", "Draw", "MaxGoal", "MaxScore" and
    /// "LastGameSec".
    /// </summary>
    public int VSCount;
    public int WinCount;
    public int LoseCount;
    public int DrawCount;
    public int MaxGoalCount;
    public int MaxScore;
    public double LastGameSec;
    
    public SystemLanguage LanguageType = SystemLanguage.English;  // 영어 null 오류 처리
    public string Language2ISOStr = "en";
    public string Country2ISOStr = "us";

    public string PlayerName = string.Empty;
    public string PlayerID = string.Empty;


    //OutData -> MultiJson은 멀티 DataBase에 있는 리스트값을 수정한다. 나머지 Json은, 현재 자신의 MyInfo File 값을 수정한다.
    SimpleJSON.JSONClass m_OutData = new SimpleJSON.JSONClass();
    SimpleJSON.JSONClass m_MultiOutData = new SimpleJSON.JSONClass();

    /// <summary>
    /// Unlike the field initializers (English, "en", "us"), a reset marks language as Unknown and
    /// both ISO codes as "none".
    /// </summary>
    public void ResetAllDatas()
    {
        VSCount = 0;
        WinCount = 0;
        LoseCount = 0;
        DrawCount = 0;
        MaxGoalCount = 0;
        MaxScore = 0;
        LastGameSec = 0;

        LanguageType = SystemLanguage.Unknown;
        Language2ISOStr = "none";
        Country2ISOStr = "none";
        PlayerName = string.Empty;
        PlayerID = string.Empty;
    }

    public SimpleJSON.JSONClass GetMultiJsonData()
    {
        //서버에 저장되는 공용 DataBase를 말하는 것이다.
        m_MultiOutData["VS"].AsInt = VSCount;
        m_MultiOutData["Win"].AsInt = WinCount;
        m_MultiOutData["Lose"].AsInt = LoseCount;
        m_MultiOutData["Draw"].AsInt = DrawCount;
        m_MultiOutData["MaxGoal"].AsInt = MaxGoalCount;
        m_MultiOutData["MaxScore"].AsInt = MaxScore;
        m_MultiOutData["LastGameSec"].AsDouble = LastGameSec;

        // The comparison uses enum order, so any value at or after Unknown is written as the text
        // "Unknown".
        if (LanguageType >= SystemLanguage.Unknown)
            m_MultiOutData["ContryStr"] = SystemLanguage.Unknown.ToString();
        else
            m_MultiOutData["ContryStr"] = LanguageType.ToString();

        m_MultiOutData["Language2ISO"] = Language2ISOStr;
        m_MultiOutData["Contry2ISO"] = Country2ISOStr;

        // Name and ID are written only when non-empty; because m_MultiOutData is reused, a Name or
        // ID from an earlier call then stays in the returned object.
        if (!string.IsNullOrEmpty(PlayerName))
            m_MultiOutData["Name"] = PlayerName;

        if (!string.IsNullOrEmpty(PlayerID))
            m_MultiOutData["ID"] = PlayerID;

        return m_MultiOutData;
    }

    /// <summary>
    /// Writes the same keys and rules as GetMultiJsonData, but into the separate m_OutData object,
    /// so filling one never changes the other.
    /// </summary>
    public SimpleJSON.JSONClass GetJson()
    {
        m_OutData["VS"].AsInt = VSCount;
        m_OutData["Win"].AsInt = WinCount;
        m_OutData["Lose"].AsInt = LoseCount;
        m_OutData["Draw"].AsInt = DrawCount;
        m_OutData["MaxGoal"].AsInt = MaxGoalCount;
        m_OutData["MaxScore"].AsInt = MaxScore;
        m_OutData["LastGameSec"].AsDouble = LastGameSec;

        if (LanguageType >= SystemLanguage.Unknown)
            m_OutData["ContryStr"] = SystemLanguage.Unknown.ToString();
        else
            m_OutData["ContryStr"] = LanguageType.ToString();

        m_OutData["Language2ISO"] = Language2ISOStr;
        m_OutData["Contry2ISO"] = Country2ISOStr;

        if (!string.IsNullOrEmpty(PlayerName))
            m_OutData["Name"] = PlayerName;

        if (!string.IsNullOrEmpty(PlayerID))
            m_OutData["ID"] = PlayerID;

        return m_OutData;
    }

    /// <summary>
    /// Numeric keys are read with AsInt and AsDouble, which give 0 when a key is missing or not a
    /// number.
    /// </summary>
    public void ParserJson(JSONNode p_node)
    {
        VSCount = p_node["VS"].AsInt;
        WinCount = p_node["Win"].AsInt;
        LoseCount = p_node["Lose"].AsInt;
        DrawCount = p_node["Draw"].AsInt;
        MaxGoalCount = p_node["MaxGoal"].AsInt;
        MaxScore = p_node["MaxScore"].AsInt;
        LastGameSec = p_node["LastGameSec"].AsDouble;
        PlayerName = (string)p_node["Name"];
        PlayerID = (string)p_node["ID"];

        //디바이스가 불러오기실패시에 기본 로직 
        if (p_node["ContryStr"] == null || p_node["ContryStr"] == string.Empty)
            LanguageType = SystemLanguage.Unknown;
        else
            LanguageType = CoreFN.StringTOEnum<SystemLanguage>((string)p_node["ContryStr"]);

        // The ISO codes are taken as stored, with no fallback like the one used for ContryStr.
        Language2ISOStr = (string)p_node["Language2ISO"];
        Country2ISOStr = (string)p_node["Contry2ISO"];
    }

    //만약 MaxScore가 인풋이랑 다르면 고친다.
    public void SetMaxScore(int p_score)
    {
        // Keeps the larger value: with MaxScore 120, an input of 90 leaves 120 and an input of 150
        // stores 150.
        if (MaxScore < p_score)
        {
            MaxScore = p_score;
        }
    }

    //만약 MaxGoal이 인풋이랑 다르면 고친다.
    public void SetMaxGoal(int p_goal)
    {
        if (MaxGoalCount < p_goal)
        {
            MaxGoalCount = p_goal;
        }
    }

    //언어 및 국가 체크를 한다.
    public void SetCurrentDivceLanguageType()
    {
        // The language comes from Unity's Application.systemLanguage; the two ISO strings come
        // from GetAndroidDeviceLanguage.
        LanguageType = Application.systemLanguage;
        Language2ISOStr = GetAndroidDeviceLanguage.GetLanguage();
        Country2ISOStr = GetAndroidDeviceLanguage.GetCountry();
    }


}
