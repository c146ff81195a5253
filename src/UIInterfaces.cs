/*
 * Callback contracts for back-button registration and handling, and for infinite-scroll setup and
 * per-item refresh.
 */
using UnityEngine;

public interface IBackButton
{
    void RegistBackButton(Object p_obj);
    void UnRegistBackButton(Object p_obj);
    void BackButtonCallFN(int p_index);
}

public interface IInfiniteScrollSetup
{
    void OnPostSetupItems();
    void OnUpdateItem(int itemCount, GameObject obj);
}
