// The job of moving between the screens.
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// Moves through the screens from the start screen, through the tutorial, into both stages, then
/// checks which static flags the end screen clears when it loads and which stay set until its Reset
/// button returns to the start screen.
/// </summary>
public class NavigationTests
{
    [Fact]
    public void ButtonsOpenEachScreenAndResetClearsTheFlags()
    {
        Play.Begin("Start");
        Assert.Equal("Tutorial", Engine.SceneName);
        Host.Command("Start2");
        Assert.Equal("GamePlayScene", Engine.SceneName);
        Play.Begin("Start", "OK");
        Assert.Equal("GamePlayScene2", Engine.SceneName);

        Music.ESTOP = TrainMove2.GameOver = TrainMove2.STOP = ECountCS.ECount = NPC1.CloseOK = true;
        Timer.TimerInt = -3;
        // LoadScene only records the request, so the Step below is what builds EndScene and runs
        // Awake on its scripts.
        SceneManager.LoadScene("EndScene");
        Engine.Step();
        Assert.False(TrainMove2.STOP || ECountCS.ECount || NPC1.CloseOK);
        Assert.Equal(30, Timer.TimerInt);
        Assert.True(Music.ESTOP && TrainMove2.GameOver);
        Host.Command("Reset");
        Assert.Equal("StartScene", Engine.SceneName);
        Assert.False(Music.ESTOP || TrainMove2.GameOver);
    }
}
