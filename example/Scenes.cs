// The game's five scenes, built in code as Unity would load them from scene files, with their buttons wired.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// An on-screen button; the host presses it by its name.
/// </summary>
public class Button : MonoBehaviour
{
    public Action onClick;
}

/// <summary>
/// Builds each scene's objects and attaches the scripts, as the scene files would. Objects have no
/// art: a position, a turn, a box where a script needs to touch something, and a text or colour.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        Engine.Scenes["StartScene"] = () => Button<StartCS>("Start", start => start.Start1Click);
        Engine.Scenes["Tutorial"] = Tutorial;
        Engine.Scenes["GamePlayScene"] = () => Stage(false);
        Engine.Scenes["GamePlayScene2"] = () => Stage(true);
        Engine.Scenes["EndScene"] = EndScene;
    }

    /// <summary>
    /// Practice with the physics doors: the train is at the platform, the body slides in, and two
    /// passengers walk from x -7.16 toward the Sensor in front of the two doorways.
    /// </summary>
    static void Tutorial()
    {
        Train train = Make("Train").AddComponent<Train>();
        Make("TrainBody", 0, 0, -30).AddComponent<TrainObjCS>();
        List<DoorMove> doors = new List<DoorMove>();
        float[] openLimits = { 9.43f, 8f, 2.67f, 4.08f };
        for (int i = 0; i < 4; i++)
        {
            GameObject door = Box(Make("Door" + (i + 1), 0, 0, openLimits[i]), 0.2f, 2, 1);
            door.AddComponent<Rigidbody>();
            doors.Add(door.AddComponent<DoorMove>());
        }
        doors[0].gameObject.AddComponent<DoorCS>();
        doors[1].gameObject.tag = "Door";
        Box(Make("NPC", -7.16f, 0, 8.7f), 0.5f, 2, 0.5f).AddComponent<NPC>();
        Box(Make("NPC (1)", -7.16f, 0, 3.4f), 0.5f, 2, 0.5f).AddComponent<NPC>();
        Box(Make("Sensor", -1.5f, 0, 6), 0.5f, 2, 8);
        train.open = Button("open", () => doors.ForEach(door => door.Open_Click())).gameObject;
        train.close = Button("close", () => doors.ForEach(door => door.Close_Click())).gameObject;
        train.open.SetActive(false);
        train.close.SetActive(false);
        Button<StartCS2>("Start2", start => start.Start2Click);
        Button<OK>("OK", ok => ok.OKClick);
    }

    /// <summary>
    /// Stage 1, or with second stage 2. The leaves are turned -90 degrees about x, so their own y
    /// axis is world -z; the passenger walks along x through the doorway at x 2 to 2.6.
    /// </summary>
    static void Stage(bool second)
    {
        Make("Score").AddComponent<Text>().gameObject.AddComponent<Score>();
        Make("Timer").AddComponent<Text>().gameObject.AddComponent<Timer>();
        GameObject speaker = Make("Music");
        speaker.AddComponent<AudioSource>();
        Music music = speaker.AddComponent<Music>();
        music.music = new AudioClip("melody");
        music.announce = new AudioClip("announce");
        music.Door = new AudioClip("door");
        music.S = new AudioClip("emergency");
        Button("MusicOn", music.OnClick);
        Button("MusicOff", music.OffClick);
        Button("open", music.OpenClick);
        Button("close", music.CloseClick);
        GameObject train = Make("Train");
        if (second)
        {
            train.AddComponent<TrainMove2>();
        }
        else
        {
            train.AddComponent<TrainMove>();
        }
        Box(Leaf<DoorMoveCS>("立方体.015", 8), 0.6f, 2, 0.1f);
        Box(Leaf<DoorMoveCS2>("立方体.010", 9.43f), 0.6f, 2, 0.1f).tag = "Door";
        Leaf<DoorMoveCS3>("立方体.016", 2.67f);
        Leaf<DoorMoveCS4>("立方体.017", 4);
        Leaf<DoorMoveCS5>("立方体.018", -1.56f);
        // In stage 2 NPC1 is a staging figure, so the scripted passenger takes another name.
        Box(Make(second ? "Passenger" : "NPC1", -1.7f, 0, 8.7f), 0.5f, 2, 0.5f).AddComponent<NPC1>();
        Box(Make("Sensor1", 5, 0, 8.7f), 0.5f, 2, 0.5f).tag = "Sensor1";
        Transform redSensor = Make("RedSensorObj", 2.3f, 3, 8.7f).transform;
        GameObject ball = Make("球", 2.3f, 3, 8.7f);
        ball.transform.parent = redSensor;
        ball.AddComponent<Renderer>();
        ball.AddComponent<RedSensor>();
        if (!second)
        {
            return;
        }
        Button("E", music.EClick);
        Make("ECount").AddComponent<ECountCS>();
        Make("StationStaff", -3.37f, 3.35f, -28.32f).AddComponent<StationNPCE>();
        Transform cam = Make("Cam").transform;
        foreach (string name in new[] { "Camera", "Camera (1)", "Camera (2)", "Camera (3)" })
        {
            GameObject camera = Make(name);
            camera.transform.parent = cam;
            camera.SetActive(false);
        }
        TrainMove2 move = train.GetComponent<TrainMove2>();
        Button("CameraOn", move.OnClickCamera);
        Button("CameraOff", move.OffClickCamera);
        foreach (string name in new[] { "NPC1", "14", "19", "21", "22", "26", "15 (1)", "15 (8)", "15 (11)" })
        {
            Make(name);
        }
    }

    static void EndScene()
    {
        Make("Result").AddComponent<Text>().gameObject.AddComponent<ScoreEnd>();
        Button<ResetCS>("Reset", reset => reset.ResetClick);
        Make("AdMob").AddComponent<AdMobScript>();
    }

    static GameObject Make(string name, float x = 0, float y = 0, float z = 0)
    {
        GameObject made = new GameObject(name);
        made.transform.position = new Vector3(x, y, z);
        return made;
    }

    /// <summary>Gives the object a box collider of the given size in world axes.</summary>
    static GameObject Box(GameObject target, float x, float y, float z)
    {
        target.AddComponent<Collider>().size = new Vector3(x, y, z);
        return target;
    }

    static GameObject Leaf<T>(string name, float z) where T : MonoBehaviour, new()
    {
        GameObject leaf = Make(name, 2.3f, 0, z);
        leaf.transform.Rotate(-90, 0, 0);
        leaf.AddComponent<T>();
        return leaf;
    }

    static Button Button(string name, Action onClick)
    {
        Button button = new GameObject(name).AddComponent<Button>();
        button.onClick = onClick;
        return button;
    }

    /// <summary>A button that carries the script whose method it calls.</summary>
    static void Button<T>(string name, Func<T, Action> method) where T : MonoBehaviour, new()
    {
        Button button = Button(name, null);
        button.onClick = method(button.gameObject.AddComponent<T>());
    }
}
