/*
 * Remembers the day the last daily gift was given, packed into one int that 0 marks as never.
 */
using UnityEngine;
using SimpleJSON;

/*!
* \ingroup Manager
* \file PlayerDailyGiftData.cs
* \date 2018-4-30
* \brief 일일 보너스 기록용
*/
[System.Serializable]  
public class PlayerDailyGiftData : JsonBaseTemple
{
		public int LastGiftDay = 0;

		public void ResetAllDatas()
		{
				LastGiftDay = 0;
		}

		public void SetCurrentDay()
		{
				// Packs today's date as year*10000 + month*100 + day, so a later day always gives
				// a larger number.
				LastGiftDay = System.DateTime.Today.Year * 10000 +System.DateTime.Today.Month *100+ System.DateTime.Today.Day;
		}


		public JSONClass GetJson()
		{
				JSONClass outdata = new JSONClass();
				outdata["LastGiftDay"].AsInt = LastGiftDay;
				return outdata;
		}

		public void ParserJson(JSONNode p_node)
		{
				LastGiftDay = p_node["LastGiftDay"].AsInt;
		}


}
