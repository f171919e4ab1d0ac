using System.Collections.Generic;
using TMPro;
using UnityEngine;
using Xunit;

public class MapTests : GameTest
{
    /// <summary>
    /// Progress 7 marks the tutorial as done; without it the map opens at tutorial step 1 and hides
    /// its controls (Job18). Stage is the first level of the shown page, so 1 shows levels 1 to 6
    /// and 7 shows 7 to 12. Load also runs one frame.
    /// </summary>
    static void LoadMap(int stage = 1)
    {
        PlayerPrefs.SetInt("Progress", 7);
        PlayerPrefs.SetInt("Stage", stage);
        Load("farm");
    }

    /// <summary>
    /// Level buttons are named by their number alone, so level 7 is the object "7".
    /// </summary>
    static bool Shown(int level)
    {
        return Obj("" + level).activeSelf;
    }

    [Fact]
    public void Job14_MapShowsMoneyMusicLocksFaceStageAndItsLevels()
    {
        PlayerPrefs.SetInt("Money", 120);
        PlayerPrefs.SetInt("Music", 2);
        // Power2 at 2 counts as unlocked here: the lock on Cube (10) is hidden, while Cube (9),
        // whose Power1 key is unset, keeps its lock.
        PlayerPrefs.SetInt("Power2", 2);
        LoadMap(7);
        Engine.Frame(Step);
        Assert.Equal("Money :120$", Text("FarmMoney"));
        Assert.False(Obj("FarmMusic").activeSelf);
        Assert.False(Obj("Cube (10)").transform.Find("lock").gameObject.activeSelf);
        Assert.True(Obj("Cube (9)").transform.Find("lock").gameObject.activeSelf);
        Assert.False(Obj("Face").activeSelf);
        // Stage 7 is the second page of six: (7 - 1) / 6 + 1 = 2. That gives "Stage 2" and the
        // marker with index 1.
        Assert.Equal("Stage 2", Text("StageText"));
        Assert.True(Obj("StageMarker1").activeSelf && !Obj("StageMarker0").activeSelf);
        Assert.True(Shown(7) && Shown(12) && !Shown(1) && !Shown(6));
        // Setting faceTime and Music 1 after the load shows Face and FarmMusic one frame later,
        // without a reload.
        FaceScript.faceTime = true;
        PlayerPrefs.SetInt("Music", 1);
        Engine.Frame(Step);
        Assert.True(Obj("Face").activeSelf && Obj("FarmMusic").activeSelf);
    }

    [Fact]
    public void Job14_MapWithoutAStageSaysTraining()
    {
        // With Stage 0 the map shows "Training" and the third marker (index 2) instead of a page
        // number.
        LoadMap(0);
        Assert.Equal("Training", Text("StageText"));
        Assert.False(Obj("StageMarker0").activeSelf || Obj("StageMarker1").activeSelf);
        Assert.True(Obj("StageMarker2").activeSelf);
    }

    [Fact]
    public void Job15_ArrowsPageBySixWithinBoundsAndBackGoesToTheMenu()
    {
        // lvlO 13 opens levels up to 13, and lvl13 at 3 makes all three of its stars show.
        PlayerPrefs.SetInt("lvlO", 13);
        PlayerPrefs.SetInt("lvl13", 3);
        LoadMap();
        // Each right arrow adds six to Stage: 1 to 7, then 7 to 13, whose page is levels 13 to 18.
        // Level 14 reads "Locked" because it is past lvlO.
        Click("RightButton");
        Assert.Equal(7, PlayerPrefs.GetInt("Stage"));
        Assert.True(Shown(7) && !Shown(1));
        Click("RightButton");
        Assert.True(Shown(13) && Shown(18) && !Shown(12) && !Shown(19));
        Assert.Equal("Level 13", Text("Title13"));
        Assert.Equal("Locked", Text("Title14"));
        Assert.True(Obj("Star13_2").activeSelf);
        // Three left clicks from 13 go to 7, then 1, and then stay at 1, so the lower bound holds.
        Click("LeftButton");
        Click("LeftButton");
        Click("LeftButton");
        Assert.Equal(1, PlayerPrefs.GetInt("Stage"));
        Assert.True(Shown(1) && !Shown(7));
        // From 55 the right arrow leaves Stage unchanged, so paging stops at an upper bound.
        PlayerPrefs.SetInt("Stage", 55);
        Click("RightButton");
        Assert.Equal(55, PlayerPrefs.GetInt("Stage"));
        Click("Back");
        Assert.Equal("Menu", Player.Scene);
    }

