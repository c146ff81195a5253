/*
 * Holds the player profile (name, Google ID, thumbnail, SolteRoID, gold, level and EXP) and
 * converts it to and from SimpleJSON. Level is derived from EXP only through the EXP setter.
 * ParserJson, ResetAllDatas and InitSettingPlayerNInfoData write m_LV and m_EXP directly, so in
 * those paths the level is taken as given rather than recomputed. The starting gold differs: 100
 * from the initializer and reset, 500 from the first-time setup.
 */
using UnityEngine;
using SimpleJSON;

/*!
* \ingroup Manager
* \file PlayerInfoData.cs
* \date 2018-4-30
* \brief 플레이어 관련 스테이터스 데이터 파서
*/
[System.Serializable]  
public class PlayerInfoData : JsonBaseTemple
{
		public string PlayerName = "PlayerNameT";
		public string GoogleID = string.Empty;
		public string PlayerThumImg = "n_a_uniform";
		public string SolteRoID = string.Empty;
		public int Gold = 100;

		[SerializeField]
		protected int m_LV = 1;
		public int LV { get { return m_LV; } }

		[SerializeField]
		protected int m_EXP;
		/// <summary>
		/// Setting EXP also sets the level to EXP / 100 + 1 with integer division, e.g. 250 gives
		/// level 3 and 50 gives the starting level 1.
		/// </summary>
		public int EXP { get { return m_EXP; } set { m_EXP = value; 
						m_LV = m_EXP / 100 + 1;
				}
		}
		
		protected string[] m_RandomNameArray = 
		{
			"Nanuk Ahtahkakoop" ,
			"Julian\tCross"  ,
			"Patrick Gardner"   ,
			"Nicolas Simpson"   ,
			"Kurt Ryan" ,
			"Mario Pittman" ,
			"Edwin Frank"   ,
			"Harry Thompson"    ,
			"Daniel Newton" ,
			"Todd Smith"    ,
			"Marty Mitchell"    ,
			"Dewey Lane"    ,
			"Sam Young" ,
			"Joe Benson"    ,
			"Evan Mcdaniel" ,
			"Roderick Steele"   ,
			"Mark Perry"    ,
			"Albert Lee"    ,
			"Santiago James"    ,
			"Derek Diaz"    ,
			"Woodrow Hayes" ,
			"Jim Higgins"   ,
			"Leland Maldonado"  ,
			"Craig Little"  ,
			"Bryan Hines"   ,
			"Roland Jenkins"    ,
			"Ronald Reeves" ,
			"Billy Gibbs"   ,
			"Andy Tucker"   ,
			"Elijah Goodman"    ,
			"Jason Lindsey" ,
			"Charles Schultz"   ,
			"Ismael Hammond"    ,
			"Jorge Watts"   ,
			"Jeffery Porter"    ,
			"Angelo Farmer" ,
			"Jackie Goodwin"    ,
			"Darrel Mathis" ,
			"Erick Guerrero"    ,
			"Wendell Nunez" ,
			"Freddie Andrews"   ,
			"Shaun Coleman" ,
			"Hubert\tHudson" ,
			"Alonzo\tLawrence"   ,
			"Hector\tWilson" ,
			"Dwight\tEstrada"    ,
			"Marlon\tYates"  ,
			"William Colon" ,
			"Michael Mccarthy"  ,
			"Ignacio Padilla"   ,
			"Joseph Buchanan" 
		};


		/// <summary>
		/// Only gold, level and EXP are reset; name, IDs and thumbnail keep their values.
		/// </summary>
		public void ResetAllDatas()
		{
				Gold = 100;

				m_LV = 1;
				m_EXP = 0;
		}

		public JSONClass GetJson()
		{
				JSONClass outdata = new JSONClass();
				outdata["PlayerName"] = PlayerName;
				// Null or empty IDs are written as an empty string, so the key is always present.
				if (string.IsNullOrEmpty(GoogleID))
				{
						outdata["GoogleID"] = string.Empty;
				}
				else
				{
						outdata["GoogleID"] = GoogleID;
				}

				if (string.IsNullOrEmpty(SolteRoID))
				{
						outdata["SolteRoID"] = string.Empty;
				}
				else
				{
						outdata["SolteRoID"] = SolteRoID;
				}

				outdata["LV"].AsInt = m_LV;
				outdata["EXP"].AsInt = m_EXP;
				outdata["ThumImg"] = PlayerThumImg;
				outdata["Gold"].AsInt = Gold;
				return outdata;
		}

		public void ParserJson(JSONNode p_node)
		{
				PlayerName = (string)p_node["PlayerName"];
				GoogleID = (string)p_node["GoogleID"];
				// LV is read directly rather than recomputed from EXP, so a saved level that does
				// not match EXP is kept as it is.
				m_LV = p_node["LV"].AsInt;
				m_EXP = p_node["EXP"].AsInt;
				Gold = p_node["Gold"].AsInt;
				PlayerThumImg = (string)p_node["ThumImg"];
				SolteRoID = (string)p_node["SolteRoID"];
		}

		//최초 플레이어 정보 세팅
		public void InitSettingPlayerNInfoData()
		{
				// Unity's integer Random.Range excludes its maximum, so the number is from 999 to
				// 99998.
				PlayerName = "Player_" + Random.Range(999, 99999);
				GoogleID = string.Empty;
				PlayerThumImg = "n_a_uniform";
				SolteRoID = string.Empty;
				Gold = 500;
				m_LV = 1;
				m_EXP = 0;
		}

}
