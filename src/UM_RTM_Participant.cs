/*
 * Wraps one match participant built from either a GP_Participant or a GK_Player, copying its id
 * and display name at construction. The photo getters and load methods pick which wrapped object
 * to use from the running platform, not from which constructor ran. A photo load subscribes a
 * private handler to the wrapped participant's loaded event and then starts the load. When the
 * texture arrives, the handler re-raises it with this wrapper as sender and detaches itself, so a
 * finished load leaves no subscription behind.
 */
using UnityEngine;
using System;
public class UM_RTM_Participant {
    /// <summary>
    /// Initialised with an empty delegate so the handlers can invoke these events without a null
    /// check when nobody has subscribed.
    /// </summary>
    public event Action<Texture2D, UM_RTM_Participant> BigPhotoLoaded = delegate {};
    public event Action<Texture2D, UM_RTM_Participant> SmallPhotoLoaded = delegate {};
    /// <summary>
    /// Only one of these two fields is set, depending on the constructor used; the other stays
    /// null.
    /// </summary>
    private GP_Participant _gpParticipant;
    private GK_Player _gkPlayer;

    private string _Id = string.Empty;
    private string _Name = string.Empty;
    /// <summary>
    /// Stays STATUS_UNRESPONSIVE for wrappers built from a GK_Player, because only the
    /// GP_Participant constructor assigns it.
    /// </summary>
    private UM_RTM_ParticipantStatus _Status = UM_RTM_ParticipantStatus.STATUS_UNRESPONSIVE;



    public UM_RTM_Participant(GP_Participant participant) {
        _Id = participant.id;
        _Name = participant.DisplayName;
        _gpParticipant = participant;
        // Direct numeric cast, which relies on the two status enums sharing underlying values.
        _Status = (UM_RTM_ParticipantStatus) participant.Status;
    }

    public UM_RTM_Participant(GK_Player participant) {
        _Id = participant.Id;
        _Name = participant.DisplayName;
        _gkPlayer = participant;
    }


    public string Id {
        get {
            return _Id;
        }
    }

    public string Name {
        get {
            return _Name;
        }
    }


    public UM_RTM_ParticipantStatus Status {
        get {
            return _Status;
        }
    }


    public Texture2D HighResImage {
        get {
            // On any platform other than Android or iPhone this falls through to null.
            switch(Application.platform) {
                case RuntimePlatform.Android:
                    return _gpParticipant.BigPhoto;
                case RuntimePlatform.IPhonePlayer:
                    return _gkPlayer.BigPhoto;
            }

            return null;

        }
    }

    public Texture2D SmallIcon {
        get {
            switch(Application.platform) {
                case RuntimePlatform.Android:
                    return _gpParticipant.SmallPhoto;
                case RuntimePlatform.IPhonePlayer:
                    return _gkPlayer.SmallPhoto;
            }

            return null;
        }
    }


    public GP_Participant GpParticipant {
        get {
            return _gpParticipant;
        }
    }


    public void LoadBigPhoto() {

        switch(Application.platform) {
            case RuntimePlatform.Android:
                _gpParticipant.BigPhotoLoaded += HandheBigPhotoLoaed;
                _gpParticipant.LoadBigPhoto();
                break;
            case RuntimePlatform.IPhonePlayer:
                _gpParticipant.BigPhotoLoaded += HandheBigPhotoLoaed;
                _gpParticipant.LoadBigPhoto();
                break;
        }
    }

    public void LoadSmallPhoto() {
        switch(Application.platform) {
            case RuntimePlatform.Android:
                _gpParticipant.SmallPhotoLoaded += HandheSmallPhotoLoaed;
                _gpParticipant.LoadSmallPhoto();
                break;
            case RuntimePlatform.IPhonePlayer:
                _gpParticipant.SmallPhotoLoaded += HandheSmallPhotoLoaed;
                _gpParticipant.LoadSmallPhoto();
                break;
        }

    }




    /// <summary>
    /// Raises the wrapper's event with this instance as sender, then unsubscribes so the handler
    /// does not stay attached after the load completes.
    /// </summary>
    private void HandheBigPhotoLoaed(Texture2D tex) {
        BigPhotoLoaded(tex, this);
        _gpParticipant.BigPhotoLoaded -= HandheBigPhotoLoaed;
    }

    private void HandheSmallPhotoLoaed(Texture2D tex) {
        SmallPhotoLoaded(tex, this);
        _gpParticipant.SmallPhotoLoaded -= HandheSmallPhotoLoaed;
    }
}
