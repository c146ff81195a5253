/*
 * Starts Google Analytics tracking in Awake so it is running before Start sends the opening page
 * hit. SendEventHit forwards its arguments directly to the analytics client, and the purchase, ad
 * and mana hooks have empty bodies.
 */
using SmartLocalization;
using UnityEngine;

public class GoogleAnalyticsSetting_Com : Singleton_Mono<GoogleAnalyticsSetting_Com>
{

    private void Awake()
    {
        GoogleAnalytics.StartTracking();
    }

    void Start()
    {
        GoogleAnalytics.Client.SendPageHit("inGameBegin", "start", string.Empty, string.Empty, string.Empty);
    }

    public void PurcherMana(int p_count)
    {
    }

    public void SetADVStart()
    {
    }

    public void AdvEnd()
    {
    }

    public void SetUseMana(int p_count, string p_usetype)
    {
    }

    public void SetUseGoldMana(int p_count, string p_usetype)
    {
    }


    // 구글 애널리틱스 이벤트 전송
    public void SendEventHit(string category, string action, string label = "", int val = -1, bool trackLevelName = false)
    {
        GoogleAnalytics.Client.SendEventHit(category, action, label, val, trackLevelName);
    }
}
