// The jobs of stage 2 (GamePlayScene2) and the result screen: departure, emergency stop, staff, cameras, staging, ads.
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Stage 2 is reached with "Start" and "OK". Depart scores the departure with Passenger clear of
/// the doorway and waits for the go; the departure test and the emergency test both start from it.
/// GameObject.Find returns only active objects, so a null result for a name in cameras or staging
/// means that object is hidden. The result-screen test loads EndScene directly, without playing a
/// stage.
/// </summary>
public class Stage2Tests
{
    /// <summary>
    /// The objects that CameraOn shows and CameraOff hides.
    /// </summary>
    static readonly string[] cameras = { "Camera", "Camera (1)", "Camera (2)", "Camera (3)" };
    /// <summary>
    /// The figures that are hidden four seconds into the stage. Passenger is not one of them and
    /// stays active.
    /// </summary>
    static readonly string[] staging = { "NPC1", "14", "19", "21", "22", "26", "15 (1)", "15 (8)", "15 (11)" };

    /// <summary>Stage 2 with the departure scored and the train given the go.</summary>
    static StringWriter Depart()
    {
        StringWriter log = Play.Begin("Start", "OK");
        Play.CloseOn("Passenger", 0);
        Play.Until(() => Timer.TrainMoveGo);
        return log;
    }

    [Fact]
    public void TrainSpeedsUpEverySecondAndLeavesTheTunnelForTheResult()
    {
        Depart();
        Transform train = GameObject.Find("Train").transform;
        Play.Until(() => train.position.z < 0);
        // The train moves 0.02 per step at first and 0.04 one second later. It must pass z -250
        // before EndScene loads.
        Assert.Equal(-0.02f, Play.Move(train).z, 4);
        Host.Command("wait 1");
        Assert.Equal(-0.04f, Play.Move(train).z, 4);
        Play.Until(() => Engine.SceneName == "EndScene");
        Assert.True(train.position.z <= -250);
        // A departure without the emergency sets neither ESTOP nor GameOver, so the result shows
        // the score.
        Assert.False(Music.ESTOP || TrainMove2.GameOver);
        Engine.Step();
        Assert.Equal("結果: " + Score.ScoreCount + "点", Play.Find<Text>("Result").text);
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void FifthPressArmsTheEmergencyAndOnlyASwitchPulledInTimeStopsTheTrain(bool pulled)
    {
        StringWriter log = Depart();
        Transform train = GameObject.Find("Train").transform;
        // Five presses set ECount but do not stop the train. ESTOP follows within 2 s.
        for (int press = 0; press < 5; press++)
        {
            Host.Command("E");
        }
        Assert.True(ECountCS.ECount);
        Assert.False(TrainMove2.STOP);
        Play.Until(() => Music.ESTOP, 2);
        if (pulled)
        {
            // A sixth press after ESTOP stops the train and plays the emergency sound once. From 2
            // s on the train stands still, and EndScene loads within 3 s.
            Host.Command("E");
            Assert.True(TrainMove2.STOP);
            Assert.Equal(1, Play.Count(log, "♪ emergency"));
            Host.Command("wait 2");
            float stop = train.position.z;
            Host.Command("wait 1");
            Assert.Equal(stop, train.position.z);
            Play.Until(() => Engine.SceneName == "EndScene", 3);
        }
        else
        {
            // Without that press, the train runs on to EndScene with GameOver set, and the result
            // shows the message in place of a score.
            Play.Until(() => Engine.SceneName == "EndScene");
            Assert.True(TrainMove2.GameOver);
        }
        Engine.Step();
        Assert.Equal(pulled ? "結果: " + Score.ScoreCount + "点" : "非常スイッチを使用しましょう", Play.Find<Text>("Result").text);
    }

    [Fact]
    public void StaffSignalsAtSixSecondsLeftAndWavesOnUnderTheEmergency()
    {
        StringWriter log = Play.Begin("Start", "OK");
        Play.Find<NPC1>("Passenger").enabled = false;
        Transform staff = GameObject.Find("StationStaff").transform;
        // The staff rises above y 3.9 when the count reaches 6 and prints "test" once. The staff
        // is tilted to -155 degrees 0.6 s later and is back at y 3.35 and 0 degrees 4 s after
        // that.
        Play.Until(() => staff.position.y > 3.9f, 30);
        Assert.Equal(6, Timer.TimerInt);
        Assert.Equal(1, Play.Count(log, "test"));
        Host.Command("wait 0.6");
        Assert.Equal(-155, staff.eulerAngles.z, 1);
        Host.Command("wait 4");
        Assert.Equal(3.35f, staff.position.y);
        Assert.Equal(0, staff.eulerAngles.z, 1);

        // ESTOP raises the staff to 3.95 on the next step and tilts it to -155 degrees. It then
        // swings to +155 within 1.6 s.
        Music.ESTOP = true;
        Engine.Step();
        Assert.Equal(3.95f, staff.position.y);
        Assert.Equal(-155, staff.eulerAngles.z, 1);
        Host.Command("wait 1.6");
        Assert.Equal(155, staff.eulerAngles.z, 1);
    }

    [Fact]
    public void CameraButtonsShowAndHideTheFourCameras()
    {
        // "look" prints a position line for each camera, including Camera (3).
        StringWriter log = Play.Begin("Start", "OK", "CameraOn", "look");
        Assert.All(cameras, name => Assert.NotNull(GameObject.Find(name)));
        Assert.Contains("Camera (3) at", log.ToString());
        Host.Command("CameraOff");
        Assert.All(cameras, name => Assert.Null(GameObject.Find(name)));
    }

    [Fact]
    public void StagingFiguresAreHiddenFourSecondsIn()
    {
        Play.Begin("Start", "OK", "wait 3.9");
        Assert.All(staging, name => Assert.NotNull(GameObject.Find(name)));
        Host.Command("wait 0.2");
        Assert.All(staging, name => Assert.Null(GameObject.Find(name)));
        Assert.NotNull(GameObject.Find("Passenger"));
    }

    [Fact]
    public void ResultShowsABannerForAScoreAndAFullScreenAdOnceLoadedBelowZero()
    {
        // With the score at 0 from Play.Begin, the result screen prints Awake once and shows a
        // banner. Reset removes the banner.
        StringWriter log = Play.Begin();
        SceneManager.LoadScene("EndScene");
        Engine.Step();
        Assert.Equal(1, Play.Count(log, "Awake"));
        Assert.Equal(1, Play.Count(log, @"\[ad\] a banner shows at the top"));
        Host.Command("Reset");
        Assert.Equal(1, Play.Count(log, @"\[ad\] the banner is removed"));

        // With a score below zero, the full-screen ad appears one step after the load, is closed
        // and is destroyed. The removal count stays at 1, so this Reset prints no second banner
        // removal.
        Score.ScoreCount = -5;
        SceneManager.LoadScene("EndScene");
        Engine.Step();
        Assert.Equal(0, Play.Count(log, @"\[ad\] a full-screen ad shows, and the player closes it"));
        Engine.Step();
        Assert.Equal(1, Play.Count(log, @"\[ad\] a full-screen ad shows, and the player closes it"));
        Assert.Equal(1, Play.Count(log, @"\[ad\] the full-screen ad is destroyed"));
        Host.Command("Reset");
        Assert.Equal(1, Play.Count(log, @"\[ad\] the banner is removed"));
    }
}
