/*
 * Stores one int per stage index in blocks of 100, where index p_at lives in block p_at / 100 at
 * slot p_at % 100. SetStageInfoDataAt adds zero-filled blocks as needed and only ever raises a
 * value. GetStageInfoDataAt returns 0 past the stored blocks. The JSON form is an "AllData" array
 * with one int array per block.
 */
using UnityEngine;
using System.Collections.Generic;
using SimpleJSON;

/*!
   \ingroup Manager
   \file PlayerStageCompleteInfoData.cs
   \date 2018-4-30
   \brief 별점 관련 - 별점데이터 파서
 */
public class PlayerStageCompleteInfoData : JsonBaseTemple
{
		protected List<int[]> m_StageCompleteInfoDataList = new List<int[]>();
		private int m_DivVal = 100;


		/// <summary>
		/// Expects a non-negative index. For example, 257 maps to block 2, slot 57, and returns 0
		/// if fewer than 3 blocks exist.
		/// </summary>
		public int GetStageInfoDataAt(int p_at)
		{
				int tempfnalValue = (int)((float)p_at / (float)m_DivVal);
				int countarr = m_StageCompleteInfoDataList.Count;
				if (countarr <= tempfnalValue) return 0;

				int tempmodevalue = p_at % m_DivVal;
				return m_StageCompleteInfoDataList[tempfnalValue][tempmodevalue];
		}
		public bool SetStageInfoDataAt(int p_at, int p_val)
		{
				int tempfnalValue = (int)((float)p_at / (float)m_DivVal);
				int countarr = m_StageCompleteInfoDataList.Count;
				if (countarr <= tempfnalValue)
				{
						// With one block stored and p_at 250 (block 2), two zero-filled blocks are
						// added.
						int templimitval = (tempfnalValue + 1) - countarr;
						for (int i = 0; i < templimitval; i++)
						{
								int[] temparr = new int[m_DivVal];
								m_StageCompleteInfoDataList.Add(temparr);
						}
				}


				int tempmodevalue = p_at % m_DivVal;
				// Stores only a larger value and returns true when it does, so 0 is never written
				// over a higher value.
				if (m_StageCompleteInfoDataList[tempfnalValue][tempmodevalue] < p_val)
				{
						m_StageCompleteInfoDataList[tempfnalValue][tempmodevalue] = p_val;
						return true;
				}

				return false;

		}

		public void ResetAllDatas()
		{
				m_StageCompleteInfoDataList.Clear();
		}



		/// <summary>
		/// Reused by GetJson, which returns the same instance each call.
		/// </summary>
		SimpleJSON.JSONClass m_TempOutJsonData = new SimpleJSON.JSONClass();

		public SimpleJSON.JSONClass GetJson()
		{


				JSONArray outallarr = new JSONArray();
				int tempcount = m_StageCompleteInfoDataList.Count;
				for (int i = 0; i < tempcount; i++)
				{
						outallarr[-1] = CoreFN.GetJsonIntArr(m_StageCompleteInfoDataList[i]);
				}
				m_TempOutJsonData["AllData"] = outallarr;

				return m_TempOutJsonData;
		}

		public void ParserJson(JSONNode p_node)
		{
				m_StageCompleteInfoDataList.Clear();

				JSONNode orgarr = p_node["AllData"];
				int temporgcount = orgarr.Count;
				for (int i = 0; i < temporgcount; i++)
				{
						// Each block is allocated at full size and filled by
						// CoreFN.ParserJsonIntArr, which is given the 100-entry limit.
						int[] temparr = new int[m_DivVal];
						CoreFN.ParserJsonIntArr(orgarr[i], ref temparr, m_DivVal);
						m_StageCompleteInfoDataList.Add(temparr);
				}
		}

}
