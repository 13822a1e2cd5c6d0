/*
 * Reads commands from standard input until input ends or Application.quit is set, and turns each
 * into calls on Engine and the services it drives: click becomes a reflected method call, key a
 * press in Input, hit and crash a physics message to the first active player car, and ad the end
 * of the showing ad. Each of these then advances time by one frame, or by as many frames as wait
 * asks for, so that scripts and any requested scene load run before output. Afterwards the texts
 * that changed since the previous command are printed. An exception from a command is printed and
 * the loop goes on.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

/// <summary>
/// Does the host's part: starts on the story scene and plays the commands a player types, one a
/// line, each followed by a frame (wait runs 50 frames a second).
/// </summary>
public static class Player
{
    public const float FrameSeconds = 0.02f;

    public static void Main()
    {
        // Register must run before Load, which looks the builder up by name in Engine.Scenes.
        Scenes.Register();
        Engine.Load("Storyline");
        // Load has already called OnEnable and Start, so this first frame runs Update once before
        // any command is read.
        Engine.Frame(FrameSeconds);
        string line;
        // The quit flag, set by Application.Quit during a frame, ends the session before the next
        // line is read; a null line means input ended.
        while (!Application.quit && (line = Console.ReadLine()) != null)
        {
            try
            {
                Do(line);
            }
            catch (Exception e)
            {
                Console.WriteLine("exception: " + e);
            }
        }
    }

    /// <summary>The object of that name in the loaded scene, active or not.</summary>
    public static GameObject Find(string name)
    {
        return Engine.Objects.FirstOrDefault(o => o.name == name);
    }

    public static void Do(string line)
    {
        string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        string argument = words.Length > 1 ? words[1] : null;
        switch (words[0])
        {
            case "click":
                if (!Click(argument, words.Length > 2 ? words[2] : null)) return;
                Engine.Frame(FrameSeconds);
                break;
            case "key":
                if (argument != "escape") { Console.WriteLine("unknown key: " + argument); return; }
                Input.Press(KeyCode.Escape);
                Engine.Frame(FrameSeconds);
                break;
            case "wait":
                float seconds;
                if (!float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) { Console.WriteLine("wait takes seconds"); return; }
                // Frames are whole: wait 1.5 gives 1.5 / 0.02 = 75 frames, a negative time gives
                // none, and the loop stops early once the game quits.
                for (int i = 0; i < Math.Round(seconds / FrameSeconds) && !Application.quit; i++) Engine.Frame(FrameSeconds);
                break;
            case "hit":
            case "crash":
                // Only an active object tagged Player counts, so this fails until the game has
                // activated one of the cars.
                GameObject car = GameObject.FindGameObjectWithTag("Player");
                if (car == null || argument == null) { Console.WriteLine("no player car to drive"); return; }
                // A throwaway object named and tagged after the argument stands for what the car
                // touched; it joins the loaded scene and is destroyed before the frame runs.
                GameObject other = new GameObject(argument) { tag = argument };
                if (words[0] == "hit") Engine.Send(car, "OnTriggerEnter", other.AddComponent<Collider>());
                else Engine.Send(car, "OnCollisionEnter", new Collision(other));
                UnityEngine.Object.Destroy(other);
                Engine.Frame(FrameSeconds);
                break;
            case "ad":
                ShowResult result;
                if (!Advertisement.isShowing) { Console.WriteLine("no ad is showing"); return; }
                // Case is ignored, so finished, Skipped and FAILED all parse.
                if (!Enum.TryParse(argument, true, out result)) { Console.WriteLine("ad ends finished, skipped or failed"); return; }
                Advertisement.End(result);
                Engine.Frame(FrameSeconds);
                break;
            // Show runs no frame and leaves the seen texts as they were.
            case "show": Show(); return;
            default: Console.WriteLine("unknown command: " + words[0]); return;
        }
        ShowChangedTexts();
    }

    /// <summary>
    /// Presses the button that calls this public method: a button object named after it only
    /// answers while it is active and interactable.
    /// </summary>
    static bool Click(string method, string number)
    {
        int n = 0;
        if (number != null && !int.TryParse(number, out n)) { Console.WriteLine("click takes a whole number"); return false; }
        // For example, click PurchaseFunction 3 looks for an object named PurchaseFunction 3 and
        // calls a public method PurchaseFunction that takes one argument, passing 3.
        GameObject button = Find(number == null ? method : method + " " + number);
        object[] arguments = number == null ? new object[0] : new object[] { n };
        // The first MonoBehaviour on any object, active or not, with a public instance method of
        // that name and argument count receives the call.
        MonoBehaviour script = Engine.Objects.SelectMany(o => o.components).OfType<MonoBehaviour>()
            .FirstOrDefault(b => b.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public).Any(m => m.Name == method && m.GetParameters().Length == arguments.Length));
        if (script == null) Console.WriteLine("no button calls " + method);
        else if (button != null && (!button.activeInHierarchy || button.GetComponent<Button>()?.interactable == false)) Console.WriteLine("the button " + button.name + " is not there to press");
        else return Engine.Call(script, method, arguments);
        return false;
    }

    /// <summary>Prints the shown texts that changed since the last command, as the player sees them change.</summary>
    static void ShowChangedTexts()
    {
        foreach (Text text in UnityEngine.Object.FindObjectsOfType<Text>())
        {
            string before;
            // A text seen before is printed when it differs; a new one is printed only when it is
            // not empty.
            if (seen.TryGetValue(text, out before) ? before != text.text : text.text != "") Console.WriteLine(text.name + " \"" + text.text + "\"");
            seen[text] = text.text;
        }
    }

    static readonly Dictionary<Text, string> seen = new Dictionary<Text, string>();

    static void Show()
    {
        RCC_MobileButtons controls = UnityEngine.Object.FindObjectOfType<RCC_MobileButtons>();
        Console.WriteLine("scene " + Engine.SceneName + ", time scale " + Time.timeScale + ", skybox " + (RenderSettings.skybox?.name ?? "none")
            + (controls == null ? "" : ", controller " + controls.controller));
        // Starts from every root, but the recursion skips inactive objects and with them their
        // whole subtree.
        foreach (GameObject root in Engine.Objects.Where(o => o.transform.parent == null)) Show(root.transform, "");
        Console.WriteLine("saved: " + string.Join(" ", PlayerPrefs.All.Select(p => p.Key + "=" + p.Value)));
    }

    static void Show(Transform transform, string indent)
    {
        GameObject go = transform.gameObject;
        if (!go.activeSelf) return;
        string line = indent + go.name;
        foreach (Component c in go.components)
        {
            if (c is Text) line += " \"" + ((Text)c).text + "\"";
            if (c is Slider) line += " slider " + ((Slider)c).value + "/" + ((Slider)c).maxValue;
            if (c is Button) line += ((Button)c).interactable ? " [button]" : " [button, locked]";
            if (c is Image) line += " sprite " + ((Image)c).sprite?.name;
            if (c is AudioSource && ((AudioSource)c).mute) line += " (muted)";
        }
        Console.WriteLine(line);
        for (int i = 0; i < transform.childCount; i++) Show(transform.GetChild(i), indent + "  ");
    }
}
