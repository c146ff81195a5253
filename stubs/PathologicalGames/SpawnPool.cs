// Stand-in for PoolManager's SpawnPool (PathologicalGames): copies of prefabs, re-used after Despawn.
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
    public class SpawnPool : MonoBehaviour
    {
        readonly Dictionary<Transform, Transform> m_PrefabOf = new Dictionary<Transform, Transform>();   // instance -> prefab
        readonly List<Transform> m_Despawned = new List<Transform>();

        /// <summary>An inactive copy of the prefab if there is one, else a new copy; active, under p_parent, placed as the prefab is locally.</summary>
        public Transform Spawn(Transform p_prefab, Transform p_parent)
        {
            m_Despawned.RemoveAll(p_t => p_t == null);
            Transform inst = m_Despawned.Find(p_t => m_PrefabOf[p_t] == p_prefab);
            if (inst != null)
            {
                m_Despawned.Remove(inst);
            }
            else
            {
                inst = Instantiate(p_prefab);
                m_PrefabOf[inst] = p_prefab;
            }
            inst.SetParent(p_parent, false);
            inst.localPosition = p_prefab.localPosition;
            inst.localRotation = p_prefab.localRotation;
            inst.localScale = p_prefab.localScale;
            inst.gameObject.SetActive(true);
            return inst;
        }

        /// <summary>Deactivates the copy and keeps it under the pool for the next Spawn.</summary>
        public void Despawn(Transform p_instance)
        {
            if (!m_PrefabOf.ContainsKey(p_instance) || m_Despawned.Contains(p_instance))
            {
                Debug.LogWarning("SpawnPool: not spawned here: " + p_instance);
                return;
            }
            p_instance.gameObject.SetActive(false);
            p_instance.SetParent(transform, false);
            m_Despawned.Add(p_instance);
        }
    }
}
