using System;
using UnityEngine;

/// <summary>
/// Plays a Vungle rewarded video and hands its result to the caller's callback when it ends.
/// </summary>
public class VungleAdManager : Singleton_Mono<VungleAdManager>
{
    /// <summary>
    /// Held from ShowVungleAD until the video ends, then cleared so it runs only once.
    /// </summary>
    Action<bool> m_CallbackFN;

    public void ShowVungleAD(Action<bool> p_callfn)
    {
        // With no advert ready the caller gets an error box and no callback, as with ADColony.
        if (!Vungle.isAdvertAvailable())
        {
            string tempmessage = SmartLocalization.LanguageM.GetTextValue("U_현재 광고로딩이 완료되지 않았습니다.2");
            string temptitle = SmartLocalization.LanguageM.GetTextValue("Error");
            ModalTopCanvas.OKBGMessageBoxShow(tempmessage, temptitle, null);
            return;
        }

        m_CallbackFN = p_callfn;
        Vungle.onAdFinishedEvent -= OnAdFinished;
        Vungle.onAdFinishedEvent += OnAdFinished;
        Vungle.playAd();
    }

    private void OnDestroy()
    {
        Vungle.onAdFinishedEvent -= OnAdFinished;
    }

    private void OnAdFinished(bool p_completed)
    {
        Vungle.onAdFinishedEvent -= OnAdFinished;

        if (m_CallbackFN != null)
        {
            Action<bool> callfn = m_CallbackFN;
            m_CallbackFN = null;
            callfn(p_completed);
        }
    }
}
