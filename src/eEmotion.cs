/// <summary>
/// A face cell of csFacialUV's 8 by 4 grid (0..31); the scripts step through the cells by number
/// and name none.
/// </summary>
public enum eEmotion
{
}
