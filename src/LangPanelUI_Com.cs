/*
 * Builds a two-column grid of language toggles, one per E_ContryType value below Max, each cloned
 * from a template. It scrolls to and checks the player's saved language. On the first
 * SetVisibleLangPanelUICom call the list is built, the grid is re-enabled a frame later, and the
 * jump happens a frame after that. Later calls jump at once. The title label is relocalized on
 * every language change through a LanguageManager subscription that OnDestroy removes.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine.UI;
using SmartLocalization;

public class LangPanelUI_Com : MonoBehaviour
{
    public LangCheckElementUI_Com CloneLangCheckUICom;
    public GridLayoutGroup GridGroupCom;
    protected RectTransform m_GridContentRect;
    protected bool m_ISInitSetting = false; 
    protected List<LangCheckElementUI_Com> m_CloneLangCheckComList = new List<LangCheckElementUI_Com>();

    [Header("[DefaultLabel]")]
    public Text DF_LangTitleLabel;
    bool m_ISLabelInitSetting = false;
    LanguageManager m_SubscribedLanguageManager;

    void Start()
    {
        // Subscribes only once; the manager instance is kept so OnDestroy unsubscribes from the
        // same object.
        if (m_ISLabelInitSetting == false)
        {
            LanguageManager languageManager = LanguageManager.Instance;
            languageManager.OnChangeLanguage += new ChangeLanguageEventHandler(OnChangeLanguage);
            m_SubscribedLanguageManager = languageManager;
            InitAllSettingLabels();
            m_ISLabelInitSetting = true;
        }
    }
    public void SetVisibleLangPanelUICom()
	{
        // On the first call the flag is false, so only the build below runs and the jump is left
        // to the coroutine. On later calls the build returns early.
        if (m_ISInitSetting == true)
        {
            // The initial 1 is overwritten by the saved option on the next line.
            int nlangueindex = 1; // kor
            nlangueindex = (int)Singleton_Mono<PlayerDataManager>.GetI.PPlayerOptionData.LangueType;

            DirectSelectMove(nlangueindex);
        }

        InitSettingLangPanelUICom();
    }	

    // 빠른 위치이동 효과, 카테고리(가로 그룹) 를 기준으로 세로를 계산..
    public void DirectSelectMove(int p_langindex)
    {
        //대략 현재 스크롤중인 항목의 기준 값이 될수 있도록 
        Vector2 cellsize = GridGroupCom.cellSize;
        Vector2 spacing = GridGroupCom.spacing;
        int nconstraincount = GridGroupCom.constraintCount;
        // The inspector constraint count is ignored; the row is always computed for two columns.
        nconstraincount = 2; // 무조건 2개 세팅임...

        // Index 5 gives row 2. With cell height 100 and spacing 10, y = 200 + 20 - 10 = 210. Row 0
        // gives -10, which is clamped to 0 below.
        int nrowindex = (int)((float)p_langindex / (float)nconstraincount);
        RectTransform rect = m_GridContentRect;
        Vector2 pos = rect.anchoredPosition;
        pos.y = (cellsize.y * nrowindex) + (spacing.y * nrowindex) - 10; // 약간만 더 여유있게
        if (pos.y < 0f)
        {
            pos.y = 0f;
        }
        Debug.LogFormat(" DirectSelectMove : {0}, {1}, {2}, {3}", pos, cellsize, spacing, p_langindex);
        rect.anchoredPosition = pos;


        // The list must already be built and the index must be below its count, or the indexer
        // throws.
        m_CloneLangCheckComList[p_langindex].SetDirectCheck(true);
    }

	protected void InitSettingLangPanelUICom()
	{
		
		if (m_ISInitSetting == true)
		{
			return;
		}

        // 그리드 Reset
        GridGroupCom.enabled = false;
        if (m_GridContentRect == null)
        {
            m_GridContentRect = GridGroupCom.GetComponent<RectTransform>();
        }
		

        // 클론 아이템 데이터 설정	
        m_CloneLangCheckComList.Clear();
		int nlangmaxcount = (int)E_ContryType.Max;
        string sttElementName = string.Empty;
        LangCheckElementUI_Com langcheckuicom;
        E_ContryType nlangkind = E_ContryType.Max;
        for (int index = 0; index < nlangmaxcount; index++)
        {
            // Each clone gets its loop index, so list position equals language index, which
            // DirectSelectMove relies on when it checks an entry.
            langcheckuicom = CoreFN.RTTIInstantiateComponent<LangCheckElementUI_Com>(CloneLangCheckUICom.gameObject) as LangCheckElementUI_Com;
            langcheckuicom.transform.SetParent(m_GridContentRect.transform, false);
            langcheckuicom.transform.localScale = Vector3.one;
            langcheckuicom.transform.localPosition = Vector3.zero;
            langcheckuicom.gameObject.SetActiveSelf(true);
            nlangkind = (E_ContryType)index;
            sttElementName = nlangkind.ToString();



            langcheckuicom.SetLangCheckDatas(sttElementName, false, index);


            m_CloneLangCheckComList.Add(langcheckuicom);
        }

        m_ISInitSetting = true;
        Debug.LogFormat("LangPanelUICom Height : {0}", GridGroupCom.preferredHeight);

        StartCoroutine(DelayGroupComEnable());
	}

    /// <summary>
    /// Waits one frame before re-enabling the grid and one more before jumping, so the scroll
    /// position is set after the grid is active again.
    /// </summary>
    IEnumerator DelayGroupComEnable()
    {
        yield return null;

        GridGroupCom.enabled = true;

        yield return null;

        int nlangueindex = 1; // kor
        nlangueindex = (int)Singleton_Mono<PlayerDataManager>.GetI.PPlayerOptionData.LangueType;
        DirectSelectMove(nlangueindex);

    }


    #region [언어 전환 처리]
    /// <summary>
    /// Looks up the key U_LangTitleLabel through LanguageM and writes it into the title text.
    /// </summary>
    public void InitAllSettingLabels()
    {
        LanguageM.SetTextLabel("U_LangTitleLabel", DF_LangTitleLabel);
    }

    private void OnChangeLanguage(LanguageManager languageManager)
    {
        InitAllSettingLabels();
    }

    void OnDestroy()
    {
        if (m_SubscribedLanguageManager != null)
        {
            m_SubscribedLanguageManager.OnChangeLanguage -= OnChangeLanguage;
            m_SubscribedLanguageManager = null;
        }
    }


    #endregion
}
