// Stand-in for Facebook's Audience Network interstitial (AudienceNetwork.InterstitialAd): no ad
// network. LoadAd loads by the next frame; Show opens the ad and closes it at once.
using System;
using UnityEngine;

namespace AudienceNetwork
{
    public class InterstitialAd
    {
        public Action InterstitialAdDidLoad;
        public Action InterstitialAdDidClose;

        /// <summary>How many interstitials were shown (read by tests).</summary>
        public static int Shown;

        readonly string m_PlacementId;
        bool m_IsLoaded;

        public InterstitialAd(string p_placementId)
        {
            m_PlacementId = p_placementId;
        }

        public void LoadAd()
        {
            PhoneServiceQueue.Post(() =>
            {
                m_IsLoaded = true;
                if (InterstitialAdDidLoad != null) { InterstitialAdDidLoad(); }
            });
        }

        public bool Show()
        {
            if (!m_IsLoaded)
            {
                return false;
            }
            m_IsLoaded = false;
            Shown++;
            Debug.LogFormat("AudienceNetwork: interstitial {0} shown and closed", m_PlacementId);
            if (InterstitialAdDidClose != null) { InterstitialAdDidClose(); }
            return true;
        }
    }
}