    [Fact]
    public void Job15_PowerCubesSelectOnlyUnlockedPowers()
    {
        LoadMap();
        // Without Power1 the click on Cube (9) selects nothing, and the cube is black right after
        // the click.
        Click("Cube (9)");
        Assert.Equal(0, PlayerPrefs.GetInt("myPower"));
        Assert.Equal(Color.black, Obj("Cube (9)").GetComponent<Renderer>().material.color);
        // After Power1 is set to 2, one frame passes so the map sees the key before Cube (9) is
        // clicked again.
        PlayerPrefs.SetInt("Power1", 2);
        Engine.Frame(Step);
        Click("Cube (9)");
        Assert.Equal(1, PlayerPrefs.GetInt("myPower"));
        Click("Cube (8)");
        Assert.Equal(0, PlayerPrefs.GetInt("myPower"));
        // Once Cube (8) takes the selection back to power 0, Cube (9) is white.
        Assert.Equal(Color.white, Obj("Cube (9)").GetComponent<Renderer>().material.color);
        FarmButtons buttons = Obj("Back").GetComponent<FarmButtons>();
        System.Action[] setPower = { buttons.SetPower1, buttons.SetPower2, buttons.SetPower3, buttons.SetPower4, buttons.SetPower5, buttons.SetPower6 };
        // The loop counts down so that the first press, PowerButton6, must change myPower away
        // from its default 0. Counting up, the first press would pass without doing anything.
        // Setting 9 before each direct SetPower call proves that the call itself writes the index.
        for (int i = 5; i >= 0; i--)
        {
            Assert.True(Scenes.Press("PowerButton" + (i + 1)));
            Assert.Equal(i, PlayerPrefs.GetInt("myPower"));
            PlayerPrefs.SetInt("myPower", 9);
            setPower[i]();
            Assert.Equal(i, PlayerPrefs.GetInt("myPower"));
        }
    }

    [Fact]
    public void Job15_PressedLevelButtonTurnsRed()
    {
        LoadMap();
        // The material is taken before the click, because the click goes on to the main scene.
        Material material = Obj("1").GetComponent<Renderer>().material;
        Click("1");
        Assert.Equal(Color.red, material.color);
        Assert.Equal("main", Player.Scene);
    }

    [Fact]
    public void Job16_LevelsAboveTheOpenOneAreLockedAndStarsShowTheBestLives()
    {
        // lvlO 2 makes level 3 the first locked one: its title reads "Locked" in black and its
        // collider is off, so it can't be clicked. Level 2 stays open.
        PlayerPrefs.SetInt("lvlO", 2);
        PlayerPrefs.SetInt("lvl1", 2);
        LoadMap();
        Assert.Equal("Locked", Obj("Title3").GetComponent<TextMeshPro>().text);
        Assert.False(Obj("3").GetComponent<Collider>().enabled);
        Assert.Equal(Color.black, Obj("Title3").GetComponent<TextMeshPro>().color);
        Assert.Equal("Level 2", Obj("Title2").GetComponent<TextMeshPro>().text);
        Assert.True(Obj("2").GetComponent<Collider>().enabled);
        // lvl1 at 2 shows stars 0 and 1 of level 1. Level 2 has no saved result, so it shows none.
        Assert.True(Obj("Star1_0").activeSelf && Obj("Star1_1").activeSelf && !Obj("Star1_2").activeSelf);
        Assert.False(Obj("Star2_0").activeSelf);
    }

    [Fact]
    public void Job16_LivesOfTheLastRoundReplaceOnlyAWorseSavedResult()
    {
        // lastWonLevel names the level of the last round, and the key "1" holds the lives left in
        // it. Lives of 1 don't replace the saved 2.
        PlayerPrefs.SetInt("lvl1", 2);
        PlayerPrefs.SetInt("1", 1);
        GM.lastWonLevel = 1;
        LoadMap();
        Assert.Equal(2, PlayerPrefs.GetInt("lvl1"));
        // With 3 lives, two frames later the saved result rises to 3 and the third star shows.
        PlayerPrefs.SetInt("1", 3);
        Engine.Frame(Step);
        Engine.Frame(Step);
        Assert.Equal(3, PlayerPrefs.GetInt("lvl1"));
        Assert.True(Obj("Star1_2").activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("lvlO"));
    }

