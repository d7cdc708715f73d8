// The start: does the Unity player's part and no more. It creates the boot scene's object (ApplicationScene),
// runs frames in real time, sends focus, and reads one command a line from standard input (see README.md).
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

static class Program
{
    /// <summary>
    /// Each frame advances game time by this fixed step, however long the frame really took on the
    /// wall clock.
    /// </summary>
    const float FrameTime = 1f / 30f;
    static readonly Stopwatch clock = Stopwatch.StartNew();
    /// <summary>
    /// Deadline of the next frame on clock. It grows by FrameTime per frame instead of being reset
    /// from the clock, so frame lateness does not shift the schedule.
    /// </summary>
    static double nextFrame;

    static void Main()
    {
        // The boot object is created before the first frame runs, and focus is sent only after
        // that frame.
        new GameObject("ApplicationScene").AddComponent<ApplicationScene>();
        RunFrame();
        Player.SendFocus(true);

        // Console.ReadLine blocks, so standard input is read on its own thread and queued here
        // while the main thread keeps running frames.
        var lines = new BlockingCollection<string>();
        new Thread(() =>
        {
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                lines.Add(line);
            }
            // A null is queued at end of input as an end marker, and the main loop treats it like
            // quit.
            lines.Add(null);
        }) { IsBackground = true }.Start();

