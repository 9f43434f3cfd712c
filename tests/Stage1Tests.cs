// The jobs of stage 1 (GamePlayScene): melody, door leaves, red sensor, passenger, timer scoring and departure.
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Stage 1 is reached with the commands "Start" and "Start2" through Play.Begin. Each test then
/// types commands or steps the engine and reads the scripts' static flags, object positions,
/// printed lines and UI texts. Play.Count searches the whole log, so each count includes every line
/// printed since the start screen. Tests about the doors or the sensor disable NPC1 so the walking
/// passenger cannot change their outcome.
/// </summary>
public class Stage1Tests
{
    [Fact]
    public void MelodyPlaysOnceThenRepeatsAndStopsForTheAnnouncement()
    {
        // The second MusicOn comes while the melody is still playing and adds no line, so the
        // count is 1.
        StringWriter log = Play.Begin("Start", "Start2", "MusicOn", "MusicOn");
        Assert.Equal(1, Play.Count(log, "♪ melody"));
        // The melody repeats without another command: the count is 2 after 2 s and 3 after 3.8 s.
        Host.Command("wait 2");
        Assert.Equal(2, Play.Count(log, "♪ melody"));
        Host.Command("wait 1.8");
        Assert.Equal(3, Play.Count(log, "♪ melody"));
        // MusicOff leaves MusicStart true, prints the announcement once and stops the sound once.
        Host.Command("MusicOff");
        Assert.True(Music.MusicStart);
        Assert.Equal(1, Play.Count(log, "♪ announce"));
        Assert.Equal(1, Play.Count(log, @"\(Music: sound stopped\)"));
        // A MusicOn right after the announcement plays nothing. Eight seconds later it works again
        // and repeats within 2 s, which takes the total to 5.
        Host.Command("MusicOn");
        Assert.Equal(3, Play.Count(log, "♪ melody"));
        Host.Command("wait 8");
        Host.Command("MusicOn");
        Host.Command("wait 2");
        Assert.Equal(5, Play.Count(log, "♪ melody"));
    }

    [Fact]
    public void LeavesSlideShutAndOpenAndEachOpeningCostsThreePoints()
    {
        StringWriter log = Play.Begin("Start", "Start2");
        // Keeps the passenger out of the doorway, so only the door commands move the leaves and
        // change the score.
        Play.Find<NPC1>("NPC1").enabled = false;
        Transform leaf = GameObject.Find("立方体.015").transform, other = GameObject.Find("立方体.010").transform;
        Transform fourth = GameObject.Find("立方体.017").transform;
        // A full opening can stop up to a step past the open limit.
        other.position = new Vector3(other.position.x, other.position.y, 9.432f);
        fourth.position = new Vector3(fourth.position.x, fourth.position.y, 4.002f);
        // One close command plays the door sound once. Leaves 015 and 010 then move 0.005 per step
        // in opposite z directions.
        Host.Command("close");
        Assert.Equal(1, Play.Count(log, "♪ door"));
        Assert.Equal(0.005f, Play.Move(leaf).z, 4);
        Assert.Equal(-0.005f, Play.Move(other).z, 4);
        Play.Until(() => DoorMoveCS.DoorClose1);
        // One second after the leaves touch they are still at their shut positions, within the
        // given ranges.
        Host.Command("wait 1");
        Assert.InRange(leaf.position.z, 8.73f, 8.74f);
        Assert.InRange(fourth.position.z, 3.31f, 3.32f);
        Assert.True(DoorMoveCS.DoorClose1);
        // The second open comes while the leaves are already opening and costs nothing, so the
        // score is -3 and not -6.
        Host.Command("open");
        Host.Command("open");
        Assert.Equal(-3, Score.ScoreCount);
        Assert.Equal(-0.005f, Play.Move(leaf).z, 4);
        Play.Until(() => !DoorMoveCS.DoorClose1);
        // Closing again and opening before the leaves meet costs another 3: -3 - 3 = -6.
        Host.Command("close");
        Host.Command("open");
        Assert.Equal(-6, Score.ScoreCount);
    }

    [Fact]
    public void RedSensorIsWhiteOnlyWhileTheLeavesTouch()
    {
        Play.Begin("Start", "Start2");
        Play.Find<NPC1>("NPC1").enabled = false;
        Material ball = Play.Find<Renderer>("球").material;
        Assert.Equal(Color.red, ball.color);
        Host.Command("close");
        Play.Until(() => DoorMoveCS.DoorClose1);
        // The colour changes one step after DoorClose1 changes, so the test steps once more before
        // it checks.
        Engine.Step();
        Assert.Equal(Color.white, ball.color);
        Host.Command("open");
        Play.Until(() => !DoorMoveCS.DoorClose1);
        Engine.Step();
        Assert.Equal(Color.red, ball.color);
    }

