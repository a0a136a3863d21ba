using System;
using System.Linq;
using UnityEngine;
using GallaTec;

/// <summary>
/// Plays the host: boots the game from its first scene's InitGame, then for each line of standard input
/// presses that key for one frame and prints the panels shown on the canvas.
/// </summary>
public static class Program
{
    public static void Main()
    {
        new GameObject("InitGame").AddComponent<InitGame>();
        Time.Step(0.02f);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (line.Trim() == "")
            {
                continue;
            }
            Input.Press(Enum.Parse<KeyCode>(line.Trim()));
            Time.Step(0.02f);
            var shown = GameObjManager.Instance.canvas.Cast<Transform>().Where(t => t.gameObject.activeSelf).Select(t => t.name);
            Console.WriteLine(line.Trim() + " -> shown: " + string.Join(", ", shown));
        }
    }
}
