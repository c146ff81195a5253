/*
 * Keeps the list of stage indices at which a bonus has appeared, saved as an int list under
 * "BonusData" and checked one index at a time.
 */
using UnityEngine;
using System.Collections.Generic;
using SimpleJSON;

/*!
* \ingroup Manager
* \file PlayerBonusData.cs
* \date 2018-4-30
* \brief 유저 보너스 출현 기록데이터
*/

[System.Serializable]  
public class PlayerBonusData : JsonBaseTemple
{
		protected List<int> m_PlayerBonusDataList = new List<int>();
		public List<int> PlayerBonusDataList { get { return m_PlayerBonusDataList; } }

		public void ResetAllDatas()
		{
				m_PlayerBonusDataList.Clear();
		}

		public JSONClass GetJson()
		{
				JSONClass outdata = new JSONClass();
				outdata["BonusData"] = CoreFN.GetJsonIntList(m_PlayerBonusDataList);
				return outdata;
		}

		public void ParserJson(JSONNode p_node)
		{
				// Emptied first, so the parsed list replaces the old one.
				m_PlayerBonusDataList.Clear();
				CoreFN.ParserJsonIntList(p_node["BonusData"], ref m_PlayerBonusDataList);
		}

		//보너스가 있는지 체크
		public bool ISBonusCheck(int p_stageindex)
		{
				// Linear scan; true if the stage index appears anywhere in the list.
				int tempcount = m_PlayerBonusDataList.Count;
				for (int i = 0; i < tempcount; i++)
				{
						if(p_stageindex == m_PlayerBonusDataList[i])
						{
								return true;
						}
				}


				return false;
		}


}
