using UnityEngine;
using PathologicalGames;

/// <summary>
/// The game's spawn helper over PoolManager's SpawnPool.
/// </summary>
public static class EXSpawnPool
{
    // Spawns a copy of p_prefab under p_parent, named p_prefix + p_name, and returns its T.
    public static T CloneSpawnPoolCom<T>(this SpawnPool p_pool, Transform p_prefab, string p_name, string p_prefix, Transform p_parent) where T : Component
    {
        Transform l_clone = p_pool.Spawn(p_prefab, p_parent);
        l_clone.name = p_prefix + p_name;
        return l_clone.GetComponent<T>();
    }
}
