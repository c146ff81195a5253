/*
 * Keeps the player's saved state in memory and mirrors each section to its own PlayerPrefs key:
 * bonus stages, profile, owned and selected balls and members, last gift day, options, extended
 * data, multiplayer info and per-stage stars. Each section has a Load method, which on a missing
 * key usually writes the defaults, and a Save method whose flag also calls PlayerPrefs.Save.
 * LoadAllPlayerData runs every loader at startup. GetJsonPlayerAllGoogleData bundles the sections
 * and the stage pref keys into one JSON object, and ParserPlayerAllGoogleData applies such an
 * object, saves it and refreshes the UI. The in-game ball methods swap the ball type, scale and
 * colliders for a while, and SetRestoreBallType undoes them.
 */
using DG.Tweening;
using SimpleJSON;
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

    public class PlayerDataManager : Singleton_Mono<PlayerDataManager>
    {
        /// <summary>
        /// When true, GetCurrentBallTableData returns m_InGameInstanceBallType instead of the saved
        /// selection. SetBigBall and SetInGameInstanceChangeBallType set it, and SetRestoreBallType
        /// clears it.
        /// </summary>
        protected bool m_ISInGameUseInstanceBall = false;
        /// <summary>
        /// When true, SetBonusCheck returns before recording or saving anything.
        /// </summary>
        private bool m_ISBonusDevModeNoneSave = false;
        /// <summary>
        /// When true, LoadPlayerStageCompleteInfo drops the decoded compressed data and parses the
        /// plain copy stored under "Test_SComplete".
        /// </summary>
        private bool m_ISDEVMode = false;
        protected PlayerBonusData m_PlayerBonusData = new PlayerBonusData();

        [SerializeField]
        protected PlayerInfoData m_PlayerInfoData = new PlayerInfoData();
        public PlayerBonusData PPlayerBonusData { get { return m_PlayerBonusData; } }
        public PlayerInfoData PPlayerInfoData { get { return m_PlayerInfoData; } }
        /// <summary>
        /// Null and "" both count as having no SolteRoID.
        /// </summary>
        public bool ISSolteRoUserID()
        {
            return !String.IsNullOrEmpty(m_PlayerInfoData.SolteRoID);
        }

        protected PlayerBallNMemberData m_PlayerBallNMemberData = new PlayerBallNMemberData();
        public PlayerBallNMemberData PPlayerBallNMemberData { get { return m_PlayerBallNMemberData; } }

        public static string[] RandomFlagSpriteNameArr = new string[]
        {
            "kr",
            "jp",
            "us",
            "cn",
            "ad",
            "ae",
            "af",
            "ag",
            "ai",
            "be",
            "bf",
            "bg",
            "bh",
            "cd",
            "ci",
            "ck",
            "cn",
            "cn",
            "de",
            "dj",
            "dk",
            "do",
            "fi",
            "fm",
            "fo",
            "gm",
            "gu",
            "hk",
            "hn",
            "hr",
            "id",
            "ie",
            "is",
            "jo",
            "ma",
            "me",
            "mm",
            "ru",
            "sl",
            "sm",
            "tc",
            "td",
            "tj",
            "tl",
            "ug",
            "vc",
            "vn",
            "wf",
            "ye",
            "yt",
            "za",
        };
        /// <summary>
        /// On first run there is no key, so the default owned set is built and flushed to disk at
        /// once, and later loads take the parse path.
        /// </summary>
        public void LoadPlayerBallNMemberData()
        {
            if (!PlayerPrefs.HasKey("BallNMemberData"))
            {
                m_PlayerBallNMemberData.InitAddDefaultBallNMemberData();
                SavePlayerBallNMemberData(true);
                return;
            }
            string jsonStr = PlayerPrefs.GetString("BallNMemberData");
            m_PlayerBallNMemberData.ParserJson(SimpleJSON.JSONNode.Parse(jsonStr));
        }
        /// <summary>
        /// Only writes to the PlayerPrefs cache unless p_save is true. Any later PlayerPrefs.Save
        /// flushes this key along with all the others.
        /// </summary>
        public void SavePlayerBallNMemberData(bool p_save = false)
        {
            PlayerPrefs.SetString("BallNMemberData", m_PlayerBallNMemberData.GetJson().ToString());
            if (p_save)
            {
                PlayerPrefs.Save();
            }
        }
        /// <summary>
        /// The table row comes from the temporary in-game ball while one is active, and otherwise
        /// from the player's saved selection.
        /// </summary>
        public BallTableData GetCurrentBallTableData()
        {
            if (m_ISInGameUseInstanceBall == true)
                return Singleton_Mono<BallDataManager>.GetI.GetBallTableData(m_InGameInstanceBallType);
            else
                return Singleton_Mono<BallDataManager>.GetI.GetBallTableData(m_PlayerBallNMemberData.SelectBallType);
        }
        public MemberTableData GetCurrentMemberTableData()
        {
            return Singleton_Mono<MemberDataManager>.GetI.GetMemberTableData(m_PlayerBallNMemberData.SelectMemberType);
        }
        /// <summary>
        /// Resets the ball's rotation and tweens its scale from its current value to MemBigBallSize
        /// over one second. It turns off the wall and goalkeeper colliders and pins the instance
        /// ball to the current selection, so lookups stay on the same ball. SetRestoreBallType
        /// later snaps the scale back to MemBallSize.
        /// </summary>
        public void SetBigBall()
        {
            ShootAI.shareAI.transform.localRotation = Quaternion.identity;
            ShootAI.shareAI.transform.DOScale(MemBigBallSize, 1.0f);

            Wall.share.SetWallColState(false);
            GoalKepperGenelicAI_Com.share.SetGoalKepperColsState(false);

            m_ISInGameUseInstanceBall = true;
            m_InGameInstanceBallType = m_PlayerBallNMemberData.SelectBallType;
        }
        /// <summary>
        /// Normal ball scale, set again by SetRestoreBallType.
        /// </summary>
        Vector3 MemBallSize
             = new Vector3(0.04302292f, 0.04302292f, 0.04302292f);
        /// <summary>
        /// About 1.5 times the normal scale (0.065 / 0.04302 ≈ 1.51).
        /// </summary>
        Vector3 MemBigBallSize
             = new Vector3(0.065f, 0.065f, 0.065f);

        /// <summary>
        /// Any value at or above Max is logged and replaced by Santiago, which keeps the table
        /// lookup in range. Unlike SetBigBall it changes the skin but not the scale.
        /// </summary>
        public void SetInGameInstanceChangeBallType(E_BallItemType p_balltype)
        {
            if (p_balltype >= E_BallItemType.Max)
            {
                Debug.LogErrorFormat("SetInGameInstanceChangeBallType OverBallType : {0}", p_balltype);
                p_balltype = E_BallItemType.Santiago;
            }
            m_ISInGameUseInstanceBall = true;
            m_InGameInstanceBallType = p_balltype;
            SetBallSkinChange(p_balltype);
            GoalKepperGenelicAI_Com.share.SetGoalKepperColsState(false);
            Wall.share.SetWallColState(false);
        }
        /// <summary>
        /// Clears the playing UI's fire, double-score and big-ball flags and turns the colliders
        /// back on. It sets the instance type to Max, which is the value meaning no instance ball.
        /// It then reskins to the saved ball and sets the normal scale directly, without a tween.
        /// </summary>
        public void SetRestoreBallType()
        {
            csStatic.instance.ui._PlayingUI.m_IsFireShoot = false;
            csStatic.instance.ui._PlayingUI.m_IsScoreDobleShoot = false;
            csStatic.instance.ui._PlayingUI.m_IsBigBall = false;
            m_ISInGameUseInstanceBall = false;
            GoalKepperGenelicAI_Com.share.SetGoalKepperColsState(true);
            Wall.share.SetWallColState(true);
            m_InGameInstanceBallType = E_BallItemType.Max;
            SetBallSkinChange(m_PlayerBallNMemberData.SelectBallType);
            ShootAI.shareAI.transform.localScale = MemBallSize;
        }
        /// <summary>
        /// The choice is flushed to disk before the skin changes.
        /// </summary>
        public void SetSelectBall(E_BallItemType p_balltype)
        {
            m_PlayerBallNMemberData.SelectBallType = p_balltype;
            SavePlayerBallNMemberData(true);
            SetBallSkinChange(p_balltype);
        }

        /// <summary>
        /// Read only while m_ISInGameUseInstanceBall is true.
        /// </summary>
        protected E_BallItemType m_InGameInstanceBallType = E_BallItemType.Max;
        public void SetBallSkinChange(E_BallItemType p_balltype)
        {
            BallTableData bltd = Singleton_Mono<BallDataManager>.GetI.GetBallTableData(p_balltype);
            Texture unit_aTex;
            Texture unit_bTex;
            Texture unit_cTex;

            // A path containing "_single" names one texture shared by all three ball parts.
            // Otherwise three textures are loaded by suffix; for example, path p loads p_a, p_b
            // and p_c.
            if (bltd.PathTex.IndexOf("_single") != -1)
            {
                unit_aTex = (Texture2D)Resources.Load(bltd.PathTex);
                unit_bTex = unit_aTex;
                unit_cTex = unit_aTex;
            }
            else
            {
                unit_aTex = (Texture2D)Resources.Load(bltd.PathTex + "_a");
                unit_bTex = (Texture2D)Resources.Load(bltd.PathTex + "_b");
                unit_cTex = (Texture2D)Resources.Load(bltd.PathTex + "_c");
            }
            csStatic.instance.setTextureBall(new Texture[]
           {
                    unit_aTex,
                    unit_bTex,
                   unit_cTex
           });
        }

        /// <summary>
        /// Stores the choice and copies the member's thumbnail URL into the profile. If the member
        /// row is null it only logs, but it still saves the selection and calls
        /// SetMemberSkinChange.
        /// </summary>
        public void SetSelectMember(E_MemberItemType p_membertype)
        {
            m_PlayerBallNMemberData.SelectMemberType = p_membertype;
            MemberTableData mbtd = GetCurrentMemberTableData();
            if (mbtd != null)
            {
                m_PlayerInfoData.PlayerThumImg = mbtd.MemberThumImgURL;
                // Not flushed here; the PlayerPrefs.Save run by SavePlayerBallNMemberData(true)
                // below also writes this key to disk.
                SavePlayerInfoData();
                csStatic.instance.ui._TopBarUI.UpdateTopBarPanelUICom();
            }
            else
            {
                Debug.LogErrorFormat("Member Null Data : {0}", p_membertype);
            }
            SavePlayerBallNMemberData(true);
            SetMemberSkinChange(p_membertype);
        }
        /// <summary>
        /// The wall textures come from SetSelectWall, which picks its member from the current
        /// mission, not from p_membertype.
        /// </summary>
        public void SetMemberSkinChange(E_MemberItemType p_membertype)
        {
            MemberTableData mbtd = Singleton_Mono<MemberDataManager>.GetI.GetMemberTableData(p_membertype);
            SetSelectWall(p_membertype);
        }
        /// <summary>
        /// Does nothing in multiplayer. Otherwise the member index is curMission[0] / 10 % 5, so
        /// the wall cycles through five members; for example, mission 137 gives 13 and then index
        /// 3. That member's skin, uniform and shoe textures are put on the wall players.
        /// </summary>
        public void SetSelectWall(E_MemberItemType p_membertype)
        {
            if (csStatic.instance.ui._PlayingUI.GetIsMultiPlay)
            {
                return;
            }
            Debug.Log("수비벽 인덱스 :" + csStatic.instance.mis.curMission[0] / 10 % 5);
            MemberTableData mbtd = Singleton_Mono<MemberDataManager>.GetI.GetMemberTableDataIndex(
                csStatic.instance.mis.curMission[0] / 10 % 5);

            Texture wallSkin = (Texture2D)Resources.Load(mbtd.SkinTex);
            Texture wallUniform = (Texture2D)Resources.Load(mbtd.UniFormTex);
            Texture wallShoes = (Texture2D)Resources.Load(mbtd.ShoesTex);

            csStatic.instance.setTextureWallPlayer_Skin(wallSkin);
            csStatic.instance.setTextureWallPlayer_Cloth(wallUniform);
            csStatic.instance.setTextureWallPlayer_Shoes(wallShoes);
        }

        /// <summary>
        /// A ball already owned is logged and ignored. A new one is appended and flushed at once.
        /// </summary>
        public void AddBallData(E_BallItemType p_balltype)
        {
            if (m_PlayerBallNMemberData.HasBallType(p_balltype))
            {
                Debug.LogErrorFormat("Add Ball Same Data : ");
                return;
            }
            m_PlayerBallNMemberData.BallAllItemTypeList.Add(p_balltype);
            SavePlayerBallNMemberData(true);
        }
        /// <summary>
        /// Same duplicate rule as AddBallData, applied to the member list.
        /// </summary>
        public void AddMemberData(E_MemberItemType p_membertype)
        {
            if (m_PlayerBallNMemberData.HasMemberType(p_membertype))
            {
                Debug.LogErrorFormat("Add Member Same Data : ");
                return;
            }
            m_PlayerBallNMemberData.MemberItemTypeList.Add(p_membertype);
            SavePlayerBallNMemberData(true);
        }
        /// <summary>
        /// Called from RootStartManager.Awake. Options are loaded as well, and then the start page
        /// is set from the highest stage reached.
        /// </summary>
        public void InitSettingPlayerDataManager()
        {
            LoadAllPlayerData(true);

            SettingLastMaxPage();
        }

        /// <summary>
        /// The page is the stage index divided by 9 with integer division; for example, index 20
        /// gives page 2. An index of 0 or below leaves curPgIdx unchanged.
        /// </summary>
        public void SettingLastMaxPage()
        {
            int lvindex = m_PlayerExtendData.LastMaxStageIndex;
            if(lvindex > 0)
            {
                csStatic.instance.curPgIdx = lvindex / 9;
            }

        }

        /// <summary>
        /// Backs up only the pref keys "stage_0" through "stage_{n-1}", where n is the row count
        /// divided by the per-page count and rounded up. Keys that are empty or "vacant" are left
        /// out.
        /// </summary>
        public SimpleJSON.JSONClass GetAllStageGetJson()
        {
            SimpleJSON.JSONClass jsonClass = new SimpleJSON.JSONClass();
            int sumStage = csStatic.instance.mis.misTable.NumRows();
            int stagecount = csScrollRectChangeText.LVSCNTCount;
            // Rounds the page count up; for example, 100 rows at 9 per page gives (100 + 8) / 9 =
            // 12.
            int sumpage = (sumStage + stagecount - 1) / stagecount;
            string keyname = string.Empty;
            string valuename = string.Empty;
            // The count is stored even though skipped keys are absent, so the parser knows how
            // many "stage_" keys to visit.
            jsonClass["AllStageCount"].AsInt = sumpage;
            for (int i = 0; i < sumpage; i++)
            {
                keyname = "stage_" + i.ToString();
                valuename = csUtil.loadToStringFromPref(keyname);
                m_TempIntList.Clear();
                if (valuename == "vacant" || valuename == string.Empty )
                {
                    continue;
                }

                jsonClass[keyname] = valuename;
            }

            return jsonClass;
        }
        /// <summary>
        /// 클라우드 처리용
        /// </summary>
        protected bool ParserAllStageGetJson(SimpleJSON.JSONNode p_node)
        {
            bool isload = false;
            int sumpage = p_node["AllStageCount"].AsInt;
            string keyname = string.Empty;
            Debug.LogFormat(" ParserAllStageGetJson : {0}, {1}", sumpage, p_node.ToString());
            string valuename = string.Empty;

            for (int i = 0; i < sumpage; i++)
            {
                keyname = "stage_" + i.ToString();
                Debug.LogFormat("ParserAllStageGetJson Stage : {0}, {1}", keyname, p_node[keyname]);
                valuename = (string)p_node[keyname];
                if (!String.IsNullOrEmpty(valuename))
                {
                    Debug.LogFormat("ParserAllStageGetJson Remove DeleteKey : {0}, {1}", keyname, p_node[keyname]);
                    PlayerPrefs.DeleteKey(keyname);
                    PlayerPrefs.SetString(keyname, valuename);
                }
                else
                {
                    PlayerPrefs.DeleteKey(keyname);
                }
            }
            PlayerPrefs.Save();
            
            return isload;
        }
        
        /// <summary>
        /// Puts the data version and each section under the same names as their pref keys, with the
        /// stage keys nested under "StageVal". Option and daily gift data are not included.
        /// </summary>
        public SimpleJSON.JSONClass GetJsonPlayerAllGoogleData()
        {
            SimpleJSON.JSONClass jsonClass = new SimpleJSON.JSONClass();
            jsonClass["DataVer"].AsInt = m_DataVer;
            jsonClass["BonusCheck"] = m_PlayerBonusData.GetJson();
            jsonClass["PlayerInfoData"] = m_PlayerInfoData.GetJson();
            jsonClass["BallNMemberData"] = m_PlayerBallNMemberData.GetJson();
            jsonClass["ExtendData"] = m_PlayerExtendData.GetJson();
            jsonClass["MultiData"] = m_MyPlayerMultiInfoData.GetJson();
            jsonClass["StageVal"] = GetAllStageGetJson();
            jsonClass["SComplete"] = m_PlayerStageCompleteInfoData.GetJson();
            return jsonClass;
        }
        /// <summary>
        /// Written into the bundle and replaced by whatever ParserPlayerAllGoogleData reads.
        /// </summary>
        private int m_DataVer = 1;
        private List<int> m_TempIntList = new List<int>();
        /// <summary>
        /// Parses every section first, then rewrites the stage keys. SaveAllPlayerData then writes
        /// all sections back to prefs, with options and the gift day written unchanged from memory.
        /// After that it recomputes the page and refreshes the scroll, top bar and option UI, so
        /// that the screens show the restored data.
        /// </summary>
        public void ParserPlayerAllGoogleData(SimpleJSON.JSONNode p_node, bool p_save = false)
        {
            m_DataVer = p_node["DataVer"].AsInt;
            m_PlayerBonusData.ParserJson(p_node["BonusCheck"]);
            m_PlayerInfoData.ParserJson(p_node["PlayerInfoData"]);
            m_PlayerBallNMemberData.ParserJson(p_node["BallNMemberData"]);
            m_PlayerExtendData.ParserJson(p_node["ExtendData"]);
            m_MyPlayerMultiInfoData.ParserJson(p_node["MultiData"]);
            ParserAllStageGetJson(p_node["StageVal"]);
            m_PlayerStageCompleteInfoData.ParserJson(p_node["SComplete"]);
            SaveAllPlayerData(p_save);
            
            SettingLastMaxPage();
            csStatic.instance.ui._ScrollPage.InitSettingScroll();

            csStatic.instance.ui._ScrollPage.UpdateScrollRowItem();
            csStatic.instance.ui._TopBarUI.UpdateTopBarPanelUICom();
            csStatic.instance.ui._Option.UpdateOptionSettingDatas();
        }
        /// <summary>
        /// With p_optionload false, options are not reloaded, so the current language and sound
        /// settings stay in force. LoadPlayerExtendData also recomputes the ad row.
        /// </summary>
        public void LoadAllPlayerData(bool p_optionload = true)
        {
            LoadBonusData();
            LoadPlayerInfoData();
            LoadPlayerBallNMemberData();
            LoadDailyGiftData();
            if (p_optionload)
                LoadOptionDatas();
            LoadPlayerExtendData();
            LoadMultiPlayerInfoData();
            LoadPlayerStageCompleteInfo();
        }
        /// <summary>
        /// Each section is only cached in PlayerPrefs; when p_save is set, one PlayerPrefs.Save at
        /// the end flushes them all together.
        /// </summary>
        public void SaveAllPlayerData(bool p_save = false)
        {
            SaveBonusData();
            SavePlayerInfoData();
            SavePlayerBallNMemberData();
            SaveDailyGiftData();
            SaveOptionDatas();
            SavePlayerExtendData();
            SaveMultiPlayerInfoData();
            SavePlayerStageCompleteInfo();

            if (p_save)
            {
                PlayerPrefs.Save();
            }
        }

        /// <summary>
        /// Resets only the in-memory sections, not the option data. Prefs keep their old values
        /// until something saves.
        /// </summary>
        public void ResetAllPlayerDatas()
        {
            m_PlayerBonusData.ResetAllDatas();
            m_PlayerInfoData.ResetAllDatas();
            m_PlayerBallNMemberData.ResetAllDatas();
            m_PlayerDailyGiftData.ResetAllDatas();
            m_PlayerExtendData.ResetAllDatas();
            m_MyPlayerMultiInfoData.ResetAllDatas();
            m_PlayerStageCompleteInfoData.ResetAllDatas();
        }

        #region 보너스 체크
        /// <summary>
        /// On a missing key, the current in-memory bonus data is cached without a flush.
        /// </summary>
        public void LoadBonusData()
        {
            if(!PlayerPrefs.HasKey("BonusCheck"))
            {
                SaveBonusData();
                return;
            }
            string jsonStr = PlayerPrefs.GetString("BonusCheck");
            m_PlayerBonusData.ParserJson(SimpleJSON.JSONNode.Parse(jsonStr));

        }
        public void SaveBonusData(bool p_save = false)
        {
            PlayerPrefs.SetString("BonusCheck", m_PlayerBonusData.GetJson().ToString());
            if (p_save)
            {
                PlayerPrefs.Save();
            }
        }
        #endregion


        #region 플레이어 회원정보
        /// <summary>
        /// On first run a default profile is built and cached, but not flushed.
        /// </summary>
        public void LoadPlayerInfoData()
        {
            if(!PlayerPrefs.HasKey("PlayerInfoData"))
            {
                m_PlayerInfoData.InitSettingPlayerNInfoData();
                SavePlayerInfoData();
                return;
            }

            string jsonStr = PlayerPrefs.GetString("PlayerInfoData");
            m_PlayerInfoData.ParserJson(SimpleJSON.JSONNode.Parse(jsonStr));
        }

        public void SavePlayerInfoData(bool p_save = false)
        {
            string jsonStr = m_PlayerInfoData.GetJson().ToString();
            PlayerPrefs.SetString("PlayerInfoData", jsonStr);
            if (p_save)
            {
                PlayerPrefs.Save();
            }
        }
        #endregion
        
        #region 재화
        /// <summary>
        /// The sum is taken as a long so it cannot wrap. A result at or above int.MaxValue is
        /// stored as 2147483637; for example, 2147483000 + 1000 = 2147484000, which is capped. A
        /// negative result is set to 0 and logged.
        /// </summary>
        public void AddNSubGold(int p_gold, bool p_save = false)
        {
            long checkGold = (long)m_PlayerInfoData.Gold + p_gold;

            if (checkGold >= 2147483647)
            {
                m_PlayerInfoData.Gold = 2147483637;
            }
            else
            {
                m_PlayerInfoData.Gold += p_gold;
            }

            if (m_PlayerInfoData.Gold < 0)
            {
                m_PlayerInfoData.Gold = 0;
                Debug.LogErrorFormat("Minus Gold : {0}", p_gold);
            }
            SavePlayerInfoData(p_save);
        }

        /// <summary>
        /// EXP has no cap or lower bound.
        /// </summary>
        public void AddEXP(int p_exp, bool p_save = false)
        {
            m_PlayerInfoData.EXP += p_exp;
            SavePlayerInfoData(p_save);
        }
        #endregion

        #region 보너스
        /// <summary>
        /// True only for positive stages that are multiples of m_BonusCheckDiv and not yet
        /// recorded. For example, 20 gives true until it is recorded, while 25 and 0 give false.
        /// </summary>
        public bool ISBonusOpenCheck(int p_stageindex)
        {
            if (p_stageindex <= 0)
            {
                return false;
            }
            int mod = p_stageindex % m_BonusCheckDiv;
            if (mod != 0)
            {
                return false;
            }

            bool ischeck = m_PlayerBonusData.ISBonusCheck(p_stageindex);
            if (ischeck)
            {
                return false;
            }
            return true;
        }

        private int m_BonusCheckDiv = 10; // 나누기10 가 0인 것
        /// <summary>
        /// Does not check the multiple-of-ten rule; that is ISBonusOpenCheck's job. Duplicates are
        /// logged and rejected, and the data is flushed only when p_savedata is true.
        /// </summary>
        public void SetBonusCheck(int p_stageindex, bool p_savedata)
        {
            if (m_ISBonusDevModeNoneSave)
            {
                return;
            }
            if(m_PlayerBonusData.ISBonusCheck(p_stageindex))
            {
                Debug.LogErrorFormat("SetBonus Check Fail : {0}", p_stageindex);
                return;
            }
            m_PlayerBonusData.PlayerBonusDataList.Add(p_stageindex);
            if(p_savedata)
            {
                SaveBonusData(true);
            }
        }
        #endregion

        #region 데일리 선물
        protected PlayerDailyGiftData m_PlayerDailyGiftData = new PlayerDailyGiftData();
        public PlayerDailyGiftData PPlayerDailyGiftData { get { return m_PlayerDailyGiftData; } }

        public void SaveDailyGiftData(bool p_save = false)
        {
            // Stored as a plain int, not as JSON.
            PlayerPrefs.SetInt("DailyGiftLast", m_PlayerDailyGiftData.LastGiftDay);
            if(p_save)
            {
                PlayerPrefs.Save();
            }
        }
        /// <summary>
        /// On a missing key, the in-memory day is left as is and nothing is written.
        /// </summary>
        public void LoadDailyGiftData()
        {
            if(!PlayerPrefs.HasKey("DailyGiftLast"))
            {
                return;
            }
            m_PlayerDailyGiftData.LastGiftDay = PlayerPrefs.GetInt("DailyGiftLast");
        }

        public bool ISLastGiftData()
        {
            // Encodes the date as year * 10000 + month * 100 + day, so a later day is always a
            // larger integer.
            int curday = DateTime.Today.Year * 10000 + DateTime.Today.Month * 100 + DateTime.Today.Day;
            // True when today is later than the stored day. The same day, or a stored day in the
            // future, gives false.
            if (curday > m_PlayerDailyGiftData.LastGiftDay)
            {
                return true;
            }

            return false;
        }
        #endregion

        #region 옵션
        protected PlayerOptionData m_PlayerOptionData = new PlayerOptionData();
        public PlayerOptionData PPlayerOptionData { get { return m_PlayerOptionData; } }
        public void SaveOptionDatas(bool p_flag = false)
        {
            string strjson = m_PlayerOptionData.GetJson().ToString();
            PlayerPrefs.SetString("OptionD", strjson);

            if(p_flag)
            {
                PlayerPrefs.Save();
            }
        }

        /// <summary>
        /// On first run the device's default language is chosen, the options are flushed, and they
        /// are applied like loaded ones.
        /// </summary>
        public void LoadOptionDatas()
        {
            if(!PlayerPrefs.HasKey("OptionD"))
            {
                Singleton_Mono<FingerSoccerLanguageManager>.GetI.SetDeviceDefaultLanguage();
                SaveOptionDatas(true);
                UpdateLoadOption();
                return;
            }
            string strjson = PlayerPrefs.GetString("OptionD");
            SimpleJSON.JSONNode jsonNode = SimpleJSON.JSONNode.Parse(strjson);
            m_PlayerOptionData.ParserJson(jsonNode);
            UpdateLoadOption();
        }

        /// <summary>
        /// The language is applied first. The sound flags are set only when NewSoundManager.share
        /// exists; otherwise they are skipped without notice.
        /// </summary>
        protected void UpdateLoadOption()
        {
            Singleton_Mono<FingerSoccerLanguageManager>.GetI.SetChangeLanguage(m_PlayerOptionData.LangueType,false);
            if (NewSoundManager.share == null)
                return;
            NewSoundManager.share.IsBGMusicOn = m_PlayerOptionData.ISBGM;
            NewSoundManager.share.IsSFXOn= m_PlayerOptionData.ISEffectSound;
        }
        #endregion

        #region 확장 데이터

        protected PlayerExtendData m_PlayerExtendData = new PlayerExtendData();
        public PlayerExtendData PPlayerExtendData { get { return m_PlayerExtendData; } }
        public void SavePlayerExtendData(bool p_flag = false)
        {
            string strjson = m_PlayerExtendData.GetJson().ToString();
            PlayerPrefs.SetString("ExtendData", strjson);

            if (p_flag)
            {
                PlayerPrefs.Save();
            }
        }

        /// <summary>
        /// On first run the defaults are flushed. Both paths recompute the ad row from
        /// LastMaxStageIndex.
        /// </summary>
        public void LoadPlayerExtendData()
        {
            if (!PlayerPrefs.HasKey("ExtendData"))
            {
                SavePlayerExtendData(true);
                UpdateLastStageADVLowCount();
                return;
            }
            string strjson = PlayerPrefs.GetString("ExtendData");
            SimpleJSON.JSONNode jsonNode = SimpleJSON.JSONNode.Parse(strjson);
            m_PlayerExtendData.ParserJson(jsonNode);
            UpdateLastStageADVLowCount();
        }
        #endregion

        #region 멀티 경기 정보

        protected MultiPlayerInfoData m_MyPlayerMultiInfoData = new MultiPlayerInfoData();
        public MultiPlayerInfoData MMyPlayerMultiInfoData { get { return m_MyPlayerMultiInfoData; } }
        /// <summary>
        /// On first run the default multiplayer data is flushed.
        /// </summary>
        public void LoadMultiPlayerInfoData()
        {
            if (!PlayerPrefs.HasKey("MultiData"))
            {
                SaveMultiPlayerInfoData(true);
                return;
            }
            string strjson = PlayerPrefs.GetString("MultiData");
            SimpleJSON.JSONNode jsonNode = SimpleJSON.JSONNode.Parse(strjson);
            m_MyPlayerMultiInfoData.ParserJson(jsonNode);
        }

        public void SaveMultiPlayerInfoData(bool p_flag = false)
        {
            PlayerPrefs.SetString("MultiData",m_MyPlayerMultiInfoData.GetJson().ToString());

            if (p_flag)
            {
                PlayerPrefs.Save();
            }
        }
        #endregion

        #region 스테이지 완료 데이터

        protected PlayerStageCompleteInfoData m_PlayerStageCompleteInfoData = new PlayerStageCompleteInfoData();
        public PlayerStageCompleteInfoData PPlayerStageCompleteInfoData { get { return m_PlayerStageCompleteInfoData; } }
        
        public int GetStageStarCount(int p_indexid)
        {
            int getstarcount = m_PlayerStageCompleteInfoData.GetStageInfoDataAt(p_indexid);
            return getstarcount;
        }

        /// <summary>
        /// Saves and flushes only when the data object reports a change and the caller asks for a
        /// save.
        /// </summary>
        public void SetStageStarCount(int p_indexid, int p_starcount, bool p_issave)
        {
            bool ischange = m_PlayerStageCompleteInfoData.SetStageInfoDataAt(p_indexid, p_starcount);
            if(ischange && p_issave)
            {
                SavePlayerStageCompleteInfo(true);
            }
        }
        
        /// <summary>
        /// The data is stored as compressed Base64 JSON. On a missing key the defaults are cached
        /// without a flush.
        /// </summary>
        public void LoadPlayerStageCompleteInfo()
        {
            if(!PlayerPrefs.HasKey("SComplete"))
            {
                SavePlayerStageCompleteInfo(false);
                return;
            }
            string rawData = PlayerPrefs.GetString("SComplete");
            
            SimpleJSON.JSONNode rootNode = SimpleJSON.JSONNode.LoadFromCompressedBase64(rawData);
            if (m_ISDEVMode == true)
            {
                rawData = PlayerPrefs.GetString("Test_SComplete");

                rootNode = SimpleJSON.JSONNode.Parse(rawData);
            }

            m_PlayerStageCompleteInfoData.ParserJson(rootNode);
        }

        public void SavePlayerStageCompleteInfo(bool p_save = false)
        {
            SimpleJSON.JSONNode rootNode = m_PlayerStageCompleteInfoData.GetJson();
            string rawData = rootNode.SaveToCompressedBase64();
            PlayerPrefs.SetString("SComplete", rawData);

            // A plain-text copy is written on every save and read only by the dev-mode load.
            PlayerPrefs.SetString("Test_SComplete", rootNode.ToString());

            if (p_save)
            {
                PlayerPrefs.Save();
            }
        }

        /// <summary>
        /// The grid row of the highest stage reached, or -1 when there is none. It is shown
        /// read-only in the inspector.
        /// </summary>
        [SerializeField]
        [Header("[광고판위치확인용]")]
        [ShowOnly]
        protected int m_LastStageADVRowCollum = -1;
        public int LastStageADVRowCollum { get { return m_LastStageADVRowCollum; } }

        /// <summary>
        /// Four stages per row; for example, index 9 gives row 2. A negative index gives -1.
        /// </summary>
        public void UpdateLastStageADVLowCount()
        {
            if(m_PlayerExtendData.LastMaxStageIndex < 0)
            {
                m_LastStageADVRowCollum = -1;
                return;
            }
            int stageindex = m_PlayerExtendData.LastMaxStageIndex;

            int aGridRowSzie = 4; //4칸

            m_LastStageADVRowCollum = stageindex / aGridRowSzie;

        }

        /// <summary>
        /// Same calculation, but with no negative guard: C# integer division truncates toward zero,
        /// so index -1 gives row 0.
        /// </summary>
        public int GetLastStageLowCount()
        {
            int stageindex = m_PlayerExtendData.LastMaxStageIndex;
            int aGridRowSzie = 4; //4칸

            m_LastStageADVRowCollum = stageindex / aGridRowSzie;
            return m_LastStageADVRowCollum;
        }
        #endregion

        public static int AddADVViewGold = 500;
        public static int AddColonyADVViewGold = 500;
        public static int AddVungleADVViewGold = 500;

        public static bool ISUseADMob = true;
        #region ETC

        /// <summary>
        /// Empty; setup is driven from RootStartManager.Awake.
        /// </summary>
        private void Start()
        {
        }
        #endregion
    }
