using Com.Dorvoro.Mango.Pvp.Messages;
using Com.Dorvoro.Roommultiplayer.Messages;
using UnityEngine;
using Xunit;

public class StartTests
{
    [Fact]
    public void StartLogsInDownloadsTheModelInitialisesAndOpensTheMainScreen()
    {
        using (var run = new GameRun())
        {
            Assert.Equal(1001, Singleton<Player>.Get.playerID);
            Assert.Equal("auth-1001", PlayerPrefs.GetString(Constants.AUTH_ID));
            Assert.NotEmpty(Singleton<Model>.Get.rooms);
            Assert.NotNull(run.Received<InitRequest>());
            Assert.Equal(1, Singleton<UnlocksManager>.Get.currentFisheryId);
            Assert.IsType<MainScreenWindow>(GameRun.Current);
        }
    }
}
