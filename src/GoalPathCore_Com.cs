using UnityEngine;
using System.Collections.Generic; // Lit사용하기 위해

/// <summary>
/// Goal Path 상에 Collision 관련 처리
/// </summary>
public class GoalPathCore_Com : MonoBehaviour
{
  // 하위 Element들이 추가 됨.
  public List<GoalPathElement_Com> ClonePathElementCom;

  public GoalPathDrawLine_Com GoalPathDrawLineCom;

  /// <summary>
  /// 해당 함수에서 모든 목표 경로를 Reset시킴.
  /// </summary>
  public void SetInitSettingPath()
  {
    // Count is read once before the loop, so elements added during reset are not visited.
    for (int i = ClonePathElementCom.Count, j = 0; j < i; j++)
    {
      ClonePathElementCom[j].SetResetPath();
    }
  }

  public void Editor_SetGoalPanel()
  {
  }

  // Use this for initialization
  void Start()
  {
  }
}