    [Fact]
    public void Job17_EachLevelShowsOnlyTheSelectedPower()
    {
        PlayerPrefs.SetInt("myPower", 3);
        LoadMap();
        // The selected power, 3, shows only the power object with suffix 3 on level 2; suffixes 0
        // and 4 stay hidden.
        Assert.True(Obj("Power2_3").activeSelf);
        Assert.False(Obj("Power2_0").activeSelf || Obj("Power2_4").activeSelf);
    }

    [Fact]
    public void Job18_TutorialStepsProgressFromOneToSeven()
    {
        // With no Progress key, the first load sets Progress to 1 and hides the map's controls
        // until the tutorial ends.
        Load("farm");
        Assert.Equal(1, PlayerPrefs.GetInt("Progress"));
        Assert.False(Obj("AllMyLevels").activeSelf || Obj("Back").activeSelf || Obj("RightButton").activeSelf || Obj("Timed").activeSelf);
        List<int> steps = new List<int> { 1 };
        List<string> sentences = new List<string>();
        bool bombWarning = false;
        // At step 4 the tutorial waits for TutorialBud to be clicked. Otherwise each finished
        // sentence is recorded and a click low on the screen moves on. Every new Progress value is
        // appended, so skipping or repeating a step fails the check at 957. The loop gives up
        // after 60 seconds.
        Player.RunUntil(() =>
        {
            if (PlayerPrefs.GetInt("Progress") == 4 && Obj("TutorialBud") != null && Obj("TutorialBud").activeSelf)
            {
                Click("TutorialBud");
            }
            else if (FaceScript.canContinue)
            {
                sentences.Add(Text("FaceText"));
                bombWarning |= Obj("TutorialBomb").activeSelf;
                Player.ClickAt(new Vector3(0, -2.5f, 0));
            }
            if (steps[steps.Count - 1] != PlayerPrefs.GetInt("Progress"))
            {
                steps.Add(PlayerPrefs.GetInt("Progress"));
            }
            return PlayerPrefs.GetInt("Progress") == 7;
        }, 60, "end of the tutorial");
        Assert.Equal(new[] { 1, 2, 3, 4, 5, 6, 7 }, steps);
        Assert.Equal("Hey Young PotHead", sentences[0]);
        Assert.Equal("Be carefull not to cut the flowerpot Seeds, They are BOMBISH!", sentences[sentences.Count - 1]);
        Assert.True(bombWarning);
        // When the tutorial ends, TutorialBud is gone from the scene, and a frame later the first
        // page of levels shows.
        Assert.True(Obj("TutorialBud") == null);
        Engine.Frame(Step);
        Assert.Equal(1, PlayerPrefs.GetInt("Stage"));
        Assert.True(Obj("AllMyLevels").activeSelf && Shown(1) && Shown(6) && !Shown(7));
        Assert.True(Obj("Back").activeSelf && Obj("RightButton").activeSelf && Obj("LeftButton").activeSelf && Obj("Timed").activeSelf);
        Assert.False(Obj("Face").activeSelf || Obj("TutorialBomb").activeSelf);
    }

    [Fact]
    public void Job18_TutorialWaitsForTheFaceToFinish()
    {
        Load("farm");
        // At 2.5 seconds the first sentence is still running, so the click changes nothing. At 2.8
        // seconds canContinue is set: the sentence ends between the two times.
        Run(2.5f);
        Player.ClickAt(new Vector3(0, -2.5f, 0));
        Assert.Equal(1, PlayerPrefs.GetInt("Progress"));
        Assert.Equal("Hey Young PotHead", Text("FaceText"));
        Run(0.3f);
        Assert.True(FaceScript.canContinue);
    }

