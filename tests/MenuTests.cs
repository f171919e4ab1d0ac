/*
 * Drives the Menu scene through button presses, clicks and timed frames, and checks the shop door,
 * power buying, the music switch, first-purchase help, achievements, scene changes, camera aspect,
 * the heart effects and the seconds label. Tests that depend on saved values seed PlayerPrefs
 * before LoadMenu, because the assertions expect the menu to act on what it finds when it loads. A
 * press is asserted through the bool Scenes.Press returns, and the tests expect false when a
 * button is blocked.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    /// <summary>
    /// Advances one 0.02 second frame after loading, so assertions see the menu after a frame has
    /// run rather than as loaded.
    /// </summary>
    static void LoadMenu()
    {
        Load("Menu");
        Engine.Frame(0.02f);
    }

    /// <summary>
    /// A button counts as clickable when its Image takes raycasts. While the shop is open, Upgrade
    /// and GoToWork stay active but stop taking raycasts, so Job22 checks this as well as
    /// activeSelf.
    /// </summary>
    static bool Clickable(string button)
    {
        return Obj(button).GetComponent<Image>().raycastTarget;
    }

    [Fact]
    public void Job22_ShopDoorOpensShowsPowersAndCloses()
    {
        LoadMenu();
        Assert.True(Scenes.Press("Upgrade"));
        // With nothing selected, the info panel shows the text of the free power.
        Assert.Equal("The Great Power Of Nothing", Text("PowerInfo"));
        Assert.True(Obj("WeedInfo").activeSelf && Obj("ShownBud5").activeSelf && Obj("ShopSmoke6").activeSelf && Obj("PowerSelected").activeSelf);
        Assert.False(Obj("MusicButton").activeSelf || Clickable("Upgrade") || Clickable("GoToWork"));
        Run(2);
        // After 2 seconds the door has slid open to about x = 8; the closing check at the end
        // expects it back near -0.55.
        Assert.InRange(Obj("Door").transform.position.x, 7.9f, 8.01f);
        Assert.True(Scenes.Press("CloseDoor"));
        // Closing hides the info and smoke at once, while ShownBud0 only appears a second later
        // and goes away by 1.2 seconds.
        Assert.False(Obj("WeedInfo").activeSelf || Obj("ShopSmoke0").activeSelf);
        Run(1);
        Assert.True(Obj("ShownBud0").activeSelf);
        Run(0.2f);
        Assert.False(Obj("ShownBud0").activeSelf);
        Assert.True(Clickable("Upgrade") && Obj("MusicButton").activeSelf);
        Run(1);
        Assert.InRange(Obj("Door").transform.position.x, -0.61f, -0.5f);
    }

    [Fact]
    public void Job22_PowersBuyOnlyWithMoreMoneyThanThePrice()
    {
        // 50 money against a price of 50 must not buy, so buying needs strictly more money than
        // the price.
        PlayerPrefs.SetInt("Money", 50);
        LoadMenu();
        Scenes.Press("Upgrade");
        Scenes.Press("Power2");
        Assert.Equal("Create a Gravity zone which all the weed is attracted to \nCost:50$", Text("PowerInfo"));
        Assert.True(Scenes.Press("BuyPower"));
        // The first bought power is saved under "Power1" and holds 2, the number of the button
        // pressed, so "Power" + p is stored under key p - 1.
        Assert.False(PlayerPrefs.HasKey("Power1"));
        PlayerPrefs.SetInt("Money", 51);
        Scenes.Press("BuyPower");
        Assert.Equal(2, PlayerPrefs.GetInt("Power1"));
        // 51 - 50 leaves 1, and the Buy button hides once the power is owned.
        Assert.Equal(1, PlayerPrefs.GetInt("Money"));
        Assert.False(Obj("BuyPower").activeSelf);
        Scenes.Press("Power2");
        // An owned power's text drops the "\nCost" line.
        Assert.Equal("Create a Gravity zone which all the weed is attracted to", Text("PowerInfo"));
        string[] prices = { "300$", "600$", "1000$", "1500$" };
        for (int p = 3; p <= 6; p++)
        {
            // Money is topped up to 1501 before each buy; after the last one, priced 1500, exactly
            // 1 is left.
            PlayerPrefs.SetInt("Money", 1501);
            Scenes.Press("Power" + p);
            Assert.EndsWith(prices[p - 3], Text("PowerInfo"));
            Scenes.Press("BuyPower");
            Assert.True(PlayerPrefs.HasKey("Power" + (p - 1)));
        }
        Assert.Equal(1, PlayerPrefs.GetInt("Money"));
        // WeedBuy is active once every power is bought, and pressing it hides it.
        Assert.True(Obj("WeedBuy").activeSelf);
        Scenes.Press("WeedBuy");
        Assert.False(Obj("WeedBuy").activeSelf);
    }

    [Fact]
    public void Job23_MusicSwitchFlipsTheSavedMusicThatEveryScreenFollows()
    {
        LoadMenu();
        Assert.Equal("Music:On", Text("MusicLabel"));
        Scenes.Press("MusicButton");
        Engine.Frame(0.02f);
        // The switch stores 2 in "Music" for off; the round scene reads it too.
        Assert.Equal(2, PlayerPrefs.GetInt("Music"));
        Assert.Equal("Music:Off", Text("MusicLabel"));
        Assert.False(Obj("Music").activeSelf);
        StartRound("1");
        Assert.False(Obj("MainMusic").activeSelf);
        // Setting the key back to 1 in the middle of a round turns MainMusic on after a single
        // frame, so the round checks the key each frame rather than only at start.
        PlayerPrefs.SetInt("Music", 1);
        Engine.Frame(Step);
        Assert.True(Obj("MainMusic").activeSelf);
    }

    [Fact]
    public void Job24_FirstPurchaseHelpPromptsThenOpensTheShopOnTheFirstPaidPower()
    {
        // Progress 8 is the step that triggers the help; loading the menu moves it to 9.
        PlayerPrefs.SetInt("Progress", 8);
        LoadMenu();
        Assert.Equal(9, PlayerPrefs.GetInt("Progress"));
        Assert.True(Obj("FaceHelp").activeSelf);
        Assert.True(Obj("FaceHelp").GetComponent<Animation>().IsPlaying("BuyFirstItem"));
        // The prompt stays hidden at 2.9 seconds and is shown by 3.1.
        Run(2.9f);
        Assert.False(Obj("BuyPrompt").activeSelf);
        Run(0.2f);
        Assert.True(Obj("BuyPrompt").activeSelf);
        // A click at (0, -3, 0) answers the prompt. It opens the shop with the first paid power
        // selected and hides both the prompt and the face.
        ClickBetweenSteps(new Vector3(0, -3, 0));
        Engine.Frame(Step);
        Assert.StartsWith("Create a Gravity zone", Text("PowerInfo"));
        Assert.True(Obj("BuyPower").activeSelf && Object.FindObjectOfType<FruitMenuScript>().moveDoor);
        Assert.False(Obj("BuyPrompt").activeSelf || Obj("FaceHelp").activeSelf);
    }

    [Fact]
    public void Job25_AchievementsUnlockFromStatsAndShowTheirTitleWhenPressed()
    {
        // Stats are seeded before load so the achievements unlock during load. The bool table
        // lists which of the ten achievement objects are expected to be active for these values.
        PlayerPrefs.SetInt("HighCombo", 6);
        PlayerPrefs.SetInt("CutedBuds", 150);
        PlayerPrefs.SetFloat("StoryHighScore", 600);
        PlayerPrefs.SetInt("Power5", 2);
        LoadMenu();
        AchievementScript achievements = Object.FindObjectOfType<AchievementScript>();
        bool[] unlocked = { true, false, false, true, false, true, true, false, true, true };
        for (int i = 0; i < 10; i++)
        {
            Assert.Equal(unlocked[i], achievements.Achivements[i].activeSelf);
        }
        Assert.True(Scenes.Press("TestUrSkillsUI"));
        Assert.True(FruitMenuScript.isOpen && Obj("TestUrSkillsBack").activeSelf);
        // While the achievements panel is open, presses on the shop and work buttons are expected
        // to fail.
        Assert.False(Scenes.Press("Upgrade") || Scenes.Press("GoToWork"));
        // The object name ends with a space, and the lookup needs it as written.
        Vector3 home = Obj("Zippo Lighter ").transform.position;
        ClickBetweenSteps(home);
        Assert.Equal("Combo Master \n 5 Combo!", Text("AchievementTitle"));
        // Clicking the lighter shows its title and moves it to a fixed local position; a click
        // elsewhere clears the title and returns it to its saved world position.
        Assert.Equal(new Vector3(10.21f, 0.22f, -6.23f), Obj("Zippo Lighter ").transform.localPosition);
        Assert.True(Obj("AchievementCover").activeSelf);
        Player.ClickAt(new Vector3(0, -3, 0));
        Assert.Equal("", Text("AchievementTitle"));
        Assert.Equal(home, Obj("Zippo Lighter ").transform.position);
        Assert.False(Obj("AchievementCover").activeSelf);
        Assert.True(Scenes.Press("TestUrSkillsBack"));
        Assert.False(FruitMenuScript.isOpen || Obj("TestUrSkillsBack").activeSelf);
        // Once the panel is closed, both buttons respond again, and Upgrade sets moveDoor.
        Assert.True(Scenes.Press("GoToWork") && Scenes.Press("Upgrade"));
        Assert.True(Object.FindObjectOfType<FruitMenuScript>().moveDoor);
    }

    [Fact]
    public void Job26_GoToWorkPlaysItsAnimationThenLoadsTheMap()
    {
        LoadMenu();
        Scenes.Press("GoToWork");
        Assert.True(Obj("FruitMenu").GetComponent<Animation>().IsPlaying("GoToWorkAnimation"));
        // The scene is still Menu at 0.9 seconds and is farm by 1.1, so the load waits about a
        // second for the animation.
        Run(0.9f);
        Assert.Equal("Menu", Player.Scene);
        Run(0.2f);
        Assert.Equal("farm", Player.Scene);
    }

    [Fact]
    public void Job27_MenuScriptCreatesHighScoreKeysAndLoadsMainAfterASecond()
    {
        // The round's spawner starts from the last level clicked, so a level is played first.
        StartRound("1");
        // Loading the menu creates both high score keys when they are absent.
        LoadMenu();
        Assert.True(PlayerPrefs.HasKey("HighScoreClassic") && PlayerPrefs.HasKey("HighScoreArcade"));
        MenuScript.changeToMain = true;
        // The switch to main happens between 0.95 and 1.05 seconds after changeToMain is set; the
        // check that GM and spawner exist confirms a playable round was loaded.
        Run(0.95f);
        Assert.Equal("Menu", Player.Scene);
        Run(0.1f);
        Assert.Equal("main", Player.Scene);
        Assert.True(Object.FindObjectOfType<GM>() != null && Object.FindObjectOfType<spawner>() != null);
    }

    [Fact]
    public void Job28_CameraAspectIsForcedToSixteenByNine()
    {
        // A square 1000 by 1000 screen still gives a 16:9 camera aspect, so the aspect is set
        // without regard to the screen size.
        Screen.width = 1000;
        Screen.height = 1000;
        LoadMenu();
        Assert.Equal(16f / 9f, Camera.main.aspect);
    }

    [Fact]
    public void Job29_HeartFireAndSmokeFollowTheirAnimationEvents()
    {
        LoadMenu();
        // The expected timeline is fire on at 0.5 seconds, smoke added by 1.0, fire gone by 2.0
        // and smoke gone by 2.5.
        Run(0.5f);
        Assert.True(Obj("HeartFire").activeSelf);
        Assert.False(Obj("HeartSmoke").activeSelf);
        Run(0.5f);
        Assert.True(Obj("HeartSmoke").activeSelf);
        Run(1);
        Assert.False(Obj("HeartFire").activeSelf);
        Assert.True(Obj("HeartSmoke").activeSelf);
        Run(0.5f);
        Assert.False(Obj("HeartSmoke").activeSelf);
    }

    [Fact]
    public void Job30_SecondsCountFromOneToSixtyThenStartOver()
    {
        // Uses Load directly so that no extra frame is counted before the loop.
        Load("Menu");
        for (int i = 1; i <= 61; i++)
        {
            // The label follows the number of frames here, not elapsed time: three frames of 0.03
            // seconds give "03", frame 60 gives "60" and frame 61 wraps to "01".
            Engine.Frame(0.03f);
            if (i == 3 || i == 60 || i == 61)
            {
                Assert.Equal(i == 3 ? "03" : i == 60 ? "60" : "01", Text("SecondsLabel"));
            }
        }
    }
}
