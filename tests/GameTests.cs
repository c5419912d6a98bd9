/*
 * Plays the game's features end to end, from the loading scene through Home and the game scene, by
 * driving the start program's commands through Play and checking scenes, saved values, UI texts,
 * positions and the captured log. Each test starts with Play.Begin, which clears PlayerPrefs and
 * the static death and ad counters, so coin totals, best scores and counters start from zero. Time
 * passes only through Play.Frames and positions are set directly with Play.Put, so each assertion
 * follows a known count of frames. Loading Scenes.Game again between steps gives a fresh, living
 * player.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>One test a job, through the scenes of the start program.</summary>
public class GameTests
{
    [Fact]
    public void LoadingRequestsTheAdsThenShowsTheBannerAndOpensHomeAfter120Frames()
    {
        Play.Begin();
        // Loading switches on its 120th frame. After 119 frames both ads are loaded but the scene
        // and the banner still wait, and the single extra frame changes both.
        Play.Frames(119);
        Assert.Contains("HandleAdLoaded", Play.Log);
        Assert.Contains("HandleInterstitialLoaded", Play.Log);
        Assert.True(GoogleMobileAds.Api.RewardBasedVideoAd.Instance.IsLoaded());
        Assert.DoesNotContain("Banner ad shows", Play.Log);
        Assert.Equal(Scenes.Loading, SceneManager.GetActiveScene().name);
        Play.Frames(1);
        Assert.Contains("Banner ad shows", Play.Log);
        Assert.Equal(Scenes.Home, SceneManager.GetActiveScene().name);
        // Loading again requests a new banner and destroys the old one.
        Program.Run("load " + Scenes.Loading);
        Assert.Contains("Banner ad destroyed", Play.Log);
    }

    [Fact]
    public void HomeShowsTheSavedCoinTotalAndSubCoinTakesCoinsOff()
    {
        Play.Begin();
        // Saved before the frames that open Home on frame 120, so Home has the 7 to show; Begin
        // cleared every other saved value.
        PlayerPrefs.SetInt("CoinPlayer", 7);
        Play.Frames(121);
        var score = Play.Find<ScoreController>();
        Assert.Equal("7", score._txtUI.text);
        score.SubCoin(3);
        Assert.Equal("4", score._txtUI.text);
        Assert.Equal(4, PlayerPrefs.GetInt("CoinPlayer"));
    }

    [Fact]
    public void CharacterListOpensAtTheSavedOneEnlargesTheCentredOneEasesToItAndSavesIt()
    {
        Play.Begin();
        // Saved character 3 opens the list with button index 2 centred at x -255, so the saved
        // number is one more than the button index. The enlargement only shows one frame later.
        PlayerPrefs.SetInt("CurrentPlayer", 3);
        Play.Frames(121);
        var list = Play.Find<ScrollRectSnap_CS>();
        Assert.Equal(-255, list.panel.anchoredPosition.x);
        Play.Frames(1);
        Assert.Equal(2, list.bttn[2].transform.localScale.x);
        // After the drag the centred button is index 4, and 5 is already saved before any easing
        // frames run. The 60 frames then ease the panel to -1767, which is 1512 below the -255 of
        // index 2.
        Program.Run("drag -1667");
        Assert.Equal(1, list.bttn[2].transform.localScale.x);
        Assert.Equal(2, list.bttn[4].transform.localScale.x);
        Assert.Equal(5, PlayerPrefs.GetInt("CurrentPlayer"));
        Play.Frames(60);
        Assert.Equal(-1767, list.panel.anchoredPosition.x, 1);
    }

    [Fact]
    public void TouchesSteerUpLeftOrRightOnlyFromTheFirstTouchAndThePlayerWearsTheSavedCharacter()
    {
        Play.Begin(Scenes.Game);
        // Begin loaded the game before this value was saved, so the scene is loaded again for the
        // player to pick up character 3.
        PlayerPrefs.SetInt("CurrentPlayer", 3);
        Program.Run("load " + Scenes.Game);
        Play.Frames(10);
        Assert.Equal("Player3", Play.Player._mysprite.sprite.name);
        Assert.Equal(new Vector3(0, -3), Play.Player.transform.position);
        // With the screen 1080 pixels wide, x 100 lies left of the centre and x 900 right of it.
        // Each touch should move the player up as well as sideways.
        Program.Run("touch 100");
        Play.Frames(1);
        Vector3 left = Play.Player.transform.position;
        Assert.True(left.x < 0 && left.y > -3);
        Program.Run("touch 900");
        Play.Frames(1);
        Assert.True(Play.Player.transform.position.x > left.x && Play.Player.transform.position.y > left.y);
    }

    [Fact]
    public void CameraFollowsUpNotDownThenStopsShakesAndComesBackWithTheGameOverPanelOnDeath()
    {
        Play.Begin(Scenes.Game);
        // Alternating touches keep the player near x 0 while it climbs, and the camera should then
        // sit 3 units above it.
        Play.Fly(60);
        Assert.Equal(Play.Player.transform.position.y + 3, Play.Camera.position.y, 0.1);
        Program.Run("release");
        float highest = Play.Camera.position.y;
        // After release the player falls until it goes inactive, and the camera may not move down
        // in any of those frames.
        while (Play.Player.gameObject.activeSelf)
        {
            Play.Frames(1);
            Assert.True(Play.Camera.position.y >= highest);
            highest = Play.Camera.position.y;
        }
        Vector3 stopped = Play.Camera.position;
        Assert.True(Play.Find<HighScoreController>().gameObject.activeSelf);
        // One frame after the death the camera is off its stopped spot, which is the shake. Within
        // 30 more frames it is back exactly where it stopped.
        Play.Frames(1);
        Assert.NotEqual(stopped, Play.Camera.position);
        Play.Frames(30);
        Assert.Equal(stopped, Play.Camera.position);
    }

    [Fact]
    public void HeightScoreStepsUpAsTheCameraClimbs()
    {
        Play.Begin(Scenes.Game);
        Play.Fly(120);
        var distance = Play.Find<DistanceOfPlayController>();
        Assert.True(distance.tam >= 1);
        Assert.Equal(distance.tam.ToString(), distance._text.text);
    }

    [Fact]
    public void ATouchedCoinAddsOnePlaysThePickupSoundAndIsRemoved()
    {
        Play.Begin(Scenes.Game);
        // Takes the first transform tagged Coin, wherever it sits. Putting the player on it is
        // enough contact for one frame.
        Transform coin = UnityEngine.Object.FindObjectsOfType<Transform>().First(t => t.tag == "Coin");
        Play.Put(Play.Player, coin.position);
        Play.Frames(1);
        // Begin cleared the saved total, so a single coin makes it 1.
        Assert.Equal(1, PlayerPrefs.GetInt("CoinPlayer"));
        Assert.Equal("1", Play.Find<CoinController>()._txtCoin.text);
        Assert.True(dontdetroyOb._audioGetItem.isPlaying);
        // The search includes inactive objects, so this shows the coin was destroyed rather than
        // only hidden.
        Assert.DoesNotContain(coin, UnityEngine.Object.FindObjectsOfType<Transform>(true));
    }

    [Fact]
    public void TouchingAnAreaSpawnsASectionAtPosInstanceWithX0()
    {
        Play.Begin(Scenes.Game);
        // Play.Sections lists the parents of transforms tagged area, so the scene starts with
        // exactly one section.
        Transform first = Assert.Single(Play.Sections);
        Play.SpawnSection();
        Transform spawned = Assert.Single(Play.Sections, s => s != first);
        // The new section sits at x 0 and at PosInstance's height, whatever PosInstance's own x
        // is.
        Assert.Equal(new Vector3(0, Play.Find<LevelManager>().PosInstance.transform.position.y), spawned.position);
    }

    [Fact]
    public void PassedSectionsAndBulletsAtTheEdgesAreRemoved()
    {
        Play.Begin(Scenes.Game);
        Transform first = Assert.Single(Play.Sections);
        Play.SpawnSection();
        // At y 22 the player is past the first section, which should be gone after one frame.
        Play.Put(Play.Player, new Vector3(0, 22));
        Play.Frames(1);
        Assert.DoesNotContain(first, Play.Sections);
        // The second DestroyGameOJB in search order serves as the edge. A bullet made there should
        // be destroyed within one frame, and the check again includes inactive objects.
        Vector3 edge = UnityEngine.Object.FindObjectsOfType<DestroyGameOJB>()[1].transform.position;
        GameObject bullet = UnityEngine.Object.Instantiate(Play.Find<GunManyShootController>()._objShoot, edge, Quaternion.identity);
        Play.Frames(1);
        Assert.DoesNotContain(bullet.transform, UnityEngine.Object.FindObjectsOfType<Transform>(true));
    }

    [Fact]
    public void EachKindOfHazardKillsThePlayer()
    {
        Play.Begin(Scenes.Game);
        foreach (Type hazard in new[] { typeof(EnemyStatic), typeof(EnemyOppositeController), typeof(CheckEnableAniCol), typeof(EnemyRotateScale1), typeof(EnemytorpedoController) })
        {
            // Reloading for each hazard brings back a living player and a fresh section. The exact
            // type match keeps subclasses from standing in, and the type's name labels a failure.
            Program.Run("load " + Scenes.Game);
            Play.SpawnSection();
            Assert.True(Play.Player.gameObject.activeSelf);
            var target = (Component)UnityEngine.Object.FindObjectsOfType<MonoBehaviour>().First(s => s.GetType() == hazard);
            Play.Put(Play.Player, target.transform.position);
            Play.Frames(1);
            Assert.False(Play.Player.gameObject.activeSelf, hazard.Name);
        }
    }

    [Fact]
    public void GunsFireABurstOfFiveASixShotVolleyAndAThreeStepVolleyAndABulletKillsAndLasts4Seconds()
    {
        Play.Begin(Scenes.Game);
        Play.SpawnSection();
        var guns = new Component[] { Play.Find<GunManyShootController>(), Play.Find<EnemyRotateGun>(), Play.Find<InstanceObjectStaticGun>() };
        var seen = new Dictionary<ShootOffEnemyRotateController, Component>();
        var shots = new List<int>[] { new List<int>(), new List<int>(), new List<int>() };
        for (int frame = 0; frame < 60; frame++)
        {
            // Each bullet is counted once, in the frame it first appears, and is credited to the
            // gun nearest to it by x distance plus y distance.
            foreach (var bullet in UnityEngine.Object.FindObjectsOfType<ShootOffEnemyRotateController>().Where(b => !seen.ContainsKey(b)))
            {
                Component gun = guns.OrderBy(g => Math.Abs(g.transform.position.x - bullet.transform.position.x) + Math.Abs(g.transform.position.y - bullet.transform.position.y)).First();
                seen[bullet] = gun;
                shots[Array.IndexOf(guns, gun)].Add(frame);
            }
            Play.Frames(1);
        }
        // Within 60 frames, gun 0 fires 5 shots all by frame 15, gun 1 fires 6 shots in one frame,
        // and gun 2 fires 7 shots spread over exactly three frames.
        Assert.Equal(new[] { 5, 6, 7 }, shots.Select(s => s.Count));
        Assert.Equal(5, shots[0].Count(f => f <= 15));
        Assert.Equal(6, shots[1].Count(f => f == shots[1][0]));
        Assert.Equal(3, shots[2].Distinct().Count());

        Program.Run("load " + Scenes.Game);
        Play.SpawnSection();
        Play.Frames(30);
        // The rotating gun's upward shot, 29 frames old and clear of the gun.
        var shot = UnityEngine.Object.FindObjectsOfType<ShootOffEnemyRotateController>().First(b => b.GetComponent<Rigidbody2D>().velocity.y > 9);
        Play.Put(Play.Player, shot.transform.position);
        // The shot kills the player but is not removed by the hit.
        Play.Frames(1);
        Assert.False(Play.Player.gameObject.activeSelf);
        // The shot is 30 frames old after the kill, 235 frames old at the first check and 245 at
        // the second, so its removal falls between those two ages.
        Play.Frames(205);
        Assert.Contains(shot, UnityEngine.Object.FindObjectsOfType<ShootOffEnemyRotateController>());
        Play.Frames(10);
        Assert.DoesNotContain(shot, UnityEngine.Object.FindObjectsOfType<ShootOffEnemyRotateController>());
    }

    [Fact]
    public void EveryThirdDeathShowsAnInterstitialAndEachPlaysTheGameOverSoundAndHidesThePlayer()
    {
        Play.Begin(Scenes.Game);
        // Only one kill is made per load, since the player stays dead. The interstitial comes with
        // the third death only, and that death also sets CountDead back to 0.
        Play.Kill();
        Assert.True(dontdetroyOb._audioGameover.isPlaying);
        Assert.False(Play.Player.gameObject.activeSelf);
        Program.Run("load " + Scenes.Game);
        Play.Kill();
        Assert.DoesNotContain("Interstitial ad shows", Play.Log);
        Program.Run("load " + Scenes.Game);
        Play.Kill();
        Assert.Contains("Interstitial ad shows", Play.Log);
        Assert.Equal(0, WaitLoadGame.CountDead);
    }

    [Fact]
    public void GameOverPanelShowsTheScoreAndTheBestScore()
    {
        Play.Begin(Scenes.Game);
        // Flying first gives a score above zero. Because saved values were cleared, that score is
        // also the first best score.
        Play.Fly(120);
        int score = Play.Find<DistanceOfPlayController>().tam;
        Play.Kill();
        var panel = Play.Find<HighScoreController>();
        Assert.True(score > 0);
        Assert.Equal(score.ToString(), panel._currentScore.text);
        Assert.Equal(score.ToString(), panel._hightScoretxt.text);
    }

    [Fact]
    public void TheVideoOfferFromTheSecondGameOverAdds100CoinsAndHidesItself()
    {
        Play.Begin(Scenes.Game);
        // Two deaths are needed, with a reload between them, because the offer stays hidden at the
        // first game over.
        Play.Kill();
        Program.Run("load " + Scenes.Game);
        Play.Kill();
        GameObject offer = Play.Find<CoinController>().viewAds;
        Assert.True(offer.activeInHierarchy);
        // Coins start at 0 after Begin, so the reward alone makes 100, and CountShowAds is back at
        // 0 afterwards.
        Program.Run("viewads");
        Assert.Contains("Rewarded video ad shows", Play.Log);
        Assert.Equal(100, PlayerPrefs.GetInt("CoinPlayer"));
        Assert.Equal("100", Play.Find<CoinController>()._txtCoin.text);
        Assert.False(offer.activeSelf);
        Assert.Equal(0, WaitLoadGame.CountShowAds);
    }

    [Fact]
    public void TailPiecesStayAtTheirOffsetsFromThePlayer()
    {
        Play.Begin(Scenes.Game);
        Play.Fly(30);
        Vector3 player = Play.Player.transform.position;
        // Each tail's expected spot is the player's position plus the offset for its state,
        // checked to within 0.1.
        var offsets = new Dictionary<autoFollowPlayer.StateTail, Vector3>
        {
            [autoFollowPlayer.StateTail.Tail1] = new Vector3(-0.5f, -0.5f),
            [autoFollowPlayer.StateTail.Tail2] = new Vector3(0, -1),
            [autoFollowPlayer.StateTail.Tail3] = new Vector3(0.5f, -0.3f),
        };
        foreach (autoFollowPlayer tail in UnityEngine.Object.FindObjectsOfType<autoFollowPlayer>())
        {
            Vector3 expected = player + offsets[tail._currentState];
            // The tail follows in Update, before physics moves the player on by one frame.
            Assert.Equal(expected.x, tail.transform.position.x, 0.1);
            Assert.Equal(expected.y, tail.transform.position.y, 0.1);
        }
    }
}
