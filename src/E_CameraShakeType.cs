/// <summary>
/// Camera shake strength; the test handler casts an int to it, and Max (and above) is no shake.
/// </summary>
public enum E_CameraShakeType
{
    Small,
    Middle,
    Big,
    Max
}
