/*
 * Holds the language choice and the music and effect-sound switches, saved under the keys Langue,
 * Music and EffectSound.
 */
using UnityEngine;
using SimpleJSON;

/*!
* \ingroup Manager
* \file PlayerOptionData.cs
* \date 2018-4-30
* \brief 플레이어 옵션 데이터 파서
*/
[System.Serializable]
public class PlayerOptionData : JsonBaseTemple
{
		public E_ContryType LangueType = E_ContryType.Korea;
		public bool ISBGM = true;
		public bool ISEffectSound = true;
	   

		/// <summary>
		/// Defaults are Korea with both sounds on, the same as the field initializers.
		/// </summary>
		public void ResetAllDatas()
		{
				LangueType = E_ContryType.Korea;
				ISBGM = true;
				ISEffectSound = true;
		}

		public JSONClass GetJson()
		{
				JSONClass outdata = new JSONClass();
				outdata["Langue"] = LangueType.ToString();
				outdata["Music"].AsBool = ISBGM;
				outdata["EffectSound"].AsBool = ISEffectSound;
				return outdata;
		}

		public void ParserJson(JSONNode p_node)
		{
				LangueType = CoreFN.StringTOEnum<E_ContryType>((string)p_node["Langue"]);
				ISBGM = p_node["Music"].AsBool;
				ISEffectSound = p_node["EffectSound"].AsBool;
		}

}
