// The jobs of the Tutorial scene: train arrival, the physics doors and the platform passengers.
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// The Tutorial scene is reached with "Start" alone. The tests read Train.TrainStop,
/// DoorMove.closeenter and NPC.DoorTrigger, the velocities of the Rigidbody doors Door1 and Door2,
/// and the positions of the passengers NPC and NPC (1).
/// </summary>
public class TutorialTests
{
    [Fact]
    public void TrainBodySlidesInAndTheStandingTrainShowsTheDoorButtons()
    {
        Play.Begin("Start");
        // TrainStop is already true and both door buttons are active right after Start. The body
        // still moves 0.15 per step at first.
        Assert.True(Train.TrainStop);
        Assert.NotNull(GameObject.Find("open"));
        Assert.NotNull(GameObject.Find("close"));
        Transform body = GameObject.Find("TrainBody").transform;
        Assert.Equal(0.15f, Play.Move(body).z, 4);
        // After 4 s the body rests between z -1.5 and -1.34 and does not move for the next second.
        Host.Command("wait 4");
        float stop = body.position.z;
        Assert.InRange(stop, -1.5f, -1.34f);
        Host.Command("wait 1");
        Assert.Equal(stop, body.position.z);
    }

    [Fact]
    public void DoorsMeetToLetTheTrainGoAndReopenOnlyForAPassengerOrTheTKey()
    {
        StringWriter log = Play.Begin("Start", "close", "wait 0.1");
        Rigidbody door1 = Play.Find<Rigidbody>("Door1"), door2 = Play.Find<Rigidbody>("Door2");
        // Closing gives the two doors opposite z velocities. An open while they are still closing
        // adds 0.1 to the velocity of Door1.
        Assert.True(door1.velocity.z < 0 && door2.velocity.z > 0);
        float closing = door1.velocity.z;
        Host.Command("open");
        Assert.Equal(closing + 0.1f, door1.velocity.z, 4);
        Host.Command("close");
        // When the doors meet, closeenter is set, TrainStop is cleared, and the log shows "False"
        // and the closed-door message.
        Play.Until(() => DoorMove.closeenter);
        Assert.False(Train.TrainStop);
        Assert.Contains("False", log.ToString());
        Assert.Contains("ドアが閉じてます。", log.ToString());

        // While closeenter holds, open alone does nothing. With DoorTrigger set, open clears both
        // flags.
        Host.Command("open");
        Assert.True(DoorMove.closeenter);
        NPC.DoorTrigger = true;
        Host.Command("open");
        Assert.False(DoorMove.closeenter || NPC.DoorTrigger);
        DoorMove.closeenter = true;
        // With the t key typed before and after open, closeenter is cleared and "t" is printed on
        // a line of its own.
        Host.Command("key t");
        Host.Command("open");
        Host.Command("key t");
        Assert.False(DoorMove.closeenter);
        Assert.Contains("\nt\n", log.ToString());
    }

    [Fact]
    public void PassengersWalkToTheSensorAndReactToTheLeavingTrain()
    {
        Play.Begin("Start");
        Transform walker = GameObject.Find("NPC").transform;
        // The walker starts at 0.03 to 0.07 per step and slows by 0.025 per step from x -3. Once
        // it goes below -7 it is set to -7.16.
        float speed = Play.Move(walker).x;
        Assert.InRange(speed, 0.03f, 0.07f);
        Play.Until(() => walker.position.x >= -3);
        Assert.Equal(speed - 0.025f, Play.Move(walker).x, 4);
        Play.Until(() => walker.position.x < -7);
        Assert.Equal(-7.16f, walker.position.x);

        Host.Command("close");
        Play.Until(() => !Train.TrainStop);
        Transform other = GameObject.Find("NPC (1)").transform;
        // After the train leaves, NPC at z 8.7 stays at its x and sets DoorTrigger. NPC (1) at z
        // 3.4 moves 0.05 toward negative x, and at x -0.5 it is sent back to -7.16.
        walker.position = new Vector3(-2.5f, 0, 8.7f);
        other.position = new Vector3(-5, 0, 3.4f);
        Engine.Step();
        Assert.True(NPC.DoorTrigger);
        Assert.Equal(-2.5f, walker.position.x);
        Assert.Equal(-5.05f, other.position.x, 4);
        other.position = new Vector3(-0.5f, 0, 3.4f);
        Engine.Step();
        Assert.Equal(-7.16f, other.position.x);
    }
}
