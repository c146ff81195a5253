using UnityEngine;
using Xunit;

public class BootTests
{
    [Fact]
    public void FirstRunSavesTheDefaultsAndALaterRunReadsThemBack()
    {
        string l_folder;
        using (GameRun l_run = new GameRun())
        {
            l_folder = l_run.Folder;
            l_run.Seconds(2);
            Assert.Equal(500, GameRun.Data.PPlayerInfoData.Gold);
            GameRun.Data.AddNSubGold(-120, true);
        }
        using (new GameRun(l_folder))
        {
            EngineHost.Step();
            Assert.Equal(380, GameRun.Data.PPlayerInfoData.Gold);
        }
    }
}
