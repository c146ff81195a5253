/*
 * Shows one of five stadium objects at a time. activeStadium1 takes an index from 0 to 4, turns on
 * the matching object and turns off the other four. Any other index leaves every object as it is.
 * SetInitStadiumPos only sets m_ISInitStadium to true on its first call.
 */
using DG.Tweening;
using UnityEngine;

public class csStadium : MonoBehaviour {

	public GameObject _StadiumA;
	public GameObject _StadiumB;
	public GameObject _StadiumC;
	public GameObject _StadiumD;
	public GameObject _StadiumE;

	/// <summary>
	/// Set to true by the first activeStadium1 call and not cleared anywhere in this class.
	/// </summary>
	protected bool m_ISInitStadium = false;
	protected Vector3 m_InitSettingPos = Vector3.zero;

	protected void SetInitStadiumPos()
	{
		if (m_ISInitStadium)
			return;

		m_ISInitStadium = true;
			
	}

	/// <summary>
	/// Each object's activeSelf is checked before SetActiveSelf, so only objects whose state
	/// differs get changed. For example, sel 2 leaves C on and A, B, D and E off, while sel 5 or -1
	/// changes nothing. All five fields must be assigned, because each branch reads activeSelf on
	/// every one of them.
	/// </summary>
	public void activeStadium1(int sel)
	{
		Debug.Log("sel : " + sel);
		SetInitStadiumPos();
		if ( sel == 0 )
		{
			if (!_StadiumA.activeSelf)
				_StadiumA.SetActiveSelf(true);
			if (_StadiumB.activeSelf)
				_StadiumB.SetActiveSelf(false);
			if (_StadiumC.activeSelf)
				_StadiumC.SetActiveSelf(false);
			if (_StadiumD.activeSelf)
				_StadiumD.SetActiveSelf(false);
			if (_StadiumE.activeSelf)
				_StadiumE.SetActiveSelf(false);
		}
		else if(sel == 1)
		{
			if (_StadiumA.activeSelf)
				_StadiumA.SetActiveSelf(false);
			if (!_StadiumB.activeSelf)
				_StadiumB.SetActiveSelf(true);
			if (_StadiumC.activeSelf)
				_StadiumC.SetActiveSelf(false);
			if (_StadiumD.activeSelf)
				_StadiumD.SetActiveSelf(false);
			if (_StadiumE.activeSelf)
				_StadiumE.SetActiveSelf(false);
		}
		else if(sel == 2)
		{
			if (_StadiumA.activeSelf)
				_StadiumA.SetActiveSelf(false);
			if (_StadiumB.activeSelf)
				_StadiumB.SetActiveSelf(false);
			if (!_StadiumC.activeSelf)
				_StadiumC.SetActiveSelf(true);
			if (_StadiumD.activeSelf)
				_StadiumD.SetActiveSelf(false);
			if (_StadiumE.activeSelf)
				_StadiumE.SetActiveSelf(false);
		}
		else if( sel == 3)
		{
			if (_StadiumA.activeSelf)
				_StadiumA.SetActiveSelf(false);
			if (_StadiumB.activeSelf)
				_StadiumB.SetActiveSelf(false);
			if (_StadiumC.activeSelf)
				_StadiumC.SetActiveSelf(false);
			if (!_StadiumD.activeSelf)
				_StadiumD.SetActiveSelf(true);
			if (_StadiumE.activeSelf)
				_StadiumE.SetActiveSelf(false);
		}
		else if (sel == 4)
		{
			if (_StadiumA.activeSelf)
				_StadiumA.SetActiveSelf(false);
			if (_StadiumB.activeSelf)
				_StadiumB.SetActiveSelf(false);
			if (_StadiumC.activeSelf)
				_StadiumC.SetActiveSelf(false);
			if (_StadiumD.activeSelf)
				_StadiumD.SetActiveSelf(false);
			if (!_StadiumE.activeSelf)
				_StadiumE.SetActiveSelf(true);
		}
	}
}
