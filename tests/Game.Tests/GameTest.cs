using System;
using System.IO;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from cleared preferences in a file of its own, with ads initialized as the
/// main menu leaves them, and plays the example's commands on the example's scenes.
/// </summary>
public abstract class GameTest
{
    protected GameTest()
    {
        PlayerPrefs.Open(Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt"));
        if (Advertisement.isShowing) Advertisement.End(ShowResult.Failed);
        Advertisement.Initialize("test", true);
        Time.timeScale = 1f;
        Application.quit = false;
        Scenes.Register();
    }

    protected static void Load(string scene)
    {
        Engine.Load(scene);
        Engine.Frame(Player.FrameSeconds);
    }

    /// <summary>Starts a race as the menu leaves it: level index, car index, tutorial already seen.</summary>
    protected static GameManagerGP Race(int level, int car = 0)
    {
        PlayerPrefs.SetInt("unlocklevel", level);
        PlayerPrefs.SetInt("car", car);
        PlayerPrefs.SetInt("demo", 1);
        Load("GP");
        Do("click startButton");
        return UnityEngine.Object.FindObjectOfType<GameManagerGP>();
    }

    /// <summary>What the game prints while these commands run.</summary>
    protected static string Output(params string[] lines)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            Do(lines);
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }

    protected static void Do(params string[] lines)
    {
        foreach (string line in lines) Player.Do(line);
    }

    protected static bool Shown(string name)
    {
        return Player.Find(name).activeInHierarchy;
    }

    protected static string TextOf(string name)
    {
        return Player.Find(name).GetComponent<Text>().text;
    }

    protected static bool Interactable(string name)
    {
        return Player.Find(name).GetComponent<Button>().interactable;
    }

    protected static int Saved(string key)
    {
        return PlayerPrefs.GetInt(key, 0);
    }
}