    [Fact]
    public void PassengerRestartsAtTheSensorAndStopsForClosedDoorsWhenClear()
    {
        Play.Begin("Start", "Start2");
        Transform walker = GameObject.Find("NPC1").transform;
        // The passenger walks past x 4, turns back, and is set to exactly -1.7 once it goes below
        // 0.
        Play.Until(() => walker.position.x > 4);
        Play.Until(() => walker.position.x < 0);
        Assert.Equal(-1.7f, walker.position.x);
        // When the doors close with the passenger clear at x 0, CloseOK is set. On the next step
        // the passenger still moves toward negative x.
        Play.CloseOn("NPC1", 0);
        Assert.True(NPC1.CloseOK);
        Assert.True(Play.Move(walker).x < 0);
    }

    [Fact]
    public void DoorsClosingOnThePassengerCostTwentyOnceUntilReopened()
    {
        Play.Begin("Start", "Start2");
        Transform walker = GameObject.Find("NPC1").transform;
        // With the passenger at x 2.3, in the doorway, the score is -20 one second later and
        // RedSensor on 球 is turned off.
        Play.CloseOn("NPC1", 2.3f);
        Host.Command("wait 1");
        Assert.Equal(-20, Score.ScoreCount);
        Assert.False(NPC1.CloseOK);
        Assert.False(Play.Find<RedSensor>("球").enabled);
        // Reopening turns the sensor back on, sends the passenger toward positive x and costs the
        // usual 3 points: -20 - 3 = -23.
        Host.Command("open");
        Play.Until(() => !DoorMoveCS.DoorClose1);
        Engine.Step();
        Assert.True(Play.Move(walker).x > 0);
        Assert.True(Play.Find<RedSensor>("球").enabled);
        Assert.Equal(-23, Score.ScoreCount);
    }

    [Theory]
    [InlineData(0, 100)]
    [InlineData(7, 80)]
    [InlineData(-12, 50)]
    [InlineData(20, 20)]
    [InlineData(-28, 0)]
    [InlineData(-31, -30)]
    public void DepartureBonusDependsOnHowFarFromZeroTheCountIs(int count, int bonus)
    {
        Play.Begin("Start", "Start2");
        Timer.TimerInt = count;
        // Setting CloseOK scores the departure on the next step. Play.Begin starts the score at 0,
        // so the score equals the bonus. For example, a count of 7 gives 80 and a count of -31
        // gives -30.
        NPC1.CloseOK = true;
        Engine.Step();
        Assert.Equal(bonus, Score.ScoreCount);
    }

    [Fact]
    public void CountdownFreezesAtTheDepartureAndClosedDoorsLetTheTrainGo()
    {
        // After 1.1 s the count reads 28, down from the 30 that Play.Begin sets.
        Play.Begin("Start", "Start2", "wait 1.1");
        Assert.Equal("残り時間: 28", Play.Find<Text>("Timer").text);
        Assert.Equal("スコア: 0", Play.Find<Text>("Score").text);
        Play.CloseOn("NPC1", 0);
        int frozen = Timer.TimerInt;
        Host.Command("wait 1");
        // One second after the doors shut on a clear doorway, the open and close buttons are no
        // longer active. About a second after that the train gets the go, and the count has stayed
        // where it froze.
        Assert.Null(GameObject.Find("open"));
        Assert.Null(GameObject.Find("close"));
        Host.Command("wait 1.1");
        Assert.True(Timer.TrainMoveGo);
        Assert.Equal(frozen, Timer.TimerInt);
    }

    [Fact]
    public void DoorsOpenedAsTheDepartureIsScoredAreOrderedShutFiveSecondsLater()
    {
        Play.Begin("Start", "Start2");
        Play.CloseOn("NPC1", 0);
        // Opening after the departure is scored holds back the go. Close is ordered 5 to 7 s
        // later, and the train leaves within 10 s after that.
        Host.Command("open");
        Host.Command("wait 2");
        Assert.False(Timer.TrainMoveGo || Music.Close);
        Host.Command("wait 5");
        Assert.True(Music.Close);
        Play.Until(() => Timer.TrainMoveGo, 10);
    }

    [Fact]
    public void TrainSpeedsUpEverySecondAndReachesTheResultWithTheScore()
    {
        Play.Begin("Start", "Start2");
        Play.CloseOn("NPC1", 0);
        Transform train = GameObject.Find("Train").transform;
        Play.Until(() => train.position.z < 0);
        Assert.False(Play.Find<DoorMoveCS>("立方体.015").enabled);
        // The train moves 0.008 per step at first and 0.016 one second later, so its speed has
        // doubled.
        Assert.Equal(-0.008f, Play.Move(train).z, 4);
        Host.Command("wait 1");
        Assert.Equal(-0.016f, Play.Move(train).z, 4);
        // The score is read before the scene changes. The result text shown after z -35 must match
        // it.
        int score = Score.ScoreCount;
        Play.Until(() => Engine.SceneName == "EndScene");
        Assert.True(train.position.z <= -35);
        Engine.Step();
        Assert.Equal("結果: " + score + "点", Play.Find<Text>("Result").text);
    }
}
