/*
 * Reads the device's default Java locale through Unity's Android bridge and returns its country
 * code, its language code or its three-letter language code. Each method fetches
 * Locale.getDefault() again on every call. Any exception thrown by the bridge is caught, and a
 * fixed fallback string is returned instead.
 */
using UnityEngine;
using System;

public class GetAndroidDeviceLanguage : SingletonTample<GetAndroidDeviceLanguage>
{
    /// <summary>
    /// These fallbacks are public, static and writable, so other code can change what a failed
    /// lookup returns. GetLanguage and GetISO3Language both return ErrorLanguage on failure.
    /// </summary>
    public static string ErrorContry = "none";
    public static string ErrorLanguage = "none";

    public static string GetCountry()
    {
        try
        {
            AndroidJavaClass locale = new AndroidJavaClass("java.util.Locale");
            AndroidJavaObject localeDefault = locale.CallStatic<AndroidJavaObject>("getDefault");
            string localeISO3Country = localeDefault.Call<string>("getCountry");
            return localeISO3Country;
        }
        catch (System.Exception ex)
        {
            return ErrorContry;
        }
    }

    public static string GetLanguage()
    {
        try
        {
            AndroidJavaClass locale = new AndroidJavaClass("java.util.Locale");
            AndroidJavaObject localeDefault = locale.CallStatic<AndroidJavaObject>("getDefault");
            string localeISO3Country = localeDefault.Call<string>("getLanguage");
            return localeISO3Country;
        }
        catch (System.Exception ex)
        {
            return ErrorLanguage;
        }
    }

    public static string GetISO3Language()
    {
        try
        {
            AndroidJavaClass locale = new AndroidJavaClass("java.util.Locale");
            AndroidJavaObject localeDefault = locale.CallStatic<AndroidJavaObject>("getDefault");
            string localeISO3Country = localeDefault.Call<string>("getISO3Language");
            return localeISO3Country;
        }
        catch (System.Exception ex)
        {
            return ErrorLanguage;
        }
    }
}
