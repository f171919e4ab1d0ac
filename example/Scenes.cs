/*
 * Install hangs Build on sceneLoaded. Build clears named and calls the builder for the scene's
 * name, so every object made through Obj can then be reached by Find. The small helpers give each
 * object only the components the scripts use: Btn adds an Image and a Button, Clickable a box
 * collider, Thrown a trigger circle and a Rigidbody2D, and Piece a Rigidbody and KeepZposition.
 * Set writes fields by name through reflection, and Prefab takes a finished object out of named
 * and out of the scene so scripts can Instantiate it.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Does what the engine's scene loader would: builds "Menu", "farm" and "main" out of GameObjects
/// carrying the real scripts, with their fields filled in, blank placeholders for art, and the
/// prefabs the scripts instantiate kept as assets.
/// </summary>
public static class Scenes
{
    /// <summary>The objects of the scene last built, by name.</summary>
    public static readonly Dictionary<string, GameObject> named = new Dictionary<string, GameObject>();
    /// <summary>
    /// Keeps Install to one subscription. A second one would run Build twice per load, leaving two
    /// copies of every object in the scene and the second set in named.
    /// </summary>
    static bool installed;

    public static void Install()
    {
        if (!installed)
        {
            installed = true;
            Engine.scenesInBuild.AddRange(new[] { "Menu", "farm", "main" });
            // When the engine's loader raises sceneLoaded, Engine.loading is on, so AddComponent
            // sends no Awake during the build. Every behaviour is awoken only after the whole
            // scene exists and all its fields are filled.
            SceneManager.sceneLoaded += (scene, mode) => Build(scene.name);
        }
    }

    /// <summary>An object the scene was built with, or else an active one made since, such as a clone.</summary>
    public static GameObject Find(string name)
    {
        GameObject go;
        // A stored entry is used only while it is not destroyed, since Object's == counts a
        // destroyed one as null, and the entry may be inactive. Otherwise GameObject.Find searches
        // the active scene objects, which is how clones such as Continue(Clone) are found.
        return named.TryGetValue(name, out go) && go != null ? go : GameObject.Find(name);
    }

    /// <summary>A player's click on a UI button: only a shown button whose image is a raycast target takes it.</summary>
    public static bool Press(string name)
    {
        GameObject go = Find(name);
        // The listeners run straight from onClick with no raycast, so nothing in front of the
        // button can block the press. A hidden parent makes activeInHierarchy false and refuses
        // it.
        if (go == null || !go.activeInHierarchy || !go.GetComponent<Image>().raycastTarget)
        {
            return false;
        }
        go.GetComponent<Button>().onClick.Invoke();
        return true;
    }

    static void Build(string scene)
    {
        // The previous scene's objects are destroyed by the time this runs, so their names must
        // not resolve any more.
        named.Clear();
        if (scene == "Menu")
        {
            BuildMenu();
        }
        else if (scene == "farm")
        {
            BuildFarm();
        }
        else if (scene == "main")
        {
            BuildMain();
        }
    }

    static GameObject Obj(string name, Transform parent = null, float x = 0, float y = 0, bool active = true)
    {
        GameObject go = new GameObject(name);
        if (parent != null)
        {
            go.transform.SetParent(parent, false);
        }
        // Position is set locally after parenting, so x and y are always relative to the parent,
        // or to the world when there is none.
        go.transform.localPosition = new Vector3(x, y, 0);
        go.SetActive(active);
        // A later object of the same name takes over the entry. The five locks in BuildFarm do
        // this: named["lock"] ends up as the lock on Cube (13).
        named[name] = go;
        return go;
    }

    static GameObject[] Objs(string name, int count, Transform parent, bool active)
    {
        GameObject[] list = new GameObject[count];
        for (int i = 0; i < count; i++)
        {
            // Each object is named name plus its index and spaced 0.3 apart along x.
            // Objs("StageMarker", 10, ...) gives StageMarker0 at x = 0 through StageMarker9 at x =
            // 2.7.
            list[i] = Obj(name + i, parent, i * 0.3f, 0, active);
        }
        return list;
    }

    static T Label<T>(string name, Transform parent, string text = "", bool active = true) where T : TMP_Text, new()
    {
        T label = Obj(name, parent, 0, 0, active).AddComponent<T>();
        label.text = text;
        return label;
    }

    static Button Btn(string name, Transform parent, UnityAction action, bool active = true)
    {
        GameObject go = Obj(name, parent, 0, 0, active);
        // The Image is what Press checks for raycastTarget. A null action leaves onClick empty, as
        // for TalkingButton and Continue.
        go.AddComponent<Image>();
        Button button = go.AddComponent<Button>();
        if (action != null)
        {
            button.onClick.AddListener(action);
        }
        return button;
    }

    static GameObject Clickable(string name, Transform parent, float x, float y, string tag = "Untagged")
    {
        GameObject go = Obj(name, parent, x, y);
        go.tag = tag;
        // A 1.2 by 1.2 box, so the engine's mouse raycast from the camera can hit the object and
        // send it OnMouseDown.
        go.AddComponent<BoxCollider>().size = new Vector3(1.2f, 1.2f, 1);
        go.AddComponent<MeshRenderer>();
        return go;
    }

    static Animation Anim(GameObject go, params (string name, AnimationClip clip)[] clips)
    {
        Animation animation = go.AddComponent<Animation>();
        foreach ((string name, AnimationClip clip) in clips)
        {
            animation.AddClip(clip, name);
        }
        return animation;
    }

    static AnimationClip Clip(float length, params (float time, string function)[] events)
    {
        AnimationClip clip = new AnimationClip { length = length };
        foreach ((float time, string function) in events)
        {
            // Each event calls the named method at that time in the clip. Clip(1, (1, "GoToWork"))
            // calls GoToWork as the one-second clip ends.
            clip.AddEvent(new AnimationEvent { time = time, functionName = function });
        }
        return clip;
    }

    // Private [SerializeField] fields are filled by name, as the engine's loader does.
    static void Set(object target, string field, object value)
    {
        // With these flags, GetField finds public fields anywhere up the type chain but private
        // ones only on the object's own class. A name it cannot find gives null, and so a
        // NullReferenceException here.
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);
    }

    static GameObject Prefab(GameObject go)
    {
        // Every name in the tree, inactive parts included, is dropped from named so Find cannot
        // hand back the template. Any scene object's entry with the same name is dropped too.
        // MakeAsset then marks the tree as an asset, which is never awoken.
        foreach (Transform part in go.GetComponentsInChildren<Transform>(true))
        {
            named.Remove(part.name);
        }
        return Engine.MakeAsset(go);
    }

    static GameObject Effect(string name)
    {
        return Prefab(Obj(name));
    }

    static Camera MainCamera()
    {
        GameObject go = Obj("Main Camera", null, 0, 0);
        // Tagged MainCamera and placed at z = -10 with no rotation, so it looks along +z at the z
        // = 0 plane where the scene's objects and the blade lie.
        go.transform.position = new Vector3(0, 0, -10);
        go.tag = "MainCamera";
        return go.AddComponent<Camera>();
    }

    static void BuildMenu()
    {
        MainCamera().gameObject.AddComponent<CameraScale>();
        Transform canvas = Obj("Canvas").AddComponent<Canvas>().transform;

        GameObject menu = Obj("FruitMenu");
        FruitMenuScript shop = menu.AddComponent<FruitMenuScript>();
        // The GoToWorkAnimation clip carries a GoToWork event at its one-second end, which the
        // menu object's scripts receive by name.
        Anim(menu, ("TestUrSkills", Clip(1)), ("MovingTowards", Clip(1)), ("GoToWorkAnimation", Clip(1, (1, "GoToWork"))));
        shop.weedInfo = Obj("WeedInfo", canvas, 0, 0, false);
        shop.smokeySmoke = Obj("SmokeySmoke");
        shop.goToWork = Btn("GoToWork", canvas, shop.GoToWorkAnimation);
        shop.Upgrade = Btn("Upgrade", canvas, shop.OpenDoor);
        shop.TestUrSkillsUI = Btn("TestUrSkillsUI", canvas, shop.TestUrSkills);
        // TestUrSkillsBack starts hidden, so Press refuses it until something shows it.
        shop.TestUrSkillsBut = Btn("TestUrSkillsBack", canvas, shop.TestUrSkillsBack, false);
        Btn("CloseDoor", canvas, shop.CloseDoor);
        UnityAction[] powers = { shop.Power1, shop.Power2, shop.Power3, shop.Power4, shop.Power5, shop.Power6 };
        for (int i = 0; i < 6; i++)
        {
            Btn("Power" + (i + 1), canvas, powers[i]);
        }
        shop.buypowerBut = Btn("BuyPower", canvas, shop.BuyPowerForever, false).gameObject;
        shop.weedBuyBut = Btn("WeedBuy", canvas, shop.WeedBuyBuyBack, false).gameObject;
        shop.musicBut = Btn("MusicButton", canvas, shop.OnOff).gameObject;
        shop.Door = Obj("Door", null, -0.5f, 0);
        shop.upgradesTMPBACK = Obj("UpgradesBack", canvas, 0, 0, false);
        // These are inactive scene objects, not prefabs: ShownBud0 to ShownBud5 and ShopSmoke0 to
        // ShopSmoke6.
        shop.fruitSlicedPrefab = Objs("ShownBud", 6, null, false);
        shop.particleSystems = Objs("ShopSmoke", 7, null, false);
        shop.powerInfo = Label<TextMeshProUGUI>("PowerInfo", canvas);
        shop.powerSelected = Obj("PowerSelected", null, 0, 0, false);
        shop.myMoney = Label<TextMeshProUGUI>("Money", canvas);
        shop.timeToBuyFirstItem = Obj("BuyPrompt", canvas, 0, 0, false);
        shop.FaceHelp = Obj("FaceHelp", canvas, 0, 0, false);
        Anim(shop.FaceHelp, ("BuyFirstItem", Clip(3)));
        shop.Music = Obj("Music");
        shop.MusiconOff = Label<TextMeshProUGUI>("MusicLabel", canvas);

        AchievementScript achievements = Obj("Achievements").AddComponent<AchievementScript>();
        achievements.cubeTransperant = Obj("AchievementCover", null, 0, 0, false);
        achievements.myTMPItem = Label<TextMeshProUGUI>("AchievementTitle", canvas);
        achievements.myTrasperantButton = Obj("AchievementBack", canvas, 0, 0, false);
        string[] items = { "Zippo Lighter ", "BANG", "PAPER", "grainder", "Jar", "Lighter", "Pipe", "OCB", "Scisors", "bud" };
        for (int i = 0; i < items.Length; i++)
        {
            // Ten clickable items sit in a row at y = 1, with x = -6.75 + 1.5 * i: item 0 at
            // -6.75, item 4 at -0.75, item 9 at 6.75. Each is hidden right after it is made.
            achievements.Achivements[i] = Clickable(items[i], null, -6.75f + 1.5f * i, 1);
            achievements.Achivements[i].SetActive(false);
        }

        MenuScript menuScript = Obj("MenuScript").AddComponent<MenuScript>();
        menuScript.CHS = Obj("ClassicHighScore", canvas).AddComponent<Text>();
        menuScript.AHS = Obj("ArcadeHighScore", canvas).AddComponent<Text>();

        GameObject heart = Obj("Heart");
        HeartFireSmokeySmoke fire = heart.AddComponent<HeartFireSmokeySmoke>();
        fire.heartFire = Obj("HeartFire", heart.transform, 0, 0, false);
        fire.heartSmoke = Obj("HeartSmoke", heart.transform, 0, 0, false);
        // The three-second heart clip starts at once. Its events fire StartFire at 0.5 s,
        // StartSmoke at 1 s, EndFire at 2 s and EndSmoke at 2.5 s.
        Anim(heart, ("HeartBeat", Clip(3, (0.5f, "StartFire"), (1, "StartSmoke"), (2, "EndFire"), (2.5f, "EndSmoke")))).Play("HeartBeat");

        secounds counter = Obj("Seconds").AddComponent<secounds>();
        // The field sec is not public, so it is filled through Set.
        Set(counter, "sec", Label<TextMeshProUGUI>("SecondsLabel", canvas));
        Obj("OpeningText").AddComponent<OpeningGameTextScript>();
    }

    static void BuildFarm()
    {
        Camera camera = MainCamera();
        // CameraFarmScript is given the same camera it sits on.
        camera.gameObject.AddComponent<CameraFarmScript>().camera3 = camera;
        Transform canvas = Obj("Canvas").AddComponent<Canvas>().transform;
        // The bud prefabs must exist before the levels, because FillLevel hands them out.
        Dictionary<string, GameObject> prefabs = BudPrefabs();

        GameObject managerObject = Obj("Farmmanager");
        Farmmanager manager = managerObject.AddComponent<Farmmanager>();
        manager.moneyText = Label<TextMeshProUGUI>("FarmMoney", canvas);
        manager.currStage = Label<TextMeshPro>("StageText", null);
        manager.stageEvvozo = Objs("StageMarker", 10, null, true);
        manager.musicgame = Obj("FarmMusic");
        manager.AllMyLevels = Obj("AllMyLevels");
        UnityAction[] powerPicks = { manager.onClick1, manager.onClick2, manager.onClick3, manager.onClick4, manager.onClick5, manager.onClick6 };
        for (int i = 0; i < 6; i++)
        {
            Btn("PowerButton" + (i + 1), canvas, powerPicks[i]);
        }

        // buds[p][k] is the prefab Bud{p+1}_{k}, so buds[0][5] is Bud1_5, and huges[p] is
        // HugeBud{p+1}.
        GameObject[][] buds = new GameObject[6][];
        GameObject[] huges = new GameObject[6];
        for (int p = 0; p < 6; p++)
        {
            buds[p] = new GameObject[6];
            for (int k = 0; k < 6; k++)
            {
                buds[p][k] = prefabs["Bud" + (p + 1) + "_" + k];
            }
            huges[p] = prefabs["HugeBud" + (p + 1)];
        }
        for (int n = 1; n <= 60; n++)
        {
            // Level buttons are named "1" to "60" and tagged LVLS, at y = 0.5 with x = -6 + 2.4 *
            // ((n - 1) % 6). Levels 1, 7, 13 and so on share x = -6, and levels 6, 12 and so on
            // share x = 6.
            GameObject level = Clickable("" + n, manager.AllMyLevels.transform, -6 + 2.4f * ((n - 1) % 6), 0.5f, "LVLS");
            level.AddComponent<FarmButtons>();
            TheLevel theLevel = level.AddComponent<TheLevel>();
            FillLevel(theLevel, buds, huges);
            Label<TextMeshPro>("Title" + n, level.transform);
            // Under each level is a Stars{n} object with three hidden stars, Star{n}_0 to
            // Star{n}_2, and six shown power icons, Power{n}_0 to Power{n}_5.
            Objs("Star" + n + "_", 3, Obj("Stars" + n, level.transform).transform, false);
            theLevel.powers = Objs("Power" + n + "_", 6, level.transform, true);
            level.AddComponent<LvlsScript>();
        }
        GameObject timed = Clickable("Timed", null, 6.5f, -2, "Timed");
        TheLevel timedLevel = timed.AddComponent<TheLevel>();
        FillLevel(timedLevel, buds, huges);
        // The timed level gets an empty array rather than null, because it has no power icons.
        timedLevel.powers = new GameObject[0];

        GameObject right = Clickable("RightButton", null, 8, 0.5f);
        GameObject left = Clickable("LeftButton", null, -8, 0.5f);
        GameObject back = Clickable("Back", null, -7.5f, 3.8f);
        foreach (GameObject go in new[] { right, left, back })
        {
            go.AddComponent<FarmButtons>();
        }
        for (int c = 8; c <= 13; c++)
        {
            // Six cubes, Cube (8) to Cube (13), sit at y = 3.8 with x from -4.5 in steps of 1.5.
            // Cubes 9 to 13 each get a lock stored in lockets[0] to lockets[4]; Cube (8) gets
            // none.
            GameObject cube = Clickable("Cube (" + c + ")", null, -4.5f + 1.5f * (c - 8), 3.8f);
            cube.AddComponent<FarmButtons>();
            if (c > 8)
            {
                manager.lockets[c - 9] = Obj("lock", cube.transform);
            }
        }

        GameObject faceObject = Obj("Face");
        manager.FACE = faceObject;
        FaceScript face = faceObject.AddComponent<FaceScript>();
        Anim(faceObject, ("Face", Clip(1, (1, "FirstText"))), ("Face2", Clip(1)), ("Face3", Clip(1, (1, "ThirdPart"))),
            ("Face4", Clip(1, (1, "Part4"))), ("Face5", Clip(1, (1, "Part5"))), ("WonTheLevel", Clip(1)),
            ("LostTheLevel", Clip(1, (1, "LostLevel"))), ("LostTheLevel2", Clip(1, (1, "LostLevel"))), ("LostTheLevel3", Clip(1)));
        face.talkingBut = Btn("TalkingButton", canvas, null, false);
        face.faceText = Label<TextMeshProUGUI>("FaceText", canvas, "", false);
        face.starsAfterLvl = Obj("StarsAfterLevel", null, 0, 0, false);
        Anim(face.starsAfterLvl, ("StarAnimation", Clip(1)), ("StarAnimation2", Clip(1)), ("StarAnimation3", Clip(1)));
        face.backBut = back;
        face.lvlButs = manager.AllMyLevels;
        face.stageText = manager.currStage.gameObject;
        // The tutorial bud is clickable, tagged BUD1, and hidden at (0, 2.5). Program clicks it
        // only while it is shown.
        face.cutBud = Clickable("TutorialBud", null, 0, 2.5f, "BUD1");
        face.cutBud.SetActive(false);
        face.BudParts = Obj("TutorialBudParts", null, 0, 2.5f, false);
        face.simulation = Obj("Simulation", null, 0, 0, false);
        face.bomb = Obj("TutorialBomb", null, 2, 2.5f, false);
        face.rightButton2 = right;
        face.leftButton2 = left;
        face.pots = Objs("Pot", 2, null, true);
        face.trainingBut = timed;
        face.handTouchGround = Obj("Hand", null, 0, 0, false);
        Obj("BudLearning").AddComponent<BudLearning>();

        GameObject store = Clickable("PowerStoreSign", null, -7, -2);
        MovingToStages moving = store.AddComponent<MovingToStages>();
        // Levels and powerStore are not public. Levels holds both the parent of the sixty levels
        // and the timed level.
        Set(moving, "Levels", new[] { manager.AllMyLevels, timed });
        Set(moving, "powerStore", Obj("PowerStore", null, 0, 0, false));
    }

    static void FillLevel(TheLevel level, GameObject[][] buds, GameObject[] huges)
    {
        // Every level, the timed one included, gets the same seven arrays rather than copies. A
        // change to one level's bud array therefore shows in every level.
        string[] fields = { "fruitss", "fruitss1", "fruitss2", "fruitss3", "fruitss4", "fruitss5" };
        for (int p = 0; p < 6; p++)
        {
            Set(level, fields[p], buds[p]);
        }
        Set(level, "huges", huges);
    }

    // The buds of each power, their huge buds, and what they make, as prefab assets.
    static Dictionary<string, GameObject> BudPrefabs()
    {
        Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
        // One shared effect of each kind is made here, and every bud prefab points at the same
        // ones.
        GameObject axe = Effect("Axe");
        GameObject cutPS = Effect("BudCutPS");
        GameObject pot2 = Effect("Pot2PS");
        pot2.AddComponent<ParticleSystem>().collisionRadius = 1.5f;
        GameObject gravity = Effect("Gravity");
        gravity.AddComponent<ParticleSystem>().collisionRadius = 2;
        GameObject spark = Effect("BudSparkPS");
        for (int p = 1; p <= 6; p++)
        {
            GameObject pieces = Piece("BudPieces" + p, "Untagged");
            for (int k = 0; k < 6; k++)
            {
                // Buds are tagged by power, BUD1 to BUD6, and get a 0.5 trigger circle.
                GameObject bud = Thrown("Bud" + p + "_" + k, "BUD" + p, 0.5f);
                if (p == 3 || p == 4)
                {
                    // Power 3 buds get a child named Spring, and power 4 buds a child named Wings.
                    Obj(p == 3 ? "Spring" : "Wings", bud.transform);
                }
                Fruit fruit = bud.AddComponent<Fruit>();
                fruit.Axe = axe;
                fruit.fruitSlicedPrefab = pieces;
                fruit.budCutedPS = cutPS;
                // Power 2 gets Gravity, power 5 gets Pot2PS, and the other four powers get
                // BudSparkPS. For example, Bud3_0 gets BudSparkPS.
                fruit.Pot2PS = p == 2 ? gravity : p == 5 ? pot2 : spark;
                // Prefab comes last, after every child and component is in place, and it also
                // drops Spring or Wings from named.
                prefabs[bud.name] = Prefab(bud);
            }
            GameObject huge = Thrown("HugeBud" + p, "Untagged", 1.2f);
            HugeWeedScript script = huge.AddComponent<HugeWeedScript>();
            // Each huge bud gets its own label prefab, so HugeBudLabel is made six times and
            // removed from named each time.
            script.hugeBudTMP = Prefab(Label<TextMeshProUGUI>("HugeBudLabel", null).gameObject).GetComponent<TextMeshProUGUI>();
            GameObject parts = Obj("HugeParts" + p);
            parts.AddComponent<hugepartsscript>();
            script.fruitSlicedPrefab2 = Prefab(parts);
            // Little buds are tagged bud, while the power buds use BUD1 to BUD6.
            script.littleWeed = Piece("LittleBud" + p, "bud");
            script.hugeWeedPS = Effect("HugeBudPS");
            script.hugeWeedTouchedPS = Effect("HugeBudTouchedPS");
            prefabs[huge.name] = Prefab(huge);
        }
        return prefabs;
    }

    static GameObject Thrown(string name, string tag, float radius)
    {
        GameObject go = Obj(name);
        go.tag = tag;
        // A Rigidbody2D with a trigger CircleCollider2D, so the blade's own 2D trigger can overlap
        // it.
        go.AddComponent<Rigidbody2D>();
        CircleCollider2D collider = go.AddComponent<CircleCollider2D>();
        collider.isTrigger = true;
        collider.radius = radius;
        return go;
    }

    static GameObject Piece(string name, string tag)
    {
        GameObject go = Obj(name);
        go.tag = tag;
        // Pieces use the 3D Rigidbody and KeepZposition, and are turned into prefabs straight
        // away.
        go.AddComponent<Rigidbody>();
        go.AddComponent<KeepZposition>();
        return Prefab(go);
    }

    static void BuildMain()
    {
        Camera camera = MainCamera();
        GameObject cameraObject = camera.gameObject;
        // GM and FrostEffect both live on the camera object.
        cameraObject.AddComponent<FrostEffect>();
        GM gm = cameraObject.AddComponent<GM>();
        Canvas canvas = Obj("Canvas").AddComponent<Canvas>();
        Transform ui = canvas.transform;
        gm.mycanvas = canvas;
        gm.musicScene = Obj("MainMusic");
        gm.EndingStars = Effect("EndingStars");
        gm.sativaPS = Obj("SativaPS", null, 0, 0, false);
        gm.SativaPS2 = Obj("SativaPS2", null, 0, 0, false);
        gm.GM2TT = Obj("TimerText", ui).AddComponent<Text>();
        gm.heart1 = Obj("Heart1", ui);
        gm.heart2 = Obj("Heart2", ui);
        gm.heart3 = Obj("Heart3", ui);
        // These labels are kept as prefabs for GM. Program later finds their clones by name, such
        // as ScoreLabel(Clone).
        gm.scoreTMP = LabelPrefab("ScoreLabel", "SCORE: ");
        gm.comboAmountTMP = LabelPrefab("CombosLabel", "COMBOS: ");
        gm.higestComboTMP = LabelPrefab("BestComboLabel", "BEST COMBO: ");
        gm.FinalScoreTMP = LabelPrefab("FinalScoreLabel", "FINAL SCORE: ");
        gm.myComboo = LabelPrefab("ComboLabel", "");
        gm.comboo = LabelPrefab("ComboHitLabel", "");
        gm.budAmountLeftTMP = Label<TextMeshProUGUI>("LeftLabel", ui);
        // The LeftLabel Animator starts disabled.
        gm.budAmountLeftTMP.gameObject.AddComponent<Animator>().enabled = false;
        gm.doubleText = Label<TextMeshProUGUI>("DoubleText", ui, "DOUBLE POINTS");
        gm.doubleText.enabled = false;
        gm.insideCube = Obj("InsideCube");
        gm.outsideCube = Obj("OutsideCube");
        Button continueButton = Btn("Continue", null, null);
        Label<TextMeshProUGUI>("ContinueText", continueButton.transform, "Continue");
        // The Continue prefab keeps its Image and child text, so a clone of it passes Press's
        // raycastTarget check.
        gm.Continue = Prefab(continueButton.gameObject).GetComponent<Button>();
        gm.doublPS1 = Obj("DoublePS1", null, 0, 0, false);
        gm.doublPS2 = Obj("DoublePS2", null, 0, 0, false);

        spawner spawn = Obj("Spawner").AddComponent<spawner>();
        spawn.StormPS = Effect("StormPS");
        spawn.PS6NINJA = Effect("MindControlPS");
        spawn.bombPrefab = Thrown("Bomb", "Untagged", 0.5f);
        spawn.bombPrefab.AddComponent<bomb>().bombPS = Effect("BombPS");
        spawn.freezePrefab = Thrown("FreezePickup", "Untagged", 0.5f);
        spawn.freezePrefab.AddComponent<Freeze>().tordaviaPieces = Effect("FreezePieces");
        spawn.sativaPrefab = Thrown("SativaPickup", "Untagged", 0.5f);
        spawn.sativaPrefab.AddComponent<Sativa>().sativaSlicedPrefab1 = Effect("SativaPieces");
        spawn.doublePointsPrefab = Thrown("DoublePointsPickup", "Untagged", 0.5f);
        spawn.doublePointsPrefab.AddComponent<DoublePoints>().doubleparts = Effect("DoublePointsPieces");
        foreach (GameObject pickup in new[] { spawn.bombPrefab, spawn.freezePrefab, spawn.sativaPrefab, spawn.doublePointsPrefab })
        {
            // The four pickups are turned into prefabs only after their scripts and effect prefabs
            // are set.
            Prefab(pickup);
        }

        GameObject blade = Obj("Blade");
        blade.tag = "Blade";
        CircleCollider2D bladeCollider = blade.AddComponent<CircleCollider2D>();
        bladeCollider.isTrigger = true;
        bladeCollider.radius = 0.3f;
        // The blade's collider starts off. Blade.Update turns it on only while the left button is
        // held.
        bladeCollider.enabled = false;
        blade.AddComponent<Blade>();

        GameObject scale = Obj("Scale", null, 3, -3);
        scale.AddComponent<TextMeshPro>();
        scale.AddComponent<WeightScript>();
        WeightCollider weight = Obj("WeightCollider").AddComponent<WeightCollider>();
        weight.Scale = scale;
        weight.JarDissapear = Obj("Jar", null, -0.5f, -3);
        weight.JarBuds = Objs("JarBud", 10, weight.JarDissapear.transform, false);
        weight.JarAnimation = Effect("JarPopup");
        weight.jarStars = Effect("JarStars");
        // Program reads this text through TMP_Text, which TextMeshPro derives from.
        weight.scoreJar = Obj("ScoreJar", null, -0.5f, -3);
        weight.scoreJar.AddComponent<TextMeshPro>();
        weight.scoreJar.AddComponent<Animator>().enabled = false;
        GameObject scoreJarBuds = Obj("ScoreJarBuds");
        scoreJarBuds.AddComponent<ScoreJarBuds>();
        // Thirty-eight hidden ScoreJarBud children, ScoreJarBud0 to ScoreJarBud37, spaced 0.3
        // apart along x.
        Objs("ScoreJarBud", 38, scoreJarBuds.transform, false);
    }

    static TextMeshProUGUI LabelPrefab(string name, string text)
    {
        return Prefab(Label<TextMeshProUGUI>(name, null, text).gameObject).GetComponent<TextMeshProUGUI>();
    }
}
