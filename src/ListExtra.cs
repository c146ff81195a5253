using System.Collections.Generic;

/// <summary>
/// Random picks from arrays and lists (UnityEngine.Random); they must not be empty.
/// </summary>
public static class ListExtra
{
    public static T RandomRange<T>(this T[] p_arr)
    {
        return p_arr[UnityEngine.Random.Range(0, p_arr.Length)];
    }

    public static T RandomRange<T>(this List<T> p_list)
    {
        return p_list[UnityEngine.Random.Range(0, p_list.Count)];
    }
}
