// The host's part: each scene's objects built in code and wired as the scene files would, in
// build order. Every texture, clip, font and skin is a blank placeholder named after its field.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Scenes
{
    public const float Ground = -9f;
    static readonly Type[] placeholders = { typeof(Texture), typeof(Texture2D), typeof(AudioClip), typeof(Font), typeof(GUISkin) };

    public static void Register()
    {
        Host.RegisterScene("MenuController", Menu);
        Host.RegisterScene("PlayerSelection", PlayerSelection);
        Host.RegisterScene("WorldSelection", () => Add<WorldSelection>(Make("WorldSelection")));
        foreach (string level in new[] { "LevelOne", "LevelTwo", "LevelThree", "LevelFour" }) Host.RegisterScene(level, Level);
    }

    static GameObject Make(string name, float x = 0, float y = 0, float z = 0, string tag = "Untagged")
    {
        GameObject o = new GameObject(name) { tag = tag };
        o.transform.position = new Vector3(x, y, z);
        return o;
    }

    static T Add<T>(GameObject o) where T : Component, new()
    {
        T script = o.AddComponent<T>();
        foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            if (!placeholders.Contains(f.FieldType) || f.GetValue(script) != null) continue;
            Object blank = (Object)Activator.CreateInstance(f.FieldType);
            blank.name = f.Name;
            f.SetValue(script, blank);
        }
        return script;
    }

    static T Box<T>(GameObject o, float x, float y, float z, bool trigger = false) where T : Collider, new()
    {
        T box = o.AddComponent<T>();
        box.size = new Vector3(x, y, z);
        box.isTrigger = trigger;
        return box;
    }

    static void Menu()
    {
        GameObject controller = Make("GameController");
        controller.AddComponent<AudioSource>();
        controller.AddComponent<AudioListener>();
        Add<GameController>(controller);
        Add<ScoreManager>(Make("ScoreManager"));
        Add<AnalyticsManager>(Make("AnalyticsManager"));
        Add<StartAppBackPlugin>(Make("StartAppBackPlugin"));
        Add<MenuController>(Make("MenuController"));
        Add<MenuCamera>(Make("MenuCamera", 0, -4, -1087));
    }

    static void PlayerSelection()
    {
        PlayerAndWorldSelection selection = Add<PlayerAndWorldSelection>(Make("PlayerAndWorldSelection"));
        selection.cubeone = Make("Cube1", 0, -1);
        selection.cubetwo = Make("Cube2", 5, -0.7f);
        selection.cubethree = Make("Cube3", 10, -0.5f);
        selection.cubefour = Make("Cube4", 15, -0.3f);
    }

    /// <summary>Gives a script's playerone..playerfour fields the four runners.</summary>
    static T Runners<T>(T script, GameObject[] players) where T : Component
    {
        string[] names = { "playerone", "playertwo", "playerthree", "playerfour" };
        for (int i = 0; i < 4; i++) typeof(T).GetField(names[i]).SetValue(script, players[i]);
        return script;
    }

    /// <summary>Something to jump; a hurdle (with players given) can also be slid under.</summary>
    static GameObject Blocker(string name, float z, GameObject[] players = null)
    {
        GameObject o = Make(name, 0, -8, z, "Props");
        Box<Collider>(o, 3, 2, 4);
        if (players != null) Runners(Add<Obstacle>(o), players);
        return o;
    }

    static void Level()
    {
        string level = Application.loadedLevelName;
        GameObject[] players = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            players[i] = Make("Player0" + (i + 1), 0, Ground, -1080, "Player");
            players[i].SetActive(false);
            Box<CharacterController>(players[i], 1.5f, 2, 1.5f).groundHeight = Ground;
            players[i].AddComponent<Animation>();
        }
        GameObject runner = players[PlayerAndWorldSelection.count];

        HurdleManagment hurdles = null;
        EnemyCarController enemies = null;
        Transform[] track;
        if (level != "LevelFour")
        {
            hurdles = Add<HurdleManagment>(Make("HurdleManagment"));
            track = Enumerable.Range(1, 21).Select(i => Blocker("Hurdle" + i, -960 + 60 * i, players).transform).ToArray();
            for (int i = 0; i < 21; i++) typeof(HurdleManagment).GetField("h" + (i + 1)).SetValue(hurdles, track[i]);
            hurdles.lasttwohurdle = Enumerable.Range(1, 6).Select(i => Blocker("EndHurdle" + i, 350, players).transform).ToArray();
            foreach (Transform end in hurdles.lasttwohurdle) end.gameObject.SetActive(false);
        }
        else
        {
            enemies = Add<EnemyCarController>(Make("EnemyCarController"));
            enemies.cars = Enumerable.Range(1, 11).Select(i => Blocker("EnemyCar" + i, 0).transform).ToArray();
            enemies.props = Enumerable.Range(1, 10).Select(i => Blocker("Prop" + i, 0).transform).ToArray();
            track = enemies.cars.Concat(enemies.props).ToArray();
        }

        CoinController coins = Runners(Add<CoinController>(Make("CoinController")), players);
        coins.coinset1 = Make("CoinSet1", 0, -8.5f, -960);
        coins.coinset2 = Make("CoinSet2", 4, -8, -450);
        foreach (GameObject set in new[] { coins.coinset1, coins.coinset2 })
        {
            Box<Collider>(set, 1.5f, 2, 20, true);
            set.AddComponent<Renderer>();
            Runners(Add<CoinManagement>(set), players);
        }
        coins.x2power = Make("X2Power", 3, -7, -200, "Multiplier");
        Box<Collider>(coins.x2power, 2, 3, 2);
        coins.mcoins = Enumerable.Range(1, 15).Select(i => Make("MagnetCoin" + i)).ToArray();
        foreach (GameObject c in coins.mcoins)
        {
            Box<Collider>(c, 1, 2, 1, true);
            c.AddComponent<Renderer>();
            Runners(Add<MagnetPower>(c), players);
        }
        coins.MagnetCoinReposition();
        GameObject magnet = Make("Magnet", -4, -8, -900, "MagnetPower"), magnet2 = Make("Magnet2", 4, -8, -700, "MagnetPower");
        Box<Collider>(magnet, 2, 3, 2);
        Box<Collider>(magnet2, 2, 3, 2);

        SaveMe save = Add<SaveMe>(Make("SaveMe"));
        save.coinscript = coins;
        foreach (GameObject p in players)
        {
            GestureSwip swipe = Add<GestureSwip>(p);
            swipe.jumpforce = 12;
            swipe.gravityfall = 40;
            swipe.hurdlemanscript = hurdles;
            swipe.enemycar = enemies;
            swipe.coincontrol = coins;
            swipe.savescript = save;
            swipe.magnet = magnet;
            swipe.magnet2 = magnet2;
            swipe.multiplier = coins.x2power;
        }

        GameObject car = Make("Car", 8, Ground, -1000);
        MovingCamera follow = Runners(Add<MovingCamera>(Make("MovingCamera", 0, -4, -1095)), players);
        follow.car = car;
        Runners(Add<PlayerChoose>(Make("PlayerChoose")), players);

        LevelFailedScreen failed = Add<LevelFailedScreen>(Make("LevelFailedScreen"));
        failed.coincontrscript = coins;
        failed.scri = hurdles;
        failed.enemeycontrscript = enemies;
        GameObject notification = Make("StartNotification");
        notification.AddComponent<AudioSource>();
        Add<StartNotification>(notification);

        if (level == "LevelTwo")
        {
            CarController cars = Add<CarController>(Make("CarController"));
            failed.carone = cars.carone = Make("CarOne", 48, Ground, -773);
            failed.cartwo = cars.cartwo = Make("CarTwo", -48, Ground, -144);
            failed.carthree = cars.carthree = Make("CarThree", 48, Ground, 187);
            cars.carone.transform.rotation = cars.carthree.transform.rotation = Quaternion.Euler(0, 90, 0);
            cars.cartwo.transform.rotation = Quaternion.Euler(0, -90, 0);
            foreach (string wheel in new[] { "wheel_1", "wheel_2", "wheel_3", "wheel_4" }) Add<WheelRotation>(Make(wheel, 8, Ground, -1000));
        }
        if (level == "LevelThree")
        {
            for (int i = 0; i < 3; i++)
            {
                GameObject virus = Make("Virus" + (i + 1), 7, Ground, -1000 + 300 * i);
                Box<CharacterController>(virus, 1, 1, 1).groundHeight = Ground;
                virus.AddComponent<Animation>();
                VirusAnimation jump = Add<VirusAnimation>(virus);
                jump.player = runner;
                jump.jumpforce = 10;
                jump.gravityfall = 30;
            }
        }

        Add<Pond_Generator>(Make("Pond", -0.4f, -9.56f, 600)).player = runner;
        StartWorld_Generator candies = Add<StartWorld_Generator>(Make("StartWorld_Generator", 0, Ground, -1080));
        candies.player = runner;
        for (int i = 1; i <= 20; i++) typeof(StartWorld_Generator).GetField("SW_Candy" + i).SetValue(candies, Make("SW_Candy" + i, 0, -7.59f, -1080));
        Add<WheelRotation>(Make("RedFrontLeftWheel", 8, Ground, -1000));
        Add<WheelRotation>(Make("VanFleft", 8, Ground, -1000));
        Add<WheelRotation>(Make("SideWheel", 8, Ground, -1000, "SideCarWheel"));
        Add<OtherCameraMoving>(Make("OtherCamera", 0, 5, -12)).player = runner;
        Add<HurldeManagmentArray>(Make("HurldeManagmentArray")).hurdles = track;
        GameObject fade = Make("ScreenFade");
        fade.AddComponent<GUITexture>();
        Add<ScreenFadeInOut>(fade);
    }
}
