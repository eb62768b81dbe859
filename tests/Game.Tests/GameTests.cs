// Each test builds its scenes with the example's Scenes, as the program does, presses buttons by
// their method names, sends triggers, runs frames and checks what the game's scripts did.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Console output and PlayerPrefs are shared by every test, so the assembly attribute above turns
/// off parallel runs that would mix their logs and saved keys.
/// </summary>
public class GameTests : IDisposable
{
    // Stars to win each level, 1.1 to 3.20.
    static readonly int[] Stars =
    {
        3, 3, 4, 4, 4, 4, 4, 4, 4, 6, 6, 6, 6, 8, 8, 8, 8, 8, 8, 4,
        4, 4, 6, 6, 5, 7, 5, 11, 9, 10, 8, 7, 5, 5, 11, 11, 12, 12, 20, 19,
        9, 10, 10, 14, 14, 10, 10, 10, 10, 10, 10, 10, 9, 9, 9, 9, 8, 7, 9, 11,
    };

    // The ad each level's next-level button shows: i interstitial, r reward-based, - none.
    const string NextLevelAds = "---i---i-i--i---i--i" + "-i--i--i--i--ir--i-i" + "-i-i--i---i--i-iiiir";

    readonly TextWriter stdout = Console.Out;
    /// <summary>
    /// Console output is redirected here so that Count can check which events the game's scripts
    /// logged.
    /// </summary>
    readonly StringWriter log = new StringWriter();

    /// <summary>
    /// xUnit builds a new instance for each test, so every test starts with no saved keys and an
    /// empty log.
    /// </summary>
    public GameTests()
    {
        PlayerPrefs.DeleteAll();
        Console.SetOut(log);
    }

    /// <summary>
    /// Puts back the console writer saved at construction, so later output is not caught in this
    /// test's log.
    /// </summary>
    public void Dispose() => Console.SetOut(stdout);

    // Starts the game afresh on the scene (what was saved stays) and plays the events.
    void Open(string scene, params string[] events)
    {
        // Only the log is cleared; saved keys carry over, so a later Open sees what an earlier one
        // won. Counts taken after Open and any Do calls cover everything since this clear.
        log.GetStringBuilder().Clear();
        Scenes.Start(scene);
        Do(events);
    }

    static void Do(params string[] events)
    {
        foreach (string evt in events) Scenes.Play(evt);
    }

    static string[] Repeat(string evt, int times) => Enumerable.Repeat(evt, times).ToArray();

    /// <summary>
    /// Matches whole lines only, after trimming a trailing '\r' so Windows line endings still
    /// match; a line that merely contains the text is not counted.
    /// </summary>
    int Count(string line) => log.ToString().Split('\n').Count(l => l.TrimEnd('\r') == line);

    static string Scene => SceneManager.GetActiveScene().name;

    /// <summary>
    /// Uses activeSelf, so an object counts as shown even when a parent is inactive.
    /// </summary>
    static bool Shown(string name) => Scenes.Named(name).activeSelf;

    static int Saved(string key) => PlayerPrefs.GetInt(key);

    /// <summary>
    /// Levels are numbered 1 to 60 overall, 20 per world: n = 21 gives (20/20+1).(20%20+1) =
    /// Level_2.1, n = 60 gives Level_3.20, and 61, the level after the last, maps to Home.
    /// </summary>
    static string LevelName(int n) => n > 60 ? "Home" : "Level_" + ((n - 1) / 20 + 1) + "." + ((n - 1) % 20 + 1);

    // How far the named object turns about z while the events play, in degrees.
    static float Turned(string name, params string[] events)
    {
        float before = Scenes.Named(name).transform.eulerAngles.z;
        Do(events);
        float turned = Scenes.Named(name).transform.eulerAngles.z - before;
        // Brings the difference into the range -180 to 180 so a turn across 0 reads correctly:
        // from 355 to 5 the raw difference is -350, which becomes +10.
        return turned > 180 ? turned - 360 : turned < -180 ? turned + 360 : turned;
    }

    [Fact]
    public void ALevelsStartHidesThePanelsAndFindsTheControlsAndTheAdManager()
    {
        Open("Level_1.5");
        Assert.False(Shown("Pause_menu") || Shown("Win_Pannel") || Shown("GameWinLabel_obj") || Shown("Game_over_menu"));
        Assert.True(Shown("levelinfo"));
        Bal_level1_5 ball = Scenes.Named("Ball").GetComponent<Bal_level1_5>();
        Assert.Same(Scenes.Named("R_joystick").GetComponent<R_joystick>(), ball.Rjoy);
        Assert.Same(Scenes.Named("L_joystick").GetComponent<Joystick>(), ball.Ljoy);
        Assert.Same(Ad_aip_manager.Instance.gameObject, ball.ad_ref);
    }

