// What the tests share: a new game as the player starts it, typed commands, and stepping until something happens.
using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The scripts share static flags, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
    /// <summary>
    /// Starts the game with the scripts' flags at their first values, as a new process has them,
    /// types the commands, and returns what the game prints from its start screen on.
    /// </summary>
    public static StringWriter Begin(params string[] commands)
    {
        Train.TrainStop = DoorMove.closeenter = NPC.DoorTrigger = NPC1.CloseOK = DoorMoveCS.DoorClose1 = false;
        Music.ESTOP = Music.MusicStart = Music.Open = Music.Close = ECountCS.ECount = false;
        TrainMove2.STOP = TrainMove2.GameOver = Timer.TrainMoveGo = false;
        Timer.Stop = true;
        Timer.TimerInt = 30;
        Score.ScoreCount = 0;
        Host.Begin();
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        foreach (string command in commands)
        {
            Host.Command(command);
        }
        return output;
    }

    public static void Until(Func<bool> done, double seconds = 60)
    {
        for (double waited = 0; !done(); waited += Engine.StepSeconds)
        {
            Assert.True(waited < seconds, "did not happen within " + seconds + " s");
            Engine.Step();
        }
    }

    /// <summary>How far the object moves in the next step.</summary>
    public static Vector3 Move(Transform moved)
    {
        Vector3 before = moved.position;
        Engine.Step();
        return new Vector3(moved.position.x - before.x, moved.position.y - before.y, moved.position.z - before.z);
    }

    /// <summary>How many printed lines match the pattern whole.</summary>
    public static int Count(StringWriter log, string line)
    {
        return Regex.Matches(log.ToString(), "^" + line + "$", RegexOptions.Multiline).Count;
    }

    public static T Find<T>(string name) where T : Component
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    /// <summary>
    /// Closes the stage's doors and, once the leaves touch, puts the passenger clear of the doorway
    /// (at x 0) or in it (at x 2.3) for the step in which it sees the doors closed.
    /// </summary>
    public static void CloseOn(string passenger, float x)
    {
        Host.Command("close");
        Until(() => DoorMoveCS.DoorClose1);
        Transform walker = GameObject.Find(passenger).transform;
        walker.position = new Vector3(x, walker.position.y, walker.position.z);
        Engine.Step();
    }
}
