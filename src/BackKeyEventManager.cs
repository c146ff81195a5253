using System;
using System.Collections;
using System.Collections.Generic;
using SmartLocalization;
using UnityEngine;

/// <summary>
/// Stack of back-key handlers; the Escape key calls the most recently added one, and when none is
/// left it opens the quit panel.
/// </summary>
public class BackKeyEventManager : Singleton_Mono_NotDestroy<BackKeyEventManager>
{
	#region Variable...
	//Back Key Event Delegate Stack
	protected List<Action<int>> m_BackEventList = new List<Action<int>>();

	protected bool m_ISBackKeyEvent = true;

	public List<Action<int>> BackEventList
	{
		get
		{
			return m_BackEventList;
		}
	}
	#endregion

	// Use this for initialization
	void Start()
	{

	}

	/// <summary>
	/// Direct Quit...
	/// </summary>
	public void QuitDirectApplication()
	{
		Application.Quit();
	}

	/// <summary>
	/// Stack--Back Delegate!!!...
	/// </summary>
	/// <param name="p_backcallfn"></param>
	public void AddBackCallFN(Action<int> p_backcallfn)
	{
		// Duplicates are rejected because delegates are compared by value: the same method on the
		// same target counts as the same handler.
		if (ISSameCallBackFN(p_backcallfn))
		{
			Debug.LogErrorFormat("Same Back FN : ");
			return;
		}

		m_BackEventList.Add(p_backcallfn);
	}

	public bool ISSameCallBackFN(Action<int> p_backcallfn)
	{
		Action<int> tempbackcallfn = m_BackEventList.Find(x => x == p_backcallfn);

		if (tempbackcallfn == null)
		{
			return false;
		}

		return true;
	}

	/// <summary>
	/// 특정한 콜백을 리무브하고 처리하기 위함...
	/// </summary>
	/// <param name="p_backcallfn"></param>
	public void SetBackEventCallBackFNNRemove(Action<int> p_backcallfn)
	{
		//EventQueue는 Last이나 CallBackFN은 순서데로 Stack이기 때문이다...
		//방어코드...

		Action<int> tempbackcallfn = null;

		int maxindex = m_BackEventList.Count;

		int findindex = -1; //removeIndex...

		for (int i = 0; i < maxindex; i++)
		{
			if (m_BackEventList[i] == p_backcallfn)
			{
				tempbackcallfn = m_BackEventList[i];

				findindex = i;

				break;
			}
		}

		if (tempbackcallfn == null)
		{
			return;
		}

		// The handler runs before removal, so while it runs it can still see itself in the list.
		tempbackcallfn(findindex);

		m_BackEventList.Remove(tempbackcallfn);
	}



	public void RemoveBackCallFN(Action<int> p_backcallfn)
	{
		m_BackEventList.Remove(p_backcallfn);
	}

	public void ClearBackAllFN()
	{
		m_BackEventList.Clear();
	}

	/// <summary>
	/// 안드로에 버튼 이동
	/// </summary>
	public void LastCallBackFN()
	{
		int maxindex = m_BackEventList.Count;

		if (maxindex <= 0)
		{
			QuitGameMessage();
			return;
		}

		//순서를 이전껄 콜이 아니라 콜에 의한 호출문이 값이 들어가는게 맞다...
		Action<int> tempbackcallfn = m_BackEventList[maxindex - 1];

		Debug.LogFormat("LastCallBackFN : {0}, {1}, {2}", maxindex, tempbackcallfn.Target, tempbackcallfn.Method.ToString());

		// The handler is passed the count, not its own index (count minus one), and it is not
		// removed; each handler must remove itself or it will fire again on the next back press.
		tempbackcallfn(maxindex);
	}

	public void QuitGameMessage()
	{
		csStatic.instance.ui.SetChangeQuitPanel();
	}


	protected void QuitMsgCallFN(DialogResult p_result)
	{
		if (p_result == DialogResult.OK)
		{
			QuitDirectApplication();
		}
	}

	public bool ISBackKeyEvent
	{
		get
		{
			return m_ISBackKeyEvent;
		}

		set
		{
			m_ISBackKeyEvent = value;
		}
	}


	// Update is called once per frame
	void Update()
	{
		//여러가지 방식이 있다...
		//GetKeyUp, GetButton, GetButtonDown, GetButtonUp...
		//업에 하는게 나은듯...
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			// The back key is ignored while disabled, while the mission-success tween plays, or
			// during a shot.
			if (this.m_ISBackKeyEvent && !csStatic.instance.ui._MissionSuccessCom.isTween &&
				!ShootAI.shareAI.IsShoot)
			{
				LastCallBackFN();
			}
		}
	}
}
