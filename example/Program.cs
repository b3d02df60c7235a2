// Plays the game from its main menu, doing the engine's part: reads commands from standard input,
// one a line (frames N, click X Y, key Escape, drive X Y Z, show), until the input ends or the
// game quits.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
Engine.sceneBuilder = Scenes.Build;
Engine.Load("MainMenu");
string line;
while (!Engine.quitAsked && (line = Console.ReadLine()) != null)
{
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    try
    {
        switch (words[0])
        {
            case "frames":
                for (int n = int.Parse(words[1]); n > 0 && !Engine.quitAsked; n--) Engine.Frame(0.02f);
                break;
            case "click":
                Engine.Press(float.Parse(words[1]), float.Parse(words[2]));
                break;
            case "key":
                Engine.Hold(Enum.Parse<KeyCode>(words[1]));
                break;
            case "drive":
                var velocity = new Vector3(float.Parse(words[1]), float.Parse(words[2]), float.Parse(words[3]));
                var car = Engine.All<JControlledCar>().FirstOrDefault();
                if (car == null) Console.WriteLine("No car in this level");
                else car.rigidbody.velocity = velocity;
                break;
            case "show":
                Console.WriteLine(Application.loadedLevelName);
                foreach (var text in Engine.All<GUIText>()) Console.WriteLine("  " + text.text);
                foreach (var c in GUI.drawn)
                    Console.WriteLine($"  {c.kind} at {c.rect.x:0},{c.rect.y:0} size {c.rect.width:0}x{c.rect.height:0}: {c.text}{c.texture}");
                break;
            default:
                throw new FormatException();
        }
    }
    catch (Exception)
    {
        Console.WriteLine("Cannot read: " + line);
    }
}
