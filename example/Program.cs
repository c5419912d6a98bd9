/*
 * Boots the game on the loading scene and drives it from text. Run turns each input line into
 * frames, a touch, a drag of the character list, a video claim or a scene load. Status then reads
 * the live objects and PlayerPrefs afresh. LoadScene only marks the scene, so nothing is built
 * until the first frame runs.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Starts the game from its loading scene and runs one command a line from standard input, printing
/// one status line after each.
/// </summary>
public static class Program
{
    public const float Frame = 1 / 60f;

    public static void Main()
    {
        // Makes float formatting such as ToString("F1") use a dot on every machine, so status
        // lines read the same everywhere.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        // Must come first, because LoadScene refuses a name that is not yet registered.
        Scenes.Register();
        SceneManager.LoadScene(Scenes.Loading);
        string line;
        // Ends when standard input closes.
        while ((line = Console.ReadLine()) != null)
        {
            Console.WriteLine(Run(line));
        }
    }

    /// <summary>frames N, touch X, release, drag X, viewads or load NAME.</summary>
    public static string Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string argument = words.Length > 1 ? words[1] : "";
        // With no second word the argument is empty and does not parse, so frames, touch and drag
        // fall through to the unknown-command answer.
        bool number = float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out float value);
        switch (words.FirstOrDefault())
        {
            case "frames" when number:
                // A fraction rounds up and zero or less runs nothing: frames 2.5 steps for i = 0,
                // 1 and 2.
                for (int i = 0; i < value; i++)
                {
                    Engine.Step(Frame);
                }
                break;
            case "touch" when number:
                // The touch lands at pixel x value, halfway up the screen.
                Input.mousePosition = new Vector3(value, Screen.height / 2f);
                Input.fingerDown = true;
                break;
            case "release":
                Input.fingerDown = false;
                break;
            case "drag" when number:
                var list = UnityEngine.Object.FindObjectOfType<ScrollRectSnap_CS>();
                if (list == null)
                {
                    return "there is no character list here";
                }
                list.StartDrag();
                list.panel.anchoredPosition = new Vector2(value, list.panel.anchoredPosition.y);
                // The finger stays on the list for the two frames that DetectMap needs to take the
                // character in the centre: one to enter, one to stay.
                Engine.Step(Frame);
                Engine.Step(Frame);
                list.EndDrag();
                break;
            case "viewads":
                var coins = UnityEngine.Object.FindObjectOfType<CoinController>();
                // The offer lives under the game-over panel, which starts inactive, so this
                // answers only after a game over.
                if (coins == null || !coins.viewAds.activeInHierarchy)
                {
                    return "the video offer is not shown";
                }
                coins.AddCoinViewAds();
                break;
            case "load" when argument != "":
                SceneManager.LoadScene(argument);
                // One frame builds the new scene, so the status below already shows it.
                Engine.Step(Frame);
                break;
            default:
                return "unknown command: " + line;
        }
        return Status();
    }

    static string Status()
    {
        var parts = new List<string> { SceneManager.GetActiveScene().name };
        parts.AddRange(UnityEngine.Object.FindObjectsOfType<Text>().Select(t => t.gameObject.name + " " + t.text));
        var list = UnityEngine.Object.FindObjectOfType<ScrollRectSnap_CS>();
        if (list != null)
        {
            Button enlarged = list.bttn.FirstOrDefault(b => b.transform.localScale.x > 1);
            parts.Add("list x " + list.panel.anchoredPosition.x.ToString("F0") + ", enlarged " + (enlarged == null ? "none" : enlarged.gameObject.name));
        }
        // Passing true also finds an inactive player, so the status can still report it after it
        // is switched off.
        var player = UnityEngine.Object.FindObjectOfType<PlayerController>(true);
        if (player != null)
        {
            parts.Add("player " + player._mysprite.sprite.name + " at " + player.transform.position + (player.gameObject.activeSelf ? " active" : " inactive"));
        }
        if (Camera.main != null)
        {
            parts.Add("camera y " + Camera.main.transform.position.y.ToString("F1"));
            // Each "area" line sits at the top of its section, so its parent's y gives the
            // section's position.
            var sections = UnityEngine.Object.FindObjectsOfType<Transform>().Where(t => t.tag == "area").Select(t => t.parent.position.y.ToString("F1"));
            parts.Add("sections at y " + string.Join(", ", sections) + ", " + UnityEngine.Object.FindObjectsOfType<ShootOffEnemyRotateController>().Length + " bullets");
        }
        parts.Add("saved CurrentPlayer " + PlayerPrefs.GetInt("CurrentPlayer") + ", coins " + PlayerPrefs.GetInt("CoinPlayer") + ", best " + PlayerPrefs.GetInt("HighScore"));
        return string.Join(" | ", parts);
    }
}
