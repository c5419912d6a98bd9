/*
 * Checks the single rules behind the game tests, each over a short run of cases: section spawning,
 * best score, the video offer, the destroy check after death, height steps, list clamping and
 * torpedo removal. Several tests place the camera directly with Play.Put so that whatever depends
 * on its height can be driven step by step.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The rules and branches that the jobs rest on, related cases grouped.</summary>
public class RuleTests
{
    [Fact]
    public void LevelManagerNeverSpawnsTheSameSectionTwiceInARow()
    {
        Play.Begin(Scenes.Game);
        var known = new HashSet<Transform>(Play.Sections);
        var spawned = new List<string>();
        // With the player dead and the shake over, the camera is moved by hand alone.
        Play.Kill();
        Play.Frames(30);
        // The camera climbs in steps of 0.25 with one frame each. HashSet.Add is true only for a
        // section not seen before, so spawned holds new sections in the order they appear.
        for (float y = 2; y < 100; y += 0.25f)
        {
            Play.Put(Play.Camera, new Vector3(0, y, -10));
            Play.Frames(1);
            spawned.AddRange(Play.Sections.Where(known.Add).Select(s => s.gameObject.name));
        }
        Assert.True(spawned.Count >= 4);
        Assert.Equal("SectionB(Clone)", spawned[0]);
        Assert.All(spawned.Skip(1).Zip(spawned), pair => Assert.NotEqual(pair.First, pair.Second));
    }

    [Fact]
    public void BestScoreIsSetOnAFirstRunRaisedByABetterOneAndKeptOnAWorseOne()
    {
        Play.Begin(Scenes.Game);
        // Each run reloads the game and writes the score straight into tam before the kill, so the
        // panel and HighScore show exactly these values.
        foreach (var (score, best) in new[] { (5, 5), (8, 8), (3, 8) })
        {
            Program.Run("load " + Scenes.Game);
            Play.Frames(1);
            Play.Find<DistanceOfPlayController>().tam = score;
            Play.Kill();
            var panel = Play.Find<HighScoreController>();
            Assert.Equal(score.ToString(), panel._currentScore.text);
            Assert.Equal(best.ToString(), panel._hightScoretxt.text);
            Assert.Equal(best, PlayerPrefs.GetInt("HighScore"));
        }
    }

    [Fact]
    public void VideoOfferIsHiddenAtTheFirstGameOverAndWhenOffline()
    {
        Play.Begin(Scenes.Game);
        Play.Kill();
        Assert.False(Play.Find<CoinController>().viewAds.activeSelf);
        // Offline, the second game over would otherwise show the offer. Here it stays hidden, and
        // the command refuses without paying any coins.
        Application.internetReachability = NetworkReachability.NotReachable;
        Program.Run("load " + Scenes.Game);
        Play.Kill();
        Assert.False(Play.Find<CoinController>().viewAds.activeSelf);
        Assert.Equal("the video offer is not shown", Program.Run("viewads"));
        Assert.Equal(0, PlayerPrefs.GetInt("CoinPlayer"));
    }

    [Fact]
    public void CheckDestroyIsHarmlessAfterTheDeath()
    {
        Play.Begin(Scenes.Game);
        Transform first = Assert.Single(Play.Sections);
        Play.Kill();
        Play.Frames(30);
        Play.Put(Play.Camera, new Vector3(0, 24.5f, -10));
        Play.Frames(1);
        Assert.Contains(first, Play.Sections);
        Assert.Equal(1, WaitLoadGame.CountDead);
    }

    [Fact]
    public void HeightScoreStepsOnlyAfterClimbing3UnitsPastTheLastStep()
    {
        Play.Begin(Scenes.Game);
        var distance = Play.Find<DistanceOfPlayController>();
        // The first step is scored between 3 and 4. At 7 the camera is exactly 3 above 4 and adds
        // nothing, while 8 adds the second step.
        foreach (var (height, score) in new[] { (3f, 0), (4f, 1), (7f, 1), (8f, 2) })
        {
            Play.Put(Play.Camera, new Vector3(0, height, -10));
            Play.Frames(1);
            Assert.Equal(score, distance.tam);
        }
    }

    [Fact]
    public void CharacterListIsClampedAtBothEndsAndDoesNotEaseWhileDragging()
    {
        Play.Begin();
        Play.Frames(122);
        var list = Play.Find<ScrollRectSnap_CS>();
        list.StartDrag();
        // While dragging, 5000 is held at 1204 and -9000 at -6948, so the panel is clamped to that
        // range. -155, inside it, stays put for 30 frames, and after EndDrag it eases to -255.
        foreach (var (x, held) in new[] { (5000f, 1204f), (-9000f, -6948f), (-155f, -155f) })
        {
            list.panel.anchoredPosition = new Vector2(x, 0);
            Play.Frames(30);
            Assert.Equal(held, list.panel.anchoredPosition.x);
        }
        list.EndDrag();
        Play.Frames(60);
        Assert.Equal(-255, list.panel.anchoredPosition.x, 1);
    }

    [Fact]
    public void TorpedoIsRemovedOnce15UnitsBelowThePlayer()
    {
        Play.Begin(Scenes.Game);
        Play.SpawnSection();
        var torpedo = Play.Find<EnemytorpedoController>();
        float y = torpedo.transform.position.y;
        // At 14 units above the torpedo it survives 5 frames. The second put uses the torpedo's
        // current y, in case it moved, so the gap is exactly 16.
        Play.Put(Play.Player, new Vector3(4, y + 14));
        Play.Frames(5);
        Assert.Contains(torpedo, Object.FindObjectsOfType<EnemytorpedoController>());
        Play.Put(Play.Player, new Vector3(4, torpedo.transform.position.y + 16));
        Play.Frames(1);
        Assert.DoesNotContain(torpedo, Object.FindObjectsOfType<EnemytorpedoController>());
    }
}
