/*
 * Loads each listed clip into AudioCenter by name one frame after start, and plays a given clip by
 * its name.
 */
using UnityEngine;
using System.Collections;

public class TestAudioCenter : MonoBehaviour
{
  public AudioClip[] BeepAudioClipArr;
  public void OnPlaySound(AudioClip p_audioclip)
  {

    AudioCenter.playSound(p_audioclip.name);
  }

  void Awake()
  {
  }


  IEnumerator Start()
  {
    yield return null;
    foreach (AudioClip t_aucli in BeepAudioClipArr)
    {
      Debug.Log(" clip name : " + t_aucli.name);
      AudioCenter.loadSound(t_aucli.name);
    }

  }




}