    [Fact]
    public void Job19_WonLevelShowsStarsAndASentenceByLivesUntilAClick()
    {
        // With 2 lives, the won level plays StarAnimation2 and hides the levels while the face
        // speaks.
        GM.life = 2;
        FaceScript.wonLevel = true;
        FaceScript.faceTime = true;
        LoadMap();
        FaceScript face = Object.FindObjectOfType<FaceScript>();
        // The expected texts are indexed by whatSentanceLost, the index the face picked.
        string[] sentences = { "Very good!", "Only one lost, thats nice!", "I knew I should have hired you!", "I knew I should have hired you!", "Only one lost, thats nice!" };
        Assert.True(Obj("StarsAfterLevel").GetComponent<Animation>().IsPlaying("StarAnimation2"));
        Assert.False(Obj("AllMyLevels").activeSelf);
        Run(2);
        Assert.Equal(sentences[face.whatSentanceLost], Text("FaceText"));
        // A click ends the face scene: the stars and text hide, faceTime clears, the levels
        // return, and the text is emptied.
        Player.ClickAt(new Vector3(0, -2.5f, 0));
        Assert.False(Obj("StarsAfterLevel").activeSelf || Obj("FaceText").activeSelf || FaceScript.faceTime);
        Assert.True(Obj("AllMyLevels").activeSelf);
        Assert.Equal("", Text("FaceText"));
    }

    [Fact]
    public void Job19_LostLevelPlaysTheLostAnimationAndItsSentence()
    {
        // A lost round (died) sets lostTheLevel within 3 seconds and shows the lost sentence that
        // whatSentanceLost selects.
        FaceScript.died = true;
        FaceScript.faceTime = true;
        LoadMap();
        FaceScript face = Object.FindObjectOfType<FaceScript>();
        string[] sentences = { "you dont deserve to cut OUR BUDS!", "HOW HIGH ARE YOU?come on!", "You can do better then that!", "FKEJQEJRRKQE ur ruining everything!", "ur Wasting the WEEEED" };
        Assert.False(Obj("AllMyLevels").activeSelf);
        Run(3);
        Assert.True(FaceScript.lostTheLevel);
        Assert.Equal(sentences[face.whatSentanceLost], Text("FaceText"));
        Player.ClickAt(new Vector3(0, -2.5f, 0));
        Assert.False(Obj("FaceText").activeSelf || FaceScript.faceTime);
        Assert.True(Obj("AllMyLevels").activeSelf);
    }

    [Fact]
    public void Job20_DragAtTheBottomPansTheCameraWhichDriftsBackWhenReleased()
    {
        LoadMap();
        Transform camera = Camera.main.transform;
        // Height 100 lies low on the 1080-pixel screen set by GameTest. Dragging from x 1000 to
        // 800 moves the camera 0.3 to the right, which is 0.0015 units for each pixel, in the
        // direction opposite to the drag.
        Input.mousePosition = new Vector3(1000, 100, 0);
        Input.mouseHeld = true;
        Engine.Frame(Step);
        Input.mousePosition = new Vector3(800, 100, 0);
        Engine.Frame(Step);
        Assert.Equal(0.3f, camera.position.x, 3);
        // Higher up, at height 500, the same held drag no longer moves the camera.
        Input.mousePosition = new Vector3(800, 500, 0);
        Engine.Frame(Step);
        Assert.Equal(0.3f, camera.position.x, 3);
        // Once released, a camera at 36 or at -2 drifts back toward the middle at 10 units a
        // second, so one frame moves it by 10 * Step.
        Input.mouseHeld = false;
        camera.position = new Vector3(36, 0, -10);
        Engine.Frame(Step);
        Assert.Equal(36 - 10 * Step, camera.position.x, 3);
        camera.position = new Vector3(-2, 0, -10);
        Engine.Frame(Step);
        Assert.Equal(-2 + 10 * Step, camera.position.x, 3);
        camera.position = new Vector3(0, 1, -10);
        Camera.main.rect = new Rect(5, 5, 1, 1);
        camera.GetComponent<CameraFarmScript>().ResetCamera();
        Assert.Equal(new Rect(0, 0, 1, 1), Camera.main.rect);
        Camera.main.rect = new Rect(5, 5, 1, 1);
        // ResetCamera restores the full viewport on Camera.main even when run from a new object
        // that is not the camera.
        new GameObject().AddComponent<CameraFarmScript>().ResetCamera();
        Assert.Equal(new Rect(0, 0, 1, 1), Camera.main.rect);
    }

    [Fact]
    public void Job21_PowerStoreSignHidesTheLevelsAndShowsTheStore()
    {
        LoadMap();
        // The store sign hides the levels and the Timed button and shows PowerStore.
        Click("PowerStoreSign");
        Assert.False(Obj("AllMyLevels").activeSelf || Obj("Timed").activeSelf);
        Assert.True(Obj("PowerStore").activeSelf);
    }
}
