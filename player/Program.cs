/*
 * Drives the game headless from the console. It reads the screen size from the arguments and loads
 * the scene. It then runs one command per input line (wait, key, show, tap, look) against objects
 * found by path, and advances the engine after each command. The loop ends when input ends or the
 * game quits.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

// Unity 播放器的参数 -screen-width W -screen-height H, 缺省为竖屏 640x1136
int width = 640, height = 1136;
for (int i = 0; i + 1 < args.Length; i++)
{
    if (args[i] == "-screen-width") width = int.Parse(args[i + 1]);
    if (args[i] == "-screen-height") height = int.Parse(args[i + 1]);
}
Screen.SetResolution(width, height, true);
MainScene.Load();

// 每行一条命令, 每条至少运行一帧
string line;
while (!Engine.quit && (line = Console.ReadLine()) != null)
{
    string[] command = line.Trim().Split(' ', 2);
    string argument = command.Length > 1 ? command[1].Trim() : "";
    // Find runs for every command; for wait or key it usually just gives null, which only matters
    // to show and tap.
    GameObject target = MainScene.Find(argument);
    switch (command[0])
    {
        // wait and look continue, skipping the frame at the bottom of the loop. RunFor always runs
        // at least one frame, so "wait 0" still advances the clock.
        case "wait" when double.TryParse(argument, out double seconds):
            Engine.RunFor(seconds);
            continue;
        case "key" when Enum.TryParse(argument, out KeyCode key):
            Engine.Press(key);
            break;
        case "show" when target != null:
            target.SetActive(true);
            break;
        // Only a button that is active in the hierarchy can be tapped; anything else falls through
        // to "nothing to".
        case "tap" when target?.GetComponent<Button>() != null && target.activeInHierarchy:
            target.GetComponent<Button>().onClick.Invoke();
            break;
        case "look":
            Engine.RunFrame();
            Console.Write(Screen.Render());
            continue;
        // Reached when a show or tap guard above fails, for example because the path matches no
        // object.
        case "show":
        case "tap":
            Console.WriteLine("nothing to " + line);
            break;
        default:
            Console.WriteLine("unknown command: " + line);
            break;
    }
    // Each remaining command runs one frame, so a pressed key is seen by Update before RunFrame
    // clears it.
    Engine.RunFrame();
}
