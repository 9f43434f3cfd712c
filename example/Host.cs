// The engine's host part on the console: opens the first scene and carries out typed commands.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Opens the game and passes on the player's commands: a button's name presses it, "wait S" lets S
/// seconds of game time run, "key K" holds key K down or lets it go, and "look" lists the objects.
/// </summary>
public static class Host
{
    public static void Begin()
    {
        Scenes.Register();
        SceneManager.LoadScene("StartScene");
        Engine.Step();
    }

    public static void Command(string line)
    {
        line = line.Trim();
        string[] words = line.Split(' ', 2);
        if (words[0] == "wait" && words.Length == 2 && double.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out double seconds))
        {
            for (int step = (int)Math.Round(seconds / Engine.StepSeconds); step > 0; step--)
            {
                Engine.Step();
            }
        }
        else if (words[0] == "key" && words.Length == 2)
        {
            if (!Engine.KeysHeld.Remove(words[1]))
            {
                Engine.KeysHeld.Add(words[1]);
            }
        }
        else if (line == "look")
        {
            foreach (Transform shown in Shown<Transform>())
            {
                Renderer renderer = shown.GetComponent<Renderer>();
                Text text = shown.GetComponent<Text>();
                Console.WriteLine("  " + shown.name + " at " + shown.position + ", turned " + shown.eulerAngles
                    + (renderer != null ? ", colour " + renderer.material.color : "")
                    + (text != null ? ", text \"" + text.text + "\"" : ""));
            }
        }
        else
        {
            // A press takes one frame, so a scene that it asks for is loaded at once.
            Button button = Shown<Button>().FirstOrDefault(shown => shown.name == line);
            if (button == null)
            {
                Console.WriteLine(line + " is not shown");
                return;
            }
            button.onClick();
            Engine.Step();
        }
    }

    /// <summary>The scene's name and game time, the texts on screen, the buttons shown and the keys held.</summary>
    public static string Screen()
    {
        return "--- " + Engine.SceneName + " at " + Engine.Time.ToString("F2", CultureInfo.InvariantCulture) + " s\n"
            + "texts: " + string.Join(" | ", Shown<Text>().Select(text => text.text)) + "\n"
            + "buttons: " + string.Join(", ", Shown<Button>().Select(button => button.name))
            + (Engine.KeysHeld.Count > 0 ? "\nkeys held: " + string.Join(", ", Engine.KeysHeld) : "");
    }

    static IEnumerable<T> Shown<T>() where T : Component
    {
        return Engine.Objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<T>()).Where(c => c != null);
    }
}
