using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts each test from cleared PlayerPrefs and a freshly loaded scene of the start program, with
/// what the scripts log captured.
/// </summary>
static class Play
{
    static StringWriter log;

    public static string Log => log.ToString();

    /// <summary>The loading scene; the others are reached through it, as the game reaches them.</summary>
    public static void Begin(string scene = Scenes.Loading)
    {
        Scenes.Register();
        PlayerPrefs.DeleteAll();
        WaitLoadGame.CountDead = 0;
        WaitLoadGame.CountShowAds = 0;
        Input.fingerDown = false;
        log = new StringWriter();
        Console.SetOut(log);
        SceneManager.LoadScene(Scenes.Loading);
        if (scene != Scenes.Loading)
        {
            Frames(120);
            Program.Run("load " + scene);
        }
    }

    public static void Frames(int count)
    {
        Program.Run("frames " + count);
    }

    public static T Find<T>() where T : UnityEngine.Object
    {
        return UnityEngine.Object.FindObjectOfType<T>(true);
    }
}
