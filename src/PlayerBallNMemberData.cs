/*
 * Stores which balls and members the player owns and which one of each is selected, and converts
 * them to and from SimpleJSON using enum names as strings. GetJson builds a new object on each
 * call with the keys SelectBall, SelectMember, BallList and MemberList, and ParserJson reads those
 * keys back. Resetting gives the starting set of two balls and two members, with the first of each
 * selected. Selection and ownership are kept in separate fields, and nothing here checks that a
 * selected item is also owned.
 */
using UnityEngine;
using System.Collections.Generic;
using SimpleJSON;

/*!
* \ingroup Manager
* \file PlayerBallNMemberData.cs
* \date 2018-4-30
* \brief 유저 볼과 맴버 아이템 파서
*/

[System.Serializable]  
public class PlayerBallNMemberData : JsonBaseTemple
{
		public E_BallItemType SelectBallType;
		public E_MemberItemType SelectMemberType;
		public List<E_BallItemType> BallAllItemTypeList = new List<E_BallItemType>();
		public List<E_MemberItemType> MemberItemTypeList = new List<E_MemberItemType>();

		/// <summary>
		/// A reset is the same as the first free grant.
		/// </summary>
		public void ResetAllDatas()
		{
				InitAddDefaultBallNMemberData();
		}

		//선택된 아이템 체크
		public bool ISSelectBallType(E_BallItemType p_balltype)
		{
				if(SelectBallType == p_balltype)
				{
						return true;
				}

				return false;
		}

		//선택된 객체 체크
		public bool ISSelectMemberType(E_MemberItemType p_membertype)
		{
				if (SelectMemberType == p_membertype)
				{
						return true;
				}

				return false;
		}

		//해당 볼을 가지고 있는가.
		public bool HasBallType(E_BallItemType p_balltype)
		{
				// Linear scan; the list may hold duplicates, and the method returns true if any
				// entry matches.
				int tempcount = BallAllItemTypeList.Count;
				for (int i = 0; i < tempcount; i++)
				{
						if(BallAllItemTypeList[i] == p_balltype)
						{
								return true;
						}
				}

				return false;
		}

		//해당 객체를 가지고 있는가.
		public bool HasMemberType(E_MemberItemType p_membertype)
		{
				int tempcount = MemberItemTypeList.Count;
				for (int i = 0; i < tempcount; i++)
				{
						if (MemberItemTypeList[i] == p_membertype)
						{
								return true;
						}
				}

				return false;
		}

		//콜릿션 제네릭 리스트리턴
		public JSONArray GetJsonBallEnumList(List<E_BallItemType> p_data)
		{
				JSONArray outarr = new JSONArray();


				foreach (var item in p_data)
				{
						// In SimpleJSON, index -1 appends, so the array keeps the list's order.
						outarr[-1] = item.ToString();
				}
				return outarr;
		}

		//제네릭 리스트 리턴
		public void ParserJsonBallEnumList(JSONNode p_arrdata, ref List<E_BallItemType> p_outdata)
		{
				JSONArray readarr = p_arrdata.AsArray;
				// A missing array is logged and leaves the owned items as they are.
				if (readarr == null)
				{
						Debug.LogError(" Parser ParserJsonEnumList Null Type : " + typeof(E_BallItemType).Name);
						return;
				}
				// Cleared only after the array is confirmed, so a valid array replaces the whole
				// list and an empty array leaves it empty.
				p_outdata.Clear();
				int tempcount = readarr.Count;
				E_BallItemType tempenumtype;
				for (int i = 0; i < tempcount; i++)
				{
						// Each string entry is converted with CoreFN.StringTOEnum and appended in
						// array order.
						tempenumtype = CoreFN.StringTOEnum<E_BallItemType>((string)readarr[i]);
						p_outdata.Add(tempenumtype);
				}
		}

		//콜릿션 제네릭 리스트리턴
		public JSONArray GetJsonMemberEnumList(List<E_MemberItemType> p_data)
		{
				JSONArray outarr = new JSONArray();
				foreach (var item in p_data)
				{
						outarr[-1] = item.ToString();
				}

				return outarr;
		}

		//제네릭 리스트 리턴
		public void ParserJsonMemberEnumList(JSONNode p_arrdata, ref List<E_MemberItemType> p_outdata)
		{
				// Same rules as ParserJsonBallEnumList: a missing array is logged and leaves the
				// list unchanged, otherwise the list is replaced.
				JSONArray readarr = p_arrdata.AsArray;
				if (readarr == null)
				{
						Debug.LogError(" Parser ParserJsonEnumList Null Type : " + typeof(E_MemberItemType).Name);
						return;
				}
				p_outdata.Clear();
				int tempcount = readarr.Count;
				E_MemberItemType tempenumtype;
				for (int i = 0; i < tempcount; i++)
				{
						tempenumtype = CoreFN.StringTOEnum<E_MemberItemType>((string)readarr[i]);
						p_outdata.Add(tempenumtype);
				}
		}

		/// <summary>
		/// Unlike the cached objects in the multiplayer data, a new JSONClass is built on each
		/// call.
		/// </summary>
		public JSONClass GetJson()
		{
				JSONClass outdata = new JSONClass();
				outdata["SelectBall"] = SelectBallType.ToString();
				outdata["SelectMember"] = SelectMemberType.ToString();
				outdata["BallList"] = GetJsonBallEnumList(BallAllItemTypeList);
				outdata["MemberList"] = GetJsonMemberEnumList(MemberItemTypeList);


				return outdata;
		}

		public void ParserJson(JSONNode p_node)
		{
				// Selections are parsed on their own and are not matched against the lists read
				// next.
				SelectBallType = CoreFN.StringTOEnum<E_BallItemType>((string)p_node["SelectBall"]);
				SelectMemberType = CoreFN.StringTOEnum<E_MemberItemType>((string)p_node["SelectMember"]);

				ParserJsonBallEnumList(p_node["BallList"], ref BallAllItemTypeList);
				ParserJsonMemberEnumList(p_node["MemberList"], ref MemberItemTypeList);
		}

		//최초로 무상지급 해줄 아이템
		public void InitAddDefaultBallNMemberData()
		{
				// Cleared first so the defaults replace the lists rather than being added to them.
				BallAllItemTypeList.Clear();
				MemberItemTypeList.Clear();
				BallAllItemTypeList.Add(E_BallItemType.Santiago);
				BallAllItemTypeList.Add(E_BallItemType.TelStar);

				MemberItemTypeList.Add(E_MemberItemType.ManuelNoier);
				MemberItemTypeList.Add(E_MemberItemType.SerhiroRomero);

				SelectBallType = E_BallItemType.Santiago;
				SelectMemberType = E_MemberItemType.ManuelNoier;
		}

}