    [Fact]
    public void LevelSelectLocksTheButtonsPastTheLevelReached()
    {
        // Lists the numbers of the level buttons, from 1 to 60, that can be pressed.
        int[] Usable() => Enumerable.Range(1, 60).Where(i => Scenes.Named("Button" + i).GetComponent<Button>().interactable).ToArray();
        Open("Level_Select_Menu", "PlayLevel1_2");
        Assert.Equal(new[] { 1 }, Usable());
        // With nothing saved, only level 1 is open, so pressing level 2's button keeps the menu
        // and logs the refusal once.
        Assert.Equal(("Level_Select_Menu", 1), (Scene, Count("Button2 is locked: PlayLevel1_2 does nothing")));
        PlayerPrefs.SetInt("levelReached", 3);
        Open("Level_Select_Menu");
        Assert.Equal(new[] { 1, 2, 3 }, Usable());
    }

    [Fact]
    public void LevelSelectButtonsOpenStorePagesAdsHomeAndWinLevel()
    {
        Open("Level_Select_Menu", "BeakitInistal", "ZaghInistal", "showRewardbasead");
        Assert.Equal(1, Count("open URL https://play.google.com/store/apps/details?id=com.example.puzzlegame&hl=en"));
        Assert.Equal(1, Count("open URL https://play.google.com/store/apps/details?id=com.example.arcadegame&hl=en"));
        Assert.Equal(1, Count("ad: reward-based"));
        Do("GoHome");
        Assert.Equal("Home", Scene);
        Open("Level_Select_Menu", "WinLevel");
        // WinLevel on the menu sends the player Home with levelReached at 2.
        Assert.Equal(("Home", 2), (Scene, Saved("levelReached")));
    }

    [Fact]
    public void EveryLevelIsWonByItsStarsAndUnlocksTheNextOnTheFirstWinOnly()
    {
        for (int n = 1; n <= 60; n++)
        {
            string level = LevelName(n), next = LevelName(n + 1);
            int stars = Stars[n - 1];
            PlayerPrefs.DeleteAll();
            PlayerPrefs.SetInt("levelReached", n);
            // Play buttons are named by world and overall level number, so n = 25 presses
            // PlayLevel2_25.
            Open("Level_Select_Menu", "PlayLevel" + ((n - 1) / 20 + 1) + "_" + n);
            Assert.Equal(level, Scene);
            Do(Repeat("trigger:Star", stars - 1));
            // One star short of the total, pressing both controls and waiting a second must not
            // win.
            Do("Btn_R_DownDown", "Btn_L_DownDown", "wait:1");
            Assert.False(Shown("Win_Pannel"), level);

            Do("trigger:Star");
            Assert.Equal(stars + "/" + stars, Scenes.Named("StarCountLable").GetComponent<Text>().text);
            Assert.Equal(stars, Count("sound Ding"));
            // Collecting the last star removes it, so looking it up by name gives null.
            Assert.Null(GameObject.Find("Star" + stars));
            Assert.Equal(0f, Scenes.Named("R_joystick").GetComponent<R_joystick>().R_Upmove);
            Assert.Equal(0f, Scenes.Named("L_joystick").GetComponent<Joystick>().L_Upmove);
            // The win panel must appear between 0.46 and 0.48 seconds after the last star.
            Do("wait:0.46");
            Assert.False(Shown("Win_Pannel"), level);
            Do("wait:0.02");
            Assert.True(Shown("Win_Pannel"), level);

            MonoBehaviour script = Scenes.Named("Ball").GetComponent<MonoBehaviour>();
            // Finds the next-level button by reflection: the Ball's script must have exactly one
            // public method starting with GoLevel besides GoLevel_Select, or Single throws.
            string nextButton = script.GetType().GetMethods().Single(m => m.Name.StartsWith("GoLevel") && m.Name != "GoLevel_Select").Name;
            Do(nextButton);
            // A first win saves GAMEWIN for the level and raises levelReached from n to n + 1.
            Assert.Equal((next, n + 1, 1), (Scene, Saved("levelReached"), Saved("GAMEWIN" + n)));
            // Level 3.20 also shows an interstitial at its start.
            int startAds = (level == "Level_3.20" ? 1 : 0) + (next == "Level_3.20" ? 1 : 0);
            Assert.Equal((NextLevelAds[n - 1] == 'i' ? 1 : 0) + startAds, Count("ad: interstitial"));
            Assert.Equal(NextLevelAds[n - 1] == 'r' ? 1 : 0, Count("ad: reward-based"));

            // Replaying a won level keeps the saved keys. Winning again leaves levelReached at n +
            // 1 rather than raising it further. The half-second wait lets the win panel appear
            // before the button is pressed.
            Open(level, Repeat("trigger:Star", stars));
            Do("wait:0.5", nextButton);
            Assert.Equal((next, n + 1), (Scene, Saved("levelReached")));
        }
    }

