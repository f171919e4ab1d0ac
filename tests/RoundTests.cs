/*
 * Plays rounds of the farm game and checks level setup, spawning, cutting and combos, lives and
 * bombs, the freeze, sativa and double-points power-ups, the special bud powers, jar weight and
 * score, the huge bud and the end-of-round payout. Most tests start a QuietRound and place objects
 * with Spawn, then Cut them, so the results come from one known object at a time. StartRound takes
 * a level name and, optionally, a power index; index k gives buds tagged BUD(k + 1).
 */
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class RoundTests : GameTest
{
    /// <summary>
    /// Returns the Fruit on the spawner's k-th prefab, used here to reach its sliced-pieces prefab.
    /// </summary>
    static Fruit Bud(int k = 0) { return spawner.MyFruit[k].GetComponent<Fruit>(); }

    [Fact]
    public void Job01_StoryLevelClickHandsTheLevelAndPowerToTheSpawner()
    {
        PlayerPrefs.SetInt("lvlO", 3);
        // Power index 2 gives BUD3 buds and the HugeBud3 huge bud. Clicking a story level writes
        // its number to "lvlP" and sets GameMode 1.
        StartRound("3", 2);
        Assert.Equal(3, PlayerPrefs.GetInt("lvlP"));
        Assert.Equal(1, PlayerPrefs.GetInt("GameMode"));
        Assert.Equal("3", spawner.currentLevel.name);
        Assert.All(spawner.MyFruit, f => Assert.Equal("BUD3", f.tag));
        Assert.Equal("HugeBud3", spawner.Huge.name);
        Engine.Frame(Step);
        // The remaining-count label is filled in only after the first frame.
        Assert.Equal("LEFT:40", Text("LeftLabel"));
    }

    [Fact]
    public void Job02_TimedClickCountsSixtySecondsDownWithoutHeartsOrCounter()
    {
        StartRound("Timed");
        Assert.Equal(2, PlayerPrefs.GetInt("GameMode"));
        Run(0.5f);
        // Timed mode is GameMode 2, and its timer counts down from 60, so 0.5 seconds in it reads
        // between 59.3 and 59.6.
        Assert.InRange(GM.GM2Timer, 59.3f, 59.6f);
        Assert.StartsWith("59.", Obj("TimerText").GetComponent<UnityEngine.UI.Text>().text);
        Assert.False(Obj("Heart1").activeSelf || Obj("Heart3").activeSelf || Obj("LeftLabel").activeSelf);
    }

    [Fact]
    public void Job03_SpawnerThrowsLevelBudsAndBombsThenTheHugeBudAtTheTarget()
    {
        StartRound("1");
        // A high life keeps fallen buds from ending the round during the long wait.
        GM.life = 100;
        Run(1.9f);
        // Nothing is thrown in the first 1.9 seconds.
        Assert.Empty(Object.FindObjectsOfType<Fruit>());
        Run(7.5f);
        Assert.Contains(Object.FindObjectsOfType<Fruit>(), f => f.name.StartsWith("Bud1_") && f.tag == "BUD1");
        Assert.True(GM.amountBudsForLevel < 20);
        Assert.NotEmpty(Object.FindObjectsOfType<bomb>());
        // Zeroing the level's bud count sends the huge bud about 3 seconds later, between the 2.9
        // and 3.1 second checks.
        GM.amountBudsForLevel = 0;
        Run(2.9f);
        Assert.Empty(Object.FindObjectsOfType<HugeWeedScript>());
        Run(0.2f);
        Assert.Single(Object.FindObjectsOfType<HugeWeedScript>());
        Run(6);
        Assert.Equal(0, GM.amountBudsForLevel);
    }

    [Fact]
    public void Job03_DifficultyFollowsTheLevelPlayed()
    {
        PlayerPrefs.SetInt("Stage", 7);
        StartRound("12");
        TheLevel level = spawner.currentLevel;
        Assert.Equal(new float[] { 130, 4, 4, 5, 5, 7, 2 * 0.008f, 3 }, new[] { level.BudAmount, level.AMax, level.MinDelay, level.MaxDelay, level.MinbDelay, level.MaxbDelay, level.BombGrowth, level.GameProgress });
        PlayerPrefs.SetInt("lvlP", 45);
        // Changing "lvlP" with no reload changes every value read from the same level object, so
        // the level computes its difficulty when each property is read.
        Assert.Equal(new float[] { 460, 7, 3, 4, 3, 5, 9 * 0.008f, 4 }, new[] { level.BudAmount, level.AMax, level.MinDelay, level.MaxDelay, level.MinbDelay, level.MaxbDelay, level.BombGrowth, level.GameProgress });
    }

    [Fact]
    public void Job03_GreatWaveThrowsSixToElevenBudsAtOnce()
    {
        // The wave flag is set before the round starts so that the first throw at about 2 seconds
        // is a wave.
        spawner.greatWave = true;
        StartRound("1");
        Run(2.02f);
        Assert.NotNull(GameObject.Find("StormPS(Clone)"));
        Assert.InRange(Object.FindObjectsOfType<Fruit>().Length, 6, 13);
    }

    [Fact]
    public void Job03_TimedModeThrowsSativaAndDoublePointsPickups()
    {
        PlayerPrefs.SetInt("lvlP", 10);
        StartRound("Timed");
        bool sativa = false;
        bool doublePoints = false;
        // Polls every frame for 52.1 seconds, because a pickup can be cut or fall out before a
        // single check would see it.
        for (float t = 0; t < 52.1f; t += Step)
        {
            Engine.Frame(Step);
            sativa |= GameObject.Find("SativaPickup(Clone)") != null;
            doublePoints |= GameObject.Find("DoublePointsPickup(Clone)") != null;
        }
        Assert.True(sativa && doublePoints);
    }

    [Fact]
    public void Job04_BladeCutsBudsAndAComboOfThreeShowsItsLabel()
    {
        QuietRound();
        GameObject[] buds = { Spawn(spawner.MyFruit[0], -3, 0), Spawn(spawner.MyFruit[1], 0, 0), Spawn(spawner.MyFruit[2], 3, 0) };
        Player.HoldAt(buds[0].transform.position);
        Engine.Frame(Step);
        // While the pointer is held, the blade follows Blade.mouseplace.
        Assert.Equal(Blade.mouseplace, GameObject.Find("Blade").transform.position);
        foreach (GameObject bud in buds)
        {
            Cut(bud);
        }
        Assert.All(buds, b => Assert.True(b == null));
        Assert.Equal(3, GM.combo);
        Assert.Equal(3, PlayerPrefs.GetInt("CutedBuds"));
        Assert.NotNull(GameObject.Find("BudPieces1(Clone)"));
        // The combo is scored after a short delay: by 0.4 seconds the label shows, HighCombo is
        // saved and the combo resets.
        Run(0.4f);
        Assert.Equal("COMBO +3", GameObject.Find("ComboLabel(Clone)").GetComponent<TextMeshProUGUI>().text);
        Assert.Equal(3, PlayerPrefs.GetInt("HighCombo"));
        Assert.Equal(0, GM.combo);
    }

    [Fact]
    public void Job04_ComboOfTwoShowsNoLabel()
    {
        QuietRound();
        Cut(Spawn(spawner.MyFruit[0], -2, 0));
        Cut(Spawn(spawner.MyFruit[0], 2, 0));
        Run(0.5f);
        // A combo of two is below the label threshold and does not change HighCombo.
        Assert.Null(GameObject.Find("ComboLabel(Clone)"));
        Assert.Equal(0, PlayerPrefs.GetInt("HighCombo"));
    }

    [Fact]
    public void Job05_FallenBudCostsALifeAndTheLastOneLosesTheLevel()
    {
        QuietRound();
        // A bud placed at y = -8 counts as fallen on the spot, which costs a life and spawns the
        // axe.
        Spawn(spawner.MyFruit[0], 0, -8);
        Assert.Equal(2, GM.life);
        Assert.NotNull(GameObject.Find("Axe(Clone)"));
        Engine.Frame(Step);
        Assert.False(Obj("Heart1").activeSelf);
        GM.life = 1;
        Spawn(spawner.MyFruit[0], 0, -8);
        Engine.Frame(Step);
        // Losing the last life sends the round to the farm scene, and the face with its talking
        // button shows by 1.5 seconds.
        Assert.Equal("farm", Player.Scene);
        Run(1.5f);
        Assert.True(FaceScript.lostTheLevel);
        Assert.True(Obj("TalkingButton").activeSelf && Obj("Face").activeSelf);
    }

    [Fact]
    public void Job06_CutBombCostsALifeAndClearsTheScreenAndTheJarForASecond()
    {
        QuietRound();
        GameObject bud = Spawn(spawner.MyFruit[0], 4, 0);
        GameObject pickup = Spawn(Spawner.freezePrefab, -4, 0);
        GameObject bombObject = Spawn(Spawner.bombPrefab, 0, 0);
        // Jar weight and a jar bud are set first so the test can see the bomb empty the jar.
        WeightScript.weight = 2;
        Obj("JarBud0").SetActive(true);
        Cut(bombObject);
        Assert.Equal(2, GM.life);
        Assert.True(bombObject.transform.localScale.x > 1);
        Assert.NotNull(GameObject.Find("BombPS(Clone)"));
        Engine.Frame(Step);
        // One frame after the cut, other buds and pickups are gone; the bomb itself grows and only
        // goes after a second, when bombedBomb clears and spawning works again.
        Assert.True(bud == null && pickup == null);
        Assert.Equal(0, WeightScript.weight);
        Assert.False(Obj("JarBud0").activeSelf);
        Run(1);
        Assert.True(bombObject == null);
        Assert.False(GM.bombedBomb);
        Assert.True(Spawn(spawner.MyFruit[0], 4, 0) != null);
    }

    [Fact]
    public void Job06_BombInTimedModeCostsNoLife()
    {
        StartRound("Timed");
        GM.life = 3;
        Cut(Spawn(Spawner.bombPrefab, 0, 0));
        Assert.Equal(3, GM.life);
    }

    [Fact]
    public void Job07_FreezeHalvesTimeWithFrostForFourAndAHalfSeconds()
    {
        QuietRound();
        Cut(Spawn(Spawner.freezePrefab, 0, 0));
        FrostEffect frost = Camera.main.GetComponent<FrostEffect>();
        Assert.Equal(0.5f, Time.timeScale);
        // Halving time also halves the physics step, from 0.02 to 0.01.
        Assert.Equal(0.01f, Time.fixedDeltaTime, 5);
        Assert.True(frost.enabled);
        Run(0.5f);
        Assert.InRange(frost.FrostAmount, 0.1f, 0.111f);
        // Time stays halved at 8.9 seconds and is restored by 9.2, bracketing 9 seconds; this fits
        // four and a half seconds of halved game time.
        Run(8.4f);
        Assert.Equal(0.5f, Time.timeScale);
        Run(0.3f);
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(0.02f, Time.fixedDeltaTime);
        Assert.False(frost.enabled);
        Assert.Equal(0, frost.FrostAmount);
    }

    [Fact]
    public void Job08_SativaStopsNormalSpawningForBurstsFromBothSides()
    {
        StartRound("6");
        GM.life = 100;
        Run(2.1f);
        Cut(Spawn(Spawner.sativaPrefab, 0, 0));
        bool fromSides = false;
        bool stopped = false;
        for (float t = 0; t < 6.8f; t += Step)
        {
            Engine.Frame(Step);
            // Buds with |x| over 8.5 come from beyond the screen edges, and a stopped progress
            // flag shows normal spawning was paused.
            fromSides |= Object.FindObjectsOfType<Fruit>().Any(f => System.Math.Abs(f.transform.position.x) > 8.5f);
            stopped |= !Spawner.isProgressRunning;
            Assert.True(GM.Sativa && Obj("SativaPS").activeSelf);
        }
        Assert.True(fromSides && stopped);
        Run(0.3f);
        Assert.False(GM.Sativa || Obj("SativaPS").activeSelf);
        Assert.True(Spawner.isProgressRunning);
    }

    [Fact]
    public void Job09_DoublePointsDoubleTheJarWeightForSevenSecondsWithABlinkingLabel()
    {
        QuietRound();
        Cut(Spawn(Spawner.doublePointsPrefab, 0, 0));
        Assert.True(GM.DoublePoints && Obj("DoublePS1").activeSelf);
        bool shown = false;
        bool hidden = false;
        for (float t = 0; t < 3; t += Step)
        {
            Engine.Frame(Step);
            shown |= Obj("DoubleText").GetComponent<TextMeshProUGUI>().enabled;
            hidden |= !Obj("DoubleText").GetComponent<TextMeshProUGUI>().enabled;
        }
        Assert.True(shown && hidden);
        // Under double points one AddWeight adds 1; after the effect ends another adds 0.5, giving
        // 1 + 0.5 = 1.5.
        WeightScript.AddWeight();
        Assert.Equal(1, WeightScript.weight);
        Run(4);
        Assert.False(GM.DoublePoints || Obj("DoublePS1").activeSelf || Obj("DoubleText").GetComponent<TextMeshProUGUI>().enabled);
        WeightScript.AddWeight();
        Assert.Equal(1.5f, WeightScript.weight);
    }

    [Fact]
    public void Job09_PowerUpsLastAsLongInTimedMode()
    {
        QuietRound(0, "Timed");
        Cut(Spawn(Spawner.doublePointsPrefab, 0, 0));
        Run(6.5f);
        // In timed mode double points are still on at 6.5 seconds.
        Assert.True(GM.DoublePoints);
    }

    [Fact]
    public void Job10_Bud2SpecialCutStartsAGravityZoneThatPullsBuds()
    {
        QuietRound(1);
        // Up to 60 buds are cut, because the loop expects only some cuts to start the gravity
        // zone.
        for (int i = 0; i < 60 && !GM.PS4happend; i++)
        {
            Cut(Spawn(spawner.MyFruit[0], 0, 1));
        }
        GameObject zone = GameObject.Find("Gravity(Clone)");
        Assert.NotNull(zone);
        GameObject bud = Spawn(spawner.MyFruit[1], zone.transform.position.x + 1.5f, zone.transform.position.y - 1);
        Engine.Frame(Step);
        Assert.Equal(0, bud.GetComponent<Rigidbody2D>().gravityScale);
        Run(0.2f);
        // With its gravity off, a bud 1.5 units to the side ends up within 0.5 of the zone after
        // 0.2 seconds.
        Assert.True(Vector3.Distance(bud.transform.position, zone.transform.position) < 0.5f);
        Rigidbody2D freeze = Spawn(Spawner.freezePrefab, zone.transform.position.x - 1.5f, zone.transform.position.y - 1).GetComponent<Rigidbody2D>();
        Engine.Frame(Step);
        Assert.Equal(0, freeze.gravityScale);
        Player.RunUntil(() => !GM.PS4happend, 8, "end of the pull");
        Engine.Frame(Step);
        // Pickups are pulled too, and get gravity 1 back once the pull ends.
        Assert.Equal(1, freeze.gravityScale);
    }

    [Fact]
    public void Job10_Bud3BouncesOnceAfterFalling()
    {
        QuietRound(2);
        GM.life = 100;
        GameObject bud = Spawn(spawner.MyFruit[0], 0, -3.9f);
        Player.RunUntil(() => !bud.transform.GetChild(0).gameObject.activeSelf, 5, "bounce");
        // The bounce switches child 0 off and throws the bud upward faster than 10.
        Assert.True(bud.GetComponent<Rigidbody2D>().velocity.y > 10);
        Assert.NotNull(GameObject.Find("BudSparkPS(Clone)"));
    }

    [Fact]
    public void Job10_Bud4HoversASecondAtItsPeakThenFalls()
    {
        QuietRound(3);
        GameObject bud = Spawn(spawner.MyFruit[0], 0, -3);
        Rigidbody2D rb = bud.GetComponent<Rigidbody2D>();
        Player.RunUntil(() => rb.gravityScale == 0, 3, "hover");
        Vector3 peak = bud.transform.position;
        Run(0.9f);
        // The bud stays exactly at its peak for 0.9 seconds; by 1.1 its gravity is back and child
        // 0 is off.
        Assert.Equal(peak, bud.transform.position);
        Run(0.2f);
        Assert.Equal(1, rb.gravityScale);
        Assert.False(bud.transform.GetChild(0).gameObject.activeSelf);
    }

    [Fact]
    public void Job10_Bud5SpecialCutCutsTheBudsInReachOfItsPot2PSParticlesOnce()
    {
        QuietRound(4);
        GameObject[] buds = new GameObject[0];
        int before = 0;
        for (int i = 0; i < 60 && GameObject.Find("Pot2PS(Clone)") == null; i++)
        {
            foreach (GameObject bud in buds)
            {
                // Buds left from a try that did not trigger are destroyed so that only the last
                // three count.
                Object.Destroy(bud);
            }
            before = PlayerPrefs.GetInt("CutedBuds");
            buds = new[] { Spawn(spawner.MyFruit[0], -1, 1), Spawn(spawner.MyFruit[1], 1, 1), Spawn(spawner.MyFruit[2], 0, 1) };
            Cut(buds[2]);
        }
        Run(0.1f);
        // The count recorded before the triggering cut grows by 3: the cut bud plus the two in
        // reach.
        Assert.Equal(before + 3, PlayerPrefs.GetInt("CutedBuds"));
        Assert.True(buds[0] == null && buds[1] == null);
    }

    [Fact]
    public void Job10_Bud6IsCutByTheMindControlStrike()
    {
        StartRound("1", 5);
        GM.life = 100;
        GameObject bud = null;
        Player.RunUntil(() =>
        {
            // A new bud is placed whenever the last one is gone or has dropped below y = -3, so a
            // target is always there for the strike.
            if (bud == null || bud.transform.position.y < -3)
            {
                bud = Object.Instantiate(spawner.MyFruit[0], new Vector3(6, -1, 0), Quaternion.identity);
            }
            return GameObject.Find("MindControlPS(Clone)") != null;
        }, 9, "strike");
        Engine.Frame(Step);
        Assert.True(PlayerPrefs.GetInt("CutedBuds") >= 1);
    }

    [Fact]
    public void Job11_PiecesDriftIntoTheJarAndEveryFiveOfWeightAddFivePoints()
    {
        QuietRound();
        Spawn(Bud().fruitSlicedPrefab, 2, -1.5f);
        Run(2);
        // One piece adds 0.5 weight and lights the first two jar buds.
        Assert.Equal(0.5f, WeightScript.weight);
        Assert.True(Obj("JarBud0").activeSelf && Obj("JarBud1").activeSelf && !Obj("JarBud2").activeSelf);
        // 4.5 plus one more piece reaches 5, which pays 5 points and resets the weight and the jar
        // display.
        WeightScript.weight = 4.5f;
        Spawn(Bud().fruitSlicedPrefab, -3, -1.5f);
        Run(2);
        Assert.Equal(5, GM.points);
        Assert.Equal(0, WeightScript.weight);
        Assert.Equal("0", Obj("Scale").GetComponent<TextMeshPro>().text);
        Assert.False(Obj("JarBud0").activeSelf);
        Assert.Equal("5G", Text("ScoreJar"));
        GM.points = 20;
        Engine.Frame(Step);
        // At 20 points the score jar shows its first bud but not its second.
        Assert.True(Obj("ScoreJarBud1").activeSelf && !Obj("ScoreJarBud2").activeSelf);
    }

    [Fact]
    public void Job12_HugeBudCountsHitsShrinksAndBurstsAfterThreeSeconds()
    {
        QuietRound();
        GameObject huge = Spawn(spawner.Huge, 0, -2);
        Vector3 size = huge.transform.localScale;
        Cut(huge);
        Cut(huge);
        Vector3 pinned = huge.transform.position;
        Run(0.2f);
        Assert.Equal("+2", GameObject.Find("HugeBudLabel(Clone)").GetComponent<TextMeshProUGUI>().text);
        // Each hit scales the bud by 0.97, so two hits give size × 0.97 × 0.97, while its position
        // stays pinned.
        Assert.Equal(size.x * 0.97f * 0.97f, huge.transform.localScale.x, 4);
        Assert.Equal(pinned, huge.transform.position);
        Assert.True(GM.hitinghugebutz);
        Assert.True(Camera.main.orthographicSize < 5);
        // Hitting the bud zooms the camera below size 5 and centers it on the bud's x.
        Assert.Equal(pinned.x, Camera.main.transform.position.x, 4);
        Run(2.9f);
        Assert.True(huge == null);
        Assert.NotNull(GameObject.Find("HugeParts1(Clone)"));
        // About 3 seconds after the hits the bud bursts, and the camera goes back to size 5 at (0,
        // 0, -10); the round ends 0.2 seconds later.
        Assert.Equal(5, Camera.main.orthographicSize);
        Assert.Equal(new Vector3(0, 0, -10), Camera.main.transform.position);
        Run(0.2f);
        Assert.True(GM.endgame);
    }

    [Fact]
    public void Job12_HugeBudFallingOutEndsTheRound()
    {
        QuietRound();
        GameObject huge = Spawn(spawner.Huge, 0, 0);
        huge.transform.position = new Vector3(0, -9.99f, 0);
        huge.GetComponent<Rigidbody2D>().velocity = new Vector2(0, -5);
        // A huge bud below the screen and still falling ends the round within one frame and is
        // removed.
        Engine.Frame(Step);
        Assert.True(GM.endgame);
        Assert.Empty(Object.FindObjectsOfType<HugeWeedScript>());
    }

    /// <summary>
    /// Forces the end of a round with chosen results. Points are static, but combo count and best
    /// combo sit on the GM instance, which is why the scene's GM is looked up.
    /// </summary>
    static GM EndRound(float points, int combos, int best)
    {
        GM gm = Object.FindObjectOfType<GM>();
        GM.points = points;
        gm.comboAmountI = combos;
        gm.comboBonusI = best;
        GM.amountBudsForLevel = 0;
        GM.endgame = true;
        return gm;
    }

    [Fact]
    public void Job13_EndOfRoundShowsLabelsPaysCountsAndContinuesToTheMap()
    {
        PlayerPrefs.SetInt("lvlO", 1);
        QuietRound();
        EndRound(10, 2, 4);
        Run(0.55f);
        Assert.Equal("SCORE: 10", GameObject.Find("ScoreLabel(Clone)").GetComponent<TextMeshProUGUI>().text);
        Assert.Null(GameObject.Find("CombosLabel(Clone)"));
        Run(0.5f);
        // The labels come 0.5 seconds apart. Two combos give "COMBOS: 10" and a best of 4 gives
        // "BEST COMBO: 20"; the expected total 40 is 10 + 10 + 20, and the expected money is 8.
        Assert.Equal("COMBOS: 10", GameObject.Find("CombosLabel(Clone)").GetComponent<TextMeshProUGUI>().text);
        Run(0.5f);
        Assert.Equal("BEST COMBO: 20", GameObject.Find("BestComboLabel(Clone)").GetComponent<TextMeshProUGUI>().text);
        Run(0.5f);
        Assert.NotNull(GameObject.Find("FinalScoreLabel(Clone)"));
        Assert.Equal(8, PlayerPrefs.GetInt("Money"));
        Assert.Equal(40, PlayerPrefs.GetFloat("StoryHighScore"));
        // Winning the open level moves "lvlO" from 1 to 2 and saves 3 under the level's own key
        // "1".
        Assert.Equal(2, PlayerPrefs.GetInt("lvlO"));
        Assert.Equal(3, PlayerPrefs.GetInt("1"));
        Assert.True(FaceScript.wonLevel);
        Assert.Equal(0, Advertisement.shownCount);
        Player.RunUntil(() => GameObject.Find("Continue(Clone)") != null, 3, "Continue");
        Assert.Equal(40, GM.points);
        Assert.Equal("40G", Text("ScoreJar"));
        Assert.True(Scenes.Press("Continue(Clone)"));
        Engine.Frame(Step);
        Assert.Equal("farm", Player.Scene);
    }

    [Fact]
    public void Job13_ReplayUnlocksNothingAndEveryThirdWinTriesAnAd()
    {
        PlayerPrefs.SetInt("AdTime", 2);
        QuietRound();
        PlayerPrefs.SetInt("lvlO", 5);
        EndRound(0, 0, 0);
        Run(0.1f);
        // With "lvlO" already at 5, the win leaves it there, and with "AdTime" at 2 one ad is
        // shown.
        Assert.Equal(5, PlayerPrefs.GetInt("lvlO"));
        Assert.Equal(1, Advertisement.shownCount);
    }

    [Fact]
    public void Job13_RichPlayerAtProgressSevenContinuesToTheMenu()
    {
        PlayerPrefs.SetInt("Money", 60);
        QuietRound();
        EndRound(0, 0, 0);
        Player.RunUntil(() => GameObject.Find("Continue(Clone)") != null, 5, "Continue");
        Scenes.Press("Continue(Clone)");
        Engine.Frame(Step);
        // A second frame follows the press before the scene is checked; entering the menu moves
        // Progress to 9.
        Engine.Frame(0.02f);
        Assert.Equal("Menu", Player.Scene);
        Assert.Equal(9, PlayerPrefs.GetInt("Progress"));
    }

    [Fact]
    public void Job13_TimedRoundEndsAtZeroWithAHighScoreAndNoMoney()
    {
        StartRound("Timed");
        EndRound(50, 0, 0);
        // The timer is set just above zero so that the round ends through the timer path.
        GM.GM2Timer = 0.01f;
        Run(2.6f);
        Assert.Equal(50, PlayerPrefs.GetFloat("TimedHighScore"));
        Assert.Equal(0, PlayerPrefs.GetInt("Money"));
        // A timed round writes only the timed high score, with no money and no story score.
        Assert.Equal(0, PlayerPrefs.GetFloat("StoryHighScore"));
    }
}
