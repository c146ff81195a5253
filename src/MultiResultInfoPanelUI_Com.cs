/*
 * Fills one player's row on the multiplayer result screen from the values passed in: name with
 * language, avatar, country flag, score, shots, goals, success rate and combo count, with the win
 * icon and score color chosen by the win flag.
 */
using UnityEngine;
using BasicTools.ButtonInspector;
using UnityEngine.UI;

public class MultiResultInfoPanelUI_Com : MonoBehaviour
{
	public Text UserNameLabel;
	public Image UserIcon;
	public Text ScoreLabel;
	public Text ShootsLabel;
	public Text GoalsLabel;
	public Text SuccessLabel;
	public Text ComboLabel;
	public Image ThumFlagIcon;

	public Sprite DefaultTexture;

	public Image WinIcon;
	public Color WinScoreLabelColor = new Color(0.9f, 0.45f, 0.45f);
	public Color LosScoreLabelColor = Color.white;

	public void SetMultiPlayerInfoData(string p_playername, Texture2D p_icontext, SystemLanguage p_langtype, string p_contrytype, int p_score, int p_shotcount, int p_goalcount, int p_combocount, bool p_winflag)
	{
		Debug.LogFormat("User Data : {0} ,  {1} , {2}, {3}", p_playername, p_icontext, p_langtype, p_contrytype);

		WinIcon.gameObject.SetActiveSelf(p_winflag);
		UserNameLabel.text = string.Format("{0}/{1}", p_playername, p_langtype); 
		if (p_icontext != null)
		{
			// Uses the whole texture with a centred pivot, and a new Sprite is created on every
			// call; a null texture falls back to DefaultTexture.
			Rect rt = new Rect(0, 0, p_icontext.width, p_icontext.height);
			Vector2 pi = new Vector2(0.5f, 0.5f);
			UserIcon.sprite = Sprite.Create(p_icontext,rt, pi); 

			Debug.LogFormat("Icontext SetSprite : {0}, {1}, {2} ", p_icontext, p_icontext.width, p_icontext.height);

		}
		else
		{
			UserIcon.sprite = this.DefaultTexture;

			Debug.LogFormat("Icontext Default : ");
		}

		// The literal "none" means no country and shows the default sprite; any other value is
		// looked up by name in SpriteManager.
		if (p_contrytype == "none")
		{
			ThumFlagIcon.sprite = this.DefaultTexture;
		}
		else
		{
			Debug.LogFormat("MultiResultInfoPanelUICom  SetPlayerInfoDataTemplate 22 : {0} ", p_contrytype);
			ThumFlagIcon.sprite = Singleton_Mono<SpriteManager>.GetI.GetSpriteByNameDic(p_contrytype, true);

		}
		ScoreLabel.text = string.Format("{0}", p_score);
		if (p_winflag)
		{
			ScoreLabel.color = WinScoreLabelColor;
		}
		else
		{
			ScoreLabel.color = LosScoreLabelColor;
		}
		ShootsLabel.text = string.Format("{0}", p_shotcount);
		GoalsLabel.text = string.Format("{0}", p_goalcount);

		float tmpsuccessrate = 0;
		// The rate stays 0 when there are no shots or no goals, which also avoids dividing by
		// zero; 2 goals from 3 shots gives 66.67, printed as 67% by the {0:0} format.
		if (p_shotcount > 0 && p_goalcount > 0)
		{
			tmpsuccessrate = (float)p_goalcount / (float)p_shotcount * 100;
		}

		SuccessLabel.text = string.Format("{0:0}%", tmpsuccessrate);
		ComboLabel.text = string.Format("{0}", p_combocount);
	}

	private void Start()
	{
	}
}