    [Fact]
    public void AFallShowsTheGameOverMenuAFifthOfASecondLaterButNotAfterAWin()
    {
        // The game over menu must appear between 0.16 and 0.18 seconds after the fall.
        Open("Level_1.5", "trigger:Down_collider_tag", "wait:0.16");
        Assert.False(Shown("Game_over_menu"));
        Do("wait:0.02");
        Assert.True(Shown("Game_over_menu"));
        Assert.True(Scenes.Named("GameOverMenu").GetComponent<Animator>().GetBool("Game_over_menu"));
        Assert.False(Shown("Ljoystic") || Shown("Rjoystic"));

        Open("Level_1.5", Repeat("trigger:Star", 4));
        // A fall after the level is won shows no game over menu, keeps the controls and leaves the
        // ad counter at 4.
        Do("trigger:Down_collider_tag", "wait:1");
        Assert.False(Shown("Game_over_menu"));
        Assert.True(Shown("Rjoystic"));
        Assert.Equal(4, Ad_aip_manager.Instance.Counter);
    }

    [Fact]
    public void EveryFallInEveryLevelCountsDownTheSharedCounterAndEveryFourthShowsAnInterstitial()
    {
        // The menu is opened once and the log is never cleared in the loop. Interstitial counts
        // are therefore totals so far, and the ad counter carries over between levels.
        PlayerPrefs.SetInt("levelReached", 60);
        Open("Level_Select_Menu");
        for (int n = 1; n <= 60; n++)
        {
            Do("PlayLevel" + ((n - 1) / 20 + 1) + "_" + n, "trigger:Down_collider_tag", "wait:1");
            Assert.True(Shown("Game_over_menu"), LevelName(n));
            // The counter counts down from 4 on each fall: n = 1 leaves 3, n = 3 leaves 1, and n =
            // 4 shows an ad and leaves 4 again.
            Assert.Equal(4 - n % 4, Ad_aip_manager.Instance.Counter);
            // Level 3.20 also shows an interstitial at its start.
            Assert.Equal(n / 4 + (n == 60 ? 1 : 0), Count("ad: interstitial"));
            // In level 1.2 the button back to the level select is named GoHome, as the next test
            // also checks.
            Do(n == 2 ? "GoHome" : "GoLevel_Select");
        }
    }

    [Fact]
    public void PauseStopsTimeAndHoldsThePendingWinUntilContinue()
    {
        Open("Level_1.5", Repeat("trigger:Star", 4));
        // While paused, a second of waiting and a rolling trigger change nothing: no win panel and
        // no rolling sound.
        Do("GamePause", "wait:1", "trigger:Sound_Collider");
        Assert.True(Shown("Pause_menu"));
        Assert.Equal(0f, Time.timeScale);
        Assert.False(Shown("Win_Pannel"));
        Assert.Equal(0, Count("sound Rolling_Ball"));
        // Only unpaused time counts toward the win delay, so the panel still needs 0.46 to 0.48
        // seconds after continuing.
        Do("GameContinue", "wait:0.44");
        Assert.False(Shown("Pause_menu"));
        Assert.False(Shown("Win_Pannel"));
        Do("wait:0.02");
        Assert.True(Shown("Win_Pannel"));
    }

    [Fact]
    public void EveryLevelsRetryLevelSelectAndMainMenuButtonsOpenTheirScenes()
    {
        for (int n = 1; n <= 60; n++)
        {
            string level = LevelName(n);
            // Each is also in the pause menu, and the scene it opens runs at normal speed.
            Open(level, "trigger:Star", "GamePause", "RetryLevel");
            Assert.Equal(level, Scene);
            Assert.NotNull(GameObject.Find("Star1"));
            Assert.Equal(1f, Time.timeScale);
            Open(level, "GamePause", n == 2 ? "GoHome" : "GoLevel_Select");
            Assert.Equal("Level_Select_Menu", Scene);
            Assert.Equal(1f, Time.timeScale);
            Open(level, "GamePause", "GoMainMenu");
            Assert.Equal("Home", Scene);
            Assert.Equal(1f, Time.timeScale);
        }
    }

