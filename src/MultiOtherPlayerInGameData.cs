/*
 * Holds another player's running match numbers (score, shots, goals, combo) plus bot and matching
 * flags; ParsingJsonData fills the numbers from a JSON node.
 */
using System;
using SimpleJSON;

[System.Serializable]
public class MultiOtherPlayerInGameData
{
    public int ScoreVal = 0;

    public int ShootCountVal = 0;

    public int GoalCountVal = 0;

    public int ComboCountVal = 0;

    public bool ISFakeBot = false;

    public bool isMaching = false;

    /// <summary>
    /// Clears only the four counters; ISFakeBot and isMaching keep their values.
    /// </summary>
    public void ResetDatas()
    {
        ScoreVal = 0;

        ShootCountVal = 0;

        GoalCountVal = 0;

        ComboCountVal = 0;
    }

    public void ParsingJsonData(JSONNode p_node)
    {
        ScoreVal = p_node["Score"].AsInt;

        ShootCountVal = p_node["SCount"].AsInt;

        GoalCountVal = p_node["Goal"].AsInt;

        ComboCountVal = p_node["Combo"].AsInt;

    }
}