        double waitUntil = 0;
        while (!Player.QuitRequested)
        {
            // TryTake does not block. When a wait is still running or no line is queued, a frame
            // runs instead.
            if (clock.Elapsed.TotalSeconds >= waitUntil && lines.TryTake(out string line))
            {
                if (line == null || line.Trim() == "quit")
                {
                    Player.SendFocus(false);
                    break;
                }
                waitUntil = Execute(line.Trim());
                // Skipping RunFrame lets commands that are already queued run back to back. Drag
                // and pinch run their own frames.
                continue;
            }
            RunFrame();
        }
        // Reached after a quit command, after end of input, or when Player.QuitRequested turns
        // true.
        Player.SendQuit();
    }

    /// <summary> Runs one frame, then sleeps until the next frame is due. </summary>
    static void RunFrame()
    {
        Player.Frame(FrameTime);
        nextFrame += FrameTime;
        // If the frame ran late, sleep is negative and no sleep happens, so frames catch up back
        // to back. For example, with a deadline of 0.033 s and a frame that ended at 0.050 s,
        // there is no sleep and the next deadline is 0.067 s.
        double sleep = nextFrame - clock.Elapsed.TotalSeconds;
        if (sleep > 0)
        {
            Thread.Sleep(TimeSpan.FromSeconds(sleep));
        }
    }

    /// <summary> Runs one command; returns the time until which further commands wait. </summary>
    static double Execute(string line)
    {
        // A blank or whitespace-only line yields no words and returns 0, so it does not delay
        // later commands.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return 0;
        }
        // Everything after the first word, trimmed. This lets a path or key name contain spaces.
        string rest = line.Substring(words[0].Length).Trim();
        switch (words[0])
        {
            case "click":
                GameObject target = Player.Find(rest);
                // Click is only attempted on an object that was found and is active in the
                // hierarchy.
                if (target == null || !target.activeInHierarchy || !EventSystem.Click(target))
                {
                    Console.WriteLine($"nothing active and clickable at {rest}");
                }
                break;
            case "key":
                // The name must match a KeyCode member exactly, or Enum.Parse throws.
                Player.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), rest));
                break;
            case "drag":
                // Needs two numeric arguments. A missing one makes the index into words throw.
                Drag(Number(words[1]), Number(words[2]));
                break;
            case "pinch":
                Pinch(Number(words[1]));
                break;
            case "wait":
                // Returns an absolute clock time. Frames keep running, but no command is taken
                // until then. For example, "wait 2.5" at 10.0 s resumes commands at 12.5 s.
                return clock.Elapsed.TotalSeconds + Number(words[1]);
            case "show":
                if (rest.Length == 0)
                {
                    // The roots are copied to a list before printing begins.
                    foreach (GameObject root in Player.RootObjects.ToList())
                    {
                        Show(root.transform, 0);
                    }
                    break;
                }
                GameObject shown = Player.Find(rest);
                if (shown == null || !shown.activeInHierarchy)
                {
                    Console.WriteLine($"nothing active at {rest}");
                    break;
                }
                Show(shown.transform, 0);
                break;
            default:
                Console.WriteLine($"unknown command: {words[0]} (click PATH, key NAME, drag DX DY, pinch FACTOR, wait SECONDS, show [PATH], quit)");
                break;
        }
        return 0;
    }

    static float Number(string word)
    {
        // The invariant culture makes "0.5" mean one half whatever the system locale is.
        return float.Parse(word, CultureInfo.InvariantCulture);
    }

    /// <summary> One finger from the screen's centre, moved by (dx, dy) pixels over six frames, then lifted. </summary>
    static void Drag(float dx, float dy)
    {
        const int steps = 6;
        var start = new Vector2(Screen.width / 2f, Screen.height / 2f);
        // The loop runs for i = 0 to 6, which is seven touch updates. For example, dx = 60 and dy
        // = 0 puts the finger at the centre plus 0, 10, ..., 60 pixels. Each move has a delta of
        // 10, and the first touch is Began with zero delta.
        for (int i = 0; i <= steps; i++)
        {
            var position = start + new Vector2(dx, dy) * i / steps;
            Player.SetTouches(new Touch { fingerId = 0, position = position, deltaPosition = i == 0 ? Vector2.zero : new Vector2(dx, dy) / steps, phase = i == 0 ? TouchPhase.Began : TouchPhase.Moved });
            RunFrame();
        }
        // One more frame runs after the last touch update.
        RunFrame();
    }

    /// <summary> Two fingers 200 pixels apart, spread (factor &gt; 1) or closed to factor times that over six frames. </summary>
    static void Pinch(float factor)
    {
        const int steps = 6;
        var centre = new Vector2(Screen.width / 2f, Screen.height / 2f);
        for (int i = 0; i <= steps; i++)
        {
            // Half the finger distance goes linearly from 100 to 100 × factor. For example, factor
            // 2 gives 100, then 150 at i = 3, then 200 at i = 6, so the fingers end 400 pixels
            // apart.
            float half = 100f * (1 + (factor - 1) * i / steps);
            TouchPhase phase = i == 0 ? TouchPhase.Began : TouchPhase.Moved;
            Player.SetTouches(
                new Touch { fingerId = 0, position = centre - new Vector2(half, 0), phase = phase },
                new Touch { fingerId = 1, position = centre + new Vector2(half, 0), phase = phase });
            RunFrame();
        }
        RunFrame();
    }

    /// <summary> Prints an active object and its active children, with what the player sees of each. </summary>
    static void Show(Transform transform, int depth)
    {
        // An inactive object is skipped together with its whole subtree.
        if (!transform.gameObject.activeInHierarchy)
        {
            return;
        }
        // Each depth level indents by two spaces.
        var line = new StringBuilder(new string(' ', depth * 2)).Append(transform.name);
        foreach (Component component in transform.GetComponents<Component>())
        {
            switch (component)
            {
                case Text text:
                    line.Append($"  text=\"{text.text}\"");
                    break;
                case Image image:
                    // Fill is printed with at most two decimals, so 0.5 prints as "0.5" and 1
                    // prints as "1".
                    line.Append($"  sprite={(image.sprite ? image.sprite.name : "none")} fill={image.fillAmount.ToString("0.##", CultureInfo.InvariantCulture)}");
                    break;
                case Toggle toggle:
                    line.Append(toggle.isOn ? "  toggle=on" : "  toggle=off");
                    break;
                case Button button:
                    line.Append(button.interactable && button.enabled ? "  button" : "  button(disabled)");
                    break;
            }
        }
        Console.WriteLine(line);
        foreach (Transform child in transform)
        {
            Show(child, depth + 1);
        }
    }
}
