// Stand-in for the Vungle plugin (Vungle): no ad network. An advert is always ready; a played
// advert is watched to its end on the next frame and onAdFinishedEvent reports it completed.
using System;
using UnityEngine;

public static class Vungle
{
    public static event Action<bool> onAdFinishedEvent = delegate { };

    /// <summary>How many adverts were played (read by tests).</summary>
    public static int AdsPlayed;

    public static bool isAdvertAvailable()
    {
        return true;
    }

    public static void playAd()
    {
        AdsPlayed++;
        Debug.Log("Vungle: advert played");
        PhoneServiceQueue.Post(() => onAdFinishedEvent(true));
    }
}
