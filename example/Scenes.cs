/*
 * Register files one builder per scene name for the engine to call when a load runs. Each builder
 * only creates objects through Make and fills the scripts' fields, since OnEnable waits until the
 * whole scene exists. The home scene lines the character buttons up so that a panel x from
 * CharacterX centres one of them under a small detector box. The game scene hangs the kill zone,
 * the level trigger and the side edges off the camera so they travel with it. It also gives
 * LevelManager two section originals taken out of the scene.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Does the host's part of Unity's scenes: builds each scene's objects from the game's classes,
/// wired as the scripts' fields say, with blank placeholder sprites. World units in the game scene,
/// pixels on the home screen.
/// </summary>
public static class Scenes
{
    public const string Loading = "Loading", Home = "HomeScense", Game = "Game";
    // The panel x that brings each character to the centre, as ScrollRectSnap_CS eases to them.
    static readonly float[] CharacterX = { 1204, 508, -255, -1028, -1767, -2508, -3236, -4005, -4731, -5470, -6194, -6948 };

    public static void Register()
    {
        SceneManager.AddScene(Loading, BuildLoading);
        SceneManager.AddScene(Home, BuildHome);
        SceneManager.AddScene(Game, BuildGame);
    }

    /// <summary>A named object at a local position under parent, with a box when width is given.</summary>
    static GameObject Make(string name, Transform parent, float x, float y, string tag = "Untagged", float width = 0, float height = 0, bool trigger = true)
    {
        var gameObject = new GameObject(name) { tag = tag };
        // Parenting comes first so the position is local: CheckDestroy at local y -8.5 under the
        // camera always sits 8.5 units below its centre.
        gameObject.transform.SetParent(parent);
        gameObject.transform.localPosition = new Vector3(x, y);
        // Width 0, the default, gives no box, and height then goes unused.
        if (width > 0)
        {
            var box = gameObject.AddComponent<BoxCollider2D>();
            box.size = new Vector2(width, height);
            // Boxes are triggers unless trigger is false; the engine sends collision messages only
            // when neither box of a pair is a trigger.
            box.isTrigger = trigger;
        }
        return gameObject;
    }

    static void BuildLoading()
    {
        Make("WaitLoadGame", null, 0, 0).AddComponent<WaitLoadGame>();
        GameObject sounds = Make("Sounds", null, 0, 0);
        sounds.AddComponent<dontdetroyOb>()._audio = new[] { "PickupSound", "ClickSound", "GameOverSound" }
            .Select(name => Make(name, sounds.transform, 0, 0).AddComponent<AudioSource>()).ToArray();
    }

    static void BuildHome()
    {
        Text coins = Make("CoinTotal", null, 0, 800).AddComponent<Text>();
        coins.gameObject.AddComponent<ScoreController>()._txtUI = coins;
        // The panel starts at 1204, the x that centres Player1.
        RectTransform panel = Make("Panel", null, CharacterX[0], 0).AddComponent<RectTransform>();
        var list = Make("CharacterList", null, 0, 0).AddComponent<ScrollRectSnap_CS>();
        list.panel = panel;
        // Button i sits at local x -CharacterX[i], so with the panel at CharacterX[i] it lands on
        // x 0: Player3 at local 255 is centred when the panel is at -255.
        list.bttn = CharacterX.Select((x, i) => Make("Player" + (i + 1), panel, -x, 0, "Player" + (i + 1), 400, 400).AddComponent<Button>()).ToArray();
        // The 100-wide Center box can overlap only the centred button: neighbours are about 700
        // apart, far beyond the (400 + 100) / 2 = 250 needed to touch.
        GameObject center = Make("Center", null, 0, 0, width: 100, height: 100);
        center.AddComponent<DetectMap>();
        list.center = center.AddComponent<RectTransform>();
    }

    static void BuildGame()
    {
        Sprite[] sprites = Enumerable.Range(1, 12).Select(i => new Sprite("Player" + i)).ToArray();
        // Not a trigger, so the player gets collision messages from other solid boxes and trigger
        // messages from the rest.
        GameObject player = Make("Player", null, 0, -3, "Player", 1, 1, trigger: false);
        var controller = player.AddComponent<PlayerController>();
        controller._rb = player.AddComponent<Rigidbody2D>();
        controller._mysprite = player.AddComponent<SpriteRenderer>();
        controller._mysprite.sprite = sprites[0];
        controller._image = sprites;
        controller.Speed = 5;
        foreach (autoFollowPlayer.StateTail tail in Enum.GetValues<autoFollowPlayer.StateTail>())
        {
            var piece = Make(tail.ToString(), null, 0, -4).AddComponent<autoFollowPlayer>();
            piece.Target = player.transform;
            piece._currentState = tail;
        }

        GameObject cam = Make("Main Camera", null, 0, 0, "MainCamera");
        // A size of 8 shows 16 units of height, y -8 to 8 around the camera, which the 16-tall
        // side edges match.
        cam.AddComponent<Camera>().orthographicSize = 8;
        var follow = cam.AddComponent<CameraMoveFloowPlayer>();
        cam.AddComponent<CameraShake>();
        Make("CheckDestroy", cam.transform, 0, -8.5f, width: 40, height: 1).AddComponent<CheckDestroy>();
        // Riding 7 above the camera, this box first meets the first section's area line at y 16
        // once the camera passes y 8.5, since their gap must be under (0.5 + 0.5) / 2.
        var level = Make("LevelManager", cam.transform, 0, 7, width: 8, height: 0.5f).AddComponent<LevelManager>();
        level.PosInstance = Make("PosInstance", level.transform, 0, 0.5f);
        Make("EdgeLeft", cam.transform, -5, 0, width: 1, height: 16).AddComponent<DestroyGameOJB>();
        Make("EdgeRight", cam.transform, 5, 0, width: 1, height: 16).AddComponent<DestroyGameOJB>();

        GameObject gameOver = Make("GameOver", null, 0, 0);
        // Hidden until CameraMoveFloowPlayer.Setstate shows it, which also reveals the video offer
        // beneath.
        gameOver.SetActive(false);
        GameObject offer = Make("VideoOffer", gameOver.transform, 0, -300);
        offer.AddComponent<Button>();
        var best = gameOver.AddComponent<HighScoreController>();
        best._currentScore = Make("Score", gameOver.transform, 0, 100).AddComponent<Text>();
        best._hightScoretxt = Make("BestScore", gameOver.transform, 0, 0).AddComponent<Text>();
        best.ViewADs = offer;
        follow.Player = player.transform;
        follow.Offset = 3;
        follow.GameOver = gameOver;

        Text coins = Make("Coins", null, -400, 900).AddComponent<Text>();
        var coin = coins.gameObject.AddComponent<CoinController>();
        coin._txtCoin = coins;
        coin.viewAds = offer;
        Text height = Make("Height", null, 400, 900).AddComponent<Text>();
        height.text = "0";
        var distance = height.gameObject.AddComponent<DistanceOfPlayController>();
        distance._text = height;
        distance._camera = cam;
        distance._Origin = Make("Origin", null, 0, -16);

        GameObject bullet = Make("Bullet", null, 0, 0, "ShootOfGun", 0.3f, 0.3f);
        // Gravity scale 0 keeps the engine's gravity off bullets, which then move only by the
        // velocity they are given.
        bullet.AddComponent<Rigidbody2D>().gravityScale = 0;
        bullet.AddComponent<ShootOffEnemyRotateController>();
        // Prefab takes the bullet and both sections out of the scene, so the originals never run
        // or touch anything and serve only to be copied.
        level.Area = new[] { SectionA(), SectionB(Engine.Prefab(bullet)) };
        // The first section copy sits at y -8, the view's bottom edge, putting its coins at 0, 6
        // and 12 and its area line at 16.
        UnityEngine.Object.Instantiate(level.Area[0], new Vector3(0, -8), Quaternion.identity);
    }

    /// <summary>A map section 24 units tall: the "area" line at its top and three coins.</summary>
    static Transform Section(string name)
    {
        Transform section = Make(name, null, 0, 0).transform;
        // The area line sits at the section's height of 24, the top edge that Status reports
        // sections by.
        Make("Area", section, 0, 24, "area", 8, 0.5f);
        foreach (float y in new[] { 8f, 14f, 20f })
        {
            Make("Coin", section, 0, y, "Coin", 1, 1);
        }
        return section;
    }

    static GameObject SectionA()
    {
        Transform section = Section("SectionA");
        Make("EnemyStatic", section, -2, 7, width: 1, height: 1).AddComponent<EnemyStatic>();
        GameObject opposite = Make("EnemyOpposite", section, 2, 10, width: 1, height: 1);
        var waking = opposite.AddComponent<EnemyOppositeController>();
        waking._Collider = opposite.GetComponent<BoxCollider2D>();
        waking._ani = Sleeping(opposite);
        GameObject enabling = Make("CheckEnableAniCol", section, -2, 15, width: 1, height: 1, trigger: false);
        var enabled = enabling.AddComponent<CheckEnableAniCol>();
        enabled._Collider = enabling.GetComponent<BoxCollider2D>();
        // Its box starts disabled, so the engine's contact test skips it until something enables
        // it.
        enabled._Collider.enabled = false;
        enabled._ani = Sleeping(enabling);
        var rotating = Make("EnemyRotateScale", section, 2, 19, width: 1, height: 1).AddComponent<EnemyRotateScale1>();
        rotating.SpeedRotate = 90;
        rotating.SpeedScale = 1;
        return Engine.Prefab(section.gameObject);
    }

    static GameObject SectionB(GameObject bullet)
    {
        Transform section = Section("SectionB");
        Make("EnemyTorpedo", section, -2, 6, width: 1, height: 1).AddComponent<EnemytorpedoController>().speed = 1;
        var many = Make("GunManyShoot", section, -3.5f, 10, width: 1, height: 1).AddComponent<GunManyShootController>();
        many._objShoot = bullet;
        many.pointInstance = Make("Muzzle", many.transform, 0.7f, 0).transform;
        var turning = Make("EnemyRotateGun", section, 3, 14, width: 1, height: 1).AddComponent<EnemyRotateGun>();
        GameObject[] six = Muzzles(turning.transform, 6);
        (turning._pos1, turning._pos2, turning._pos3, turning._pos4, turning._pos5, turning._pos6) = (six[0], six[1], six[2], six[3], six[4], six[5]);
        turning.ObjShoot = bullet;
        turning.SpeedRotate = 45;
        turning.SpeedShoot = 500;
        var turret = Make("StaticGun", section, -3, 20).AddComponent<InstanceObjectStaticGun>();
        GameObject[] seven = Muzzles(turret.transform, 7);
        (turret._pos1, turret._pos2, turret._pos3, turret._pos4, turret._pos5, turret._pos6, turret._pos7) = (seven[0], seven[1], seven[2], seven[3], seven[4], seven[5], seven[6]);
        turret.ObjShoot = bullet;
        turret.SpeedShoot = 500;
        return Engine.Prefab(section.gameObject);
    }

    static Animator Sleeping(GameObject hazard)
    {
        var animator = hazard.AddComponent<Animator>();
        animator.enabled = false;
        return animator;
    }

    static GameObject[] Muzzles(Transform gun, int count)
    {
        // Muzzles sit on a circle of radius 0.7, the first at angle 0: with six, Muzzle2 is at 60
        // degrees, (0.35, 0.61).
        return Enumerable.Range(0, count).Select(i => Make("Muzzle" + (i + 1), gun, 0.7f * MathF.Cos(i * 2 * MathF.PI / count), 0.7f * MathF.Sin(i * 2 * MathF.PI / count))).ToArray();
    }
}
