/// <summary>
/// The kind of a multiplayer message, sent as the int "SendType".
/// </summary>
public enum E_MultiMsgSendType
{
    ChangeSetParser,
    ChangeScore,
    Rquest_ReMatching,
    Resive_ReMatching,
    Rquest_PlayGame
}
