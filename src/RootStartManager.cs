/*
 * On Awake, loads all saved player data, turns off vsync and caps the frame rate at 45.
 */
using UnityEngine;

    public class RootStartManager : Singleton_Mono<RootStartManager>
    {
        private void Awake()
        {
            Singleton_Mono<PlayerDataManager>.GetI.InitSettingPlayerDataManager();
            QualitySettings.vSyncCount = 0;
            Application.targetFrameRate = 45;
        }
    }
