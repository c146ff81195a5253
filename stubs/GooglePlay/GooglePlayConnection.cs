// Stand-in for Google Play sign-in (GooglePlayConnection, GooglePlayConnectionResult,
// SA_Singleton): no Google account. Connect signs in one local player by the next frame (the
// caller's own flags set after the call are seen by the handlers); Disconnect signs out at once.
using System;
using UnityEngine;

public class SA_Singleton<T> where T : class, new()
{
    static T m_Instance;

    public static T Instance
    {
        get
        {
            if (m_Instance == null)
            {
                m_Instance = new T();
            }
            return m_Instance;
        }
    }
}

public class GooglePlayConnectionResult
{
    public GP_PlayServicesStatus code;
}

public class GooglePlayConnection
{
    public static event Action ActionPlayerConnected = delegate { };
    public static event Action ActionPlayerDisconnected = delegate { };
    public static event Action<GooglePlayConnectionResult> ActionConnectionResultReceived = delegate { };

    static GPConnectionState m_State = GPConnectionState.STATE_DISCONNECTED;

    public static GPConnectionState State { get { return m_State; } }

    public void Connect()
    {
        if (m_State == GPConnectionState.STATE_CONNECTED)
        {
            return;
        }
        // Asked again while connecting, it answers again: only the first answer signs in.
        m_State = GPConnectionState.STATE_CONNECTING;
        PhoneServiceQueue.Post(() =>
        {
            if (m_State != GPConnectionState.STATE_CONNECTING)
            {
                return;
            }
            m_State = GPConnectionState.STATE_CONNECTED;
            SA_Singleton<GooglePlayManager>.Instance.SignIn();
            Debug.Log("GooglePlay: signed in " + SA_Singleton<GooglePlayManager>.Instance.player.name);
            ActionConnectionResultReceived(new GooglePlayConnectionResult { code = GP_PlayServicesStatus.SUCCESS });
            ActionPlayerConnected();
        });
    }

    public void Disconnect()
    {
        if (m_State == GPConnectionState.STATE_DISCONNECTED)
        {
            return;
        }
        m_State = GPConnectionState.STATE_DISCONNECTED;
        SA_Singleton<GooglePlayManager>.Instance.SignOut();
        Debug.Log("GooglePlay: signed out");
        ActionPlayerDisconnected();
    }
}
