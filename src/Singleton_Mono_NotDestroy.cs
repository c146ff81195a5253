using UnityEngine;

/// <summary>
/// A Singleton_Mono whose instance, found or created, is kept across scene loads.
/// </summary>
public class Singleton_Mono_NotDestroy<T> : Singleton_Mono<T> where T : MonoBehaviour
{
    public static new T GetI
    {
        get { return FindInstance(true, true); }
    }
}