    [Fact]
    public void TheBallRollsOnTheSoundColliderAndHitsTheStopWalls()
    {
        Open("Level_3.5", "trigger:Sound_Collider", "collide:R_Stop_tag", "collide:L_Stop_tag");
        Assert.Equal(1, Count("sound Rolling_Ball"));
        Assert.Equal(2, Count("sound Ballhit"));
    }

    [Fact]
    public void ResetPutsEveryKeyBackSoLevelsUnlockAgain()
    {
        string[] purchaseKeys = { "Btn_AdsRemove_EnableDisable", "Btn_Unlock_EnableDisable", "AdsOnOff", "RremoveAdOnoffBtn", "UnlockAlllevels_btn", "UnlockAllLevelsfText" };
        PlayerPrefs.SetInt("levelReached", 60);
        for (int n = 1; n <= 60; n++) PlayerPrefs.SetInt("GAMEWIN" + n, 1);
        foreach (string key in purchaseKeys) PlayerPrefs.SetInt(key, 0);
        // Reset sets levelReached to 1, every GAMEWIN to 0 and each purchase key to 1.
        Open("Home", "ResetPlayerP");
        Assert.Equal(1, Saved("levelReached"));
        Assert.All(Enumerable.Range(1, 60), n => Assert.Equal(0, Saved("GAMEWIN" + n)));
        Assert.All(purchaseKeys, key => Assert.Equal(1, Saved(key)));

        // Level 3.1 needs 9 stars. Winning it after the reset gives levelReached 2, one more than
        // the reset left, not 42.
        Open("Level_3.1", Repeat("trigger:Star", 9));
        Do("wait:0.5", "GoLevel42");
        Assert.Equal(2, Saved("levelReached"));

        PlayerPrefs.SetInt("GAMEWIN3", 1);
        // ResetTozero, pressed from a level, clears a level's GAMEWIN key.
        Open("Level_1.3", "ResetTozero");
        Assert.Equal(0, Saved("GAMEWIN3"));
    }

    [Fact]
    public void TheRightControlMovesItsKnobAndTurnsTheBar()
    {
        Vector2 Knob() => Scenes.Named("Knob").GetComponent<RectTransform>().anchoredPosition;
        Open("Level_1.4", "down:100,150");
        // The knob moves only on y, opposite in sign to the pointer's move, with x at 0
        // throughout; releasing it centres the knob.
        Assert.Equal((0f, -20f), (Knob().x, Knob().y));
        Do("drag:100,400");
        Assert.Equal((0f, -40f), (Knob().x, Knob().y));
        Do("drag:100,50");
        Assert.Equal((0f, 20f), (Knob().x, Knob().y));
        Do("up");
        Assert.Equal((0f, 0f), (Knob().x, Knob().y));

        // Holding a button for a second turns the bar by 9.18 degrees, checked to 2 decimal
        // places. Releasing it stops the turn and hides that button's frame.
        Assert.Equal(-9.18f, Turned("Mile", "Btn_R_DownDown", "wait:1"), 2);
        Assert.Equal(0f, Turned("Mile", "RBtn_R_UpZero", "wait:1"), 2);
        Assert.False(Shown("R_UpBtn_Cerceve"));
        Assert.Equal(9.18f, Turned("Mile", "RBtn_R_DownR", "wait:1"), 2);
        Assert.Equal(0f, Turned("Mile", "RBtn_R_UpZero_Down", "wait:1"), 2);
        Assert.False(Shown("R_downBtn_Cerceve"));
    }

    [Fact]
    public void TheLeftControlTurnsTheBarTheOtherWayRound()
    {
        Open("Level_1.4");
        // The left buttons mirror the right ones: down turns the bar by +9.18 degrees.
        Assert.Equal(9.18f, Turned("Mile", "Btn_L_DownDown", "wait:1"), 2);
        Assert.Equal(0f, Turned("Mile", "LBtn_L_UpZero", "wait:1"), 2);
        Assert.False(Shown("L_UpBtn_Cerceve"));
        Assert.Equal(-9.18f, Turned("Mile", "LBtn_L_DownL", "wait:1"), 2);
        Assert.Equal(0f, Turned("Mile", "LBtn_L_UpZero_Down", "wait:1"), 2);
        Assert.False(Shown("L_downBtn_Cerceve"));
    }

    [Fact]
    public void TurnAndTurn2SpinAtTenAndTwentyDegreesASecond()
    {
        Open("Home");
        // Home's title turns twice as fast as a level's decoration.
        Assert.Equal(20f, Turned("Title", "wait:1"), 2);
        Open("Level_1.1");
        Assert.Equal(10f, Turned("Decoration", "wait:1"), 2);
    }
}
