using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts each test from cleared PlayerPrefs and a freshly loaded scene of the start program, with
/// what the scripts log captured, and plays it through the start program's commands.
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
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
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

    /// <summary>Steers up-right and up-left in turn, so the player stays near x 0.</summary>
    public static void Fly(int frames)
    {
        for (int i = 0; i < frames; i += 10)
        {
            Program.Run(i % 20 == 0 ? "touch 900" : "touch 100");
            Frames(10);
        }
    }

    public static T Find<T>() where T : UnityEngine.Object
    {
        return UnityEngine.Object.FindObjectOfType<T>(true);
    }

    public static PlayerController Player => Find<PlayerController>();
    public static Transform Camera => UnityEngine.Camera.main.transform;
    public static Transform[] Sections => UnityEngine.Object.FindObjectsOfType<Transform>().Where(t => t.tag == "area").Select(t => t.parent).ToArray();

    public static void Put(Component thing, Vector3 position)
    {
        thing.transform.position = position;
    }

    /// <summary>Puts the player on the static hazard for a frame.</summary>
    public static void Kill()
    {
        Put(Player, Find<EnemyStatic>().transform.position);
        Frames(1);
    }

    /// <summary>Lifts the player so that the camera brings LevelManager to the first section's area.</summary>
    public static void SpawnSection()
    {
        Put(Player, new Vector3(0, 6));
        Frames(1);
    }
}
