/*
 * Tracks the last selected stage, the highest stage reached and the last save time, and also
 * carries three skill counts between PlayerPrefs and the save JSON. GetJson first sets any missing
 * skill pref to 3 and then writes all three into the JSON. ParserJson writes JSON values into
 * PlayerPrefs only for keys that already exist, and sets a missing key to 3 instead. The save time
 * is kept in JSON as a string and parsed back as a long.
 */
using UnityEngine;
using SimpleJSON;


/*!
* \ingroup Manager
* \file PlayerExtendData.cs
* \date 2018-4-30
* \brief 파싱 시스템 추가용 데이터
*/
[System.Serializable]
public class PlayerExtendData : JsonBaseTemple
{
		/// <summary>
		/// -1 means no stage has been selected or reached yet; the same applies to the fields
		/// below.
		/// </summary>
		protected int m_LastSelectStageIndex = -1;
		public int LastSelectStageIndex { get { return m_LastSelectStageIndex; } }

		protected int m_LastMaxStageIndex = -1;
		public int LastMaxStageIndex { get { return m_LastMaxStageIndex; } }

		protected long m_LastSaveTime = -1; //마지막으로 저장된 시간
		public long LastSaveTime { get { return m_LastSaveTime; } }

		public void ResetAllDatas()
		{
				m_LastSelectStageIndex = -1;
				m_LastMaxStageIndex = -1;
				m_LastSaveTime = -1;

		}

		public void SetCurrentLastTime()
		{
				m_LastSaveTime = TimerDataExtend.GetCurrentTimeLong();
		}

		/// <summary>
		/// The selection is always stored, but the maximum only rises: with max 4, selecting 6 sets
		/// max 6 and reports both Google Play updates, while selecting 3 changes only the
		/// selection.
		/// </summary>
		public void SetSelectLastStageIndex(int p_stageindex)
		{
				Debug.LogFormat("SetSelectLastStage Index : {0}, {1}", p_stageindex, m_LastMaxStageIndex);
				m_LastSelectStageIndex = p_stageindex;

				if (m_LastMaxStageIndex < p_stageindex)
				{
						m_LastMaxStageIndex = p_stageindex;

						FingerSoccerGooglePlayManager.GetI.SetINCrementAchievement(m_LastMaxStageIndex);
					    FingerSoccerGooglePlayManager.GetI.SetUpdateStageScore();
				}
		}

		public JSONClass GetJson()
		{
				JSONClass outdata = new JSONClass();
				outdata["LastSelectStageIndex"].AsInt = m_LastSelectStageIndex;
				outdata["LastMaxStageIndex"].AsInt = m_LastMaxStageIndex;
				
				Debug.Log("문제 생기면 바꾼다.");
				// Written as text so the whole long value is kept; ParserJson turns any missing or
				// non-numeric text back into -1.
				outdata["LastSaveTime"] = m_LastSaveTime.ToString();
				if (!PlayerPrefs.HasKey("Sk_FireShoot"))
				{
						PlayerPrefs.SetInt("Sk_FireShoot", 3);
				}

				if (!PlayerPrefs.HasKey("Sk_BigBall"))
				{
						PlayerPrefs.SetInt("Sk_BigBall", 3);
				}

				if (!PlayerPrefs.HasKey("Sk_Score2X"))
				{
						PlayerPrefs.SetInt("Sk_Score2X", 3);
				}

				// JSON keys map to prefs as SkillFB to Sk_FireShoot, SkillDB to Sk_Score2X and
				// SkillBB to Sk_BigBall.
				outdata["SkillFB"] = PlayerPrefs.GetInt("Sk_FireShoot").ToString();
				outdata["SkillDB"] = PlayerPrefs.GetInt("Sk_Score2X").ToString();
				outdata["SkillBB"] = PlayerPrefs.GetInt("Sk_BigBall").ToString();

				return outdata;
		}

		public void ParserJson(JSONNode p_node)
		{
				m_LastSelectStageIndex = p_node["LastSelectStageIndex"].AsInt;
				m_LastMaxStageIndex = p_node["LastMaxStageIndex"].AsInt;

				string tempfirstsavetime = (string)p_node["LastSaveTime"];
				long templongval = -1;
				if (long.TryParse(tempfirstsavetime, out templongval))
				{
						m_LastSaveTime = templongval;
				}
				else
				{
						m_LastSaveTime = -1;
				}

				Debug.Log("여기타는시점");
				// On a device without the pref, the JSON value is ignored and 3 is stored; an
				// existing pref is overwritten with the JSON value, which AsInt reads as 0 when
				// the key is missing.
				if(!PlayerPrefs.HasKey("Sk_FireShoot"))
				{
					PlayerPrefs.SetInt("Sk_FireShoot",3);
				}
				else
				{
					PlayerPrefs.SetInt("Sk_FireShoot", p_node["SkillFB"].AsInt);
				}

				if(!PlayerPrefs.HasKey("Sk_BigBall"))
				{
					PlayerPrefs.SetInt("Sk_BigBall",3);
				}
				else
				{
					PlayerPrefs.SetInt("Sk_BigBall", p_node["SkillBB"].AsInt);
				}

				if(!PlayerPrefs.HasKey("Sk_Score2X"))
				{
					PlayerPrefs.SetInt("Sk_Score2X",3);
				}
				else
				{
					PlayerPrefs.SetInt("Sk_Score2X", p_node["SkillDB"].AsInt);
				}
		}
}
