// The start: plays the host's part. It loads scene 0, then takes typed commands, one a line, and
// prints what the screen shows after each.
using System;
using System.Linq;
using UnityEngine;

Scenes.Register();
Engine.Load(0);
Engine.Frame();
Console.WriteLine(Scenes.Screen());
var buttons = new[] { "StartGame", "OnCredits", "OnBack", "GameOver", "Retry" };
for (string line; !Engine.Quit && (line = Console.ReadLine()) != null;)
{
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    try
    {
        switch (words[0])
        {
            case "hold":
                foreach (var key in words.Skip(1)) Engine.Keys.Add(Enum.Parse<KeyCode>(key));
                break;
            case "release":
                foreach (var key in words.Skip(1)) Engine.Keys.Remove(Enum.Parse<KeyCode>(key));
                break;
            case "mouse":
                Engine.Mouse = new Vector3(float.Parse(words[1]), float.Parse(words[2]), 0);
                break;
            case "wait":
                Engine.Run(float.Parse(words[1]));
                break;
            case var button when buttons.Contains(button):
                Engine.Send(Scenes.Buttons, button);
                Engine.Frame();
                break;
            default:
                throw new FormatException();
        }
        Console.WriteLine(Scenes.Screen());
    }
    catch (Exception)
    {
        Console.WriteLine("Commands: " + string.Join(", ", buttons) + ", hold KEY..., release KEY..., mouse X Y, wait SECONDS");
    }
}
