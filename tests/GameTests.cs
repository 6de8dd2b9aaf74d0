// One test a job of shared/JOBS.md, through the example's scenes and commands, then the rules that
// the jobs rest on. The engine's state is static: xunit runs one class's tests one after another,
// and each starts from a freshly loaded menu with no saved values.
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each test drives the game only through Command strings and reads engine statics, so it relies on
/// the constructor resetting everything that outlives a scene load.
/// </summary>
public class GameTests
{
    public GameTests()
    {
        // Objects kept across loads would survive the load below, so every shown object is removed
        // first. Clearing the prefs makes the menu load as on a first run, and clearing the axes
        // stops a held key from an earlier test.
        foreach (GameObject kept in Object.FindObjectsOfType<GameObject>()) Object.Destroy(kept);
        PlayerPrefs.DeleteAll();
        Input.axes.Clear();
        Game.Start(null);
    }

    /// <summary>
    /// Each reply gets its own line, so one command's reply can be compared whole.
    /// </summary>
    static string Run(params string[] lines) => string.Join("\n", lines.Select(Game.Command));
    static string Scene => SceneManager.GetActiveScene().name;
    /// <summary>
    /// This is true only when the object and all its parents are active.
    /// </summary>
    static bool Shown(string name) => GameObject.Find(name) != null;
    /// <summary>
    /// Vector3 prints two decimals in invariant culture, so positions compare as exact strings.
    /// </summary>
    static string At(string name) => GameObject.Find(name).transform.position.ToString();
    static string Timer() => GameObject.Find("Timer").GetComponent<TMP_Text>().text;
    static float Volume() => GameObject.FindWithTag("music").GetComponent<AudioSource>().volume;

    [Fact]
    public void MenuOpensOnItsFirstPanelInEnglishWithTheKeysSeededAndTheSavedVolume()
    {
        // Six spaces of indent: Canvas is a root, Menu1 is two deep, Start four and its Text six.
        Assert.Contains("Start: button\n      Text: \"Start\"", Run("show"));
        Assert.False(Shown("Stages panel") || Shown("Options panel"));
        // The prefs were cleared in the constructor, so the menu load itself must write these
        // keys.
        Assert.True(new[] { "lv1gecildimi", "lv6gecildimi", "LanguageID" }.All(PlayerPrefs.HasKey));
        Assert.Equal(0f, Volume());
        Assert.Contains("English: on\n      Turkish: off", Run("click Options", "show"));

        // Removing the music first makes the repeated Start build a single new one, which should
        // pick up the volume saved just before.
        Object.Destroy(GameObject.FindWithTag("music"));
        PlayerPrefs.SetFloat("volumeValue", 0.25f);
        Game.Start(null);
        Assert.Equal(0.25f, Volume());
    }

    [Fact]
    public void OneMusicObjectOutlivesTheLoadsOfTheMenu()
    {
        GameObject music = GameObject.FindWithTag("music");
        Run("click Start", "click Pause", "click Menu");
        // The test checks for the same object, not just one object: the first music object
        // survives Level1 and back.
        Assert.Same(music, Assert.Single(GameObject.FindGameObjectsWithTag("music")));
    }

    [Fact]
    public void StartLoadsLevelOneUnpaused()
    {
        // The game is paused first, so the test shows that loading the level sets timeScale back
        // to 1.
        Time.timeScale = 0;
        Run("click Start");
        Assert.Equal("Level1", Scene);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void StagesOpenLevelsUpToTheOneAfterTheLastDone()
    {
        Run("click Start", "touch Finish", "click Menu", "click Stages");
        Assert.False(Shown("Menu1"));
        // A refused click loads nothing, so the scene stays Menu.
        Assert.Equal("lv3 can't be pressed", Run("click lv3"));
        Assert.Equal("Menu", Scene);
        Run("click lv2");
        Assert.Equal("Level2", Scene);
        Run("click Pause", "click Menu", "click Stages", "click Back");
        Assert.True(Shown("Menu1"));
        Assert.False(Shown("Stages panel"));
    }

    [Fact]
    public void EachLevelDoneUnlocksOnlyTheStageAfterIt()
    {
        PlayerPrefs.SetInt("lv3gecildimi", 1);
        Run("click Stages");
        bool[] pressable = Enumerable.Range(1, 6).Select(n => GameObject.Find("lv" + n).GetComponent<Button>().interactable).ToArray();
        // With only lv3gecildimi saved, lv1 and lv4 open; lv3 itself and the rest stay shut.
        Assert.Equal(new[] { true, false, false, true, false, false }, pressable);
    }

    [Fact]
    public void ContinueLoadsTheLevelAfterTheHighestDone()
    {
        // With nothing done, Continue gives Level1; with 1 and 3 done it gives Level4; once 6 is
        // done it wraps to Level1.
        Run("click Stages", "click Continue");
        Assert.Equal("Level1", Scene);
        PlayerPrefs.SetInt("lv1gecildimi", 1);
        PlayerPrefs.SetInt("lv3gecildimi", 1);
        Run("click Pause", "click Menu", "click Stages", "click Continue");
        Assert.Equal("Level4", Scene);
        PlayerPrefs.SetInt("lv6gecildimi", 1);
        Run("click Pause", "click Menu", "click Stages", "click Continue");
        Assert.Equal("Level1", Scene);
    }

    [Fact]
    public void OptionsOpensAndBackReturns()
    {
        Run("click Options");
        Assert.True(Shown("Options panel"));
        Assert.False(Shown("Menu1"));
        Run("click Back");
        Assert.True(Shown("Menu1"));
        Assert.False(Shown("Options panel"));
    }

    [Fact]
    public void SavedLanguageRelabelsTheMenuAndStaysOnTheNextLoad()
    {
        // Save stores LanguageID 1 and relabels the shown texts at once.
        string shown = Run("click Options", "toggle Turkish", "click Save", "show");
        Assert.Equal(1, PlayerPrefs.GetInt("LanguageID"));
        Assert.Contains("English: off", shown);
        Assert.Contains("\"Kaydet\"", shown);
        Assert.Contains("\"Kırmızı\"", shown);
        // The menu built after a level reads the saved language again.
        shown = Run("click Back", "click Start", "click Pause", "click Menu", "click Options", "show");
        Assert.Contains("Turkish: on", shown);
        Assert.Contains("\"AYARLAR\"", shown);
        Assert.Contains("\"Red\"", Run("toggle English", "click Save", "show"));
        Assert.Equal(0, PlayerPrefs.GetInt("LanguageID"));
    }

    [Fact]
    public void SaveSetsTheMusicVolume()
    {
        // slide only moves the slider; the saved volume and the music change when Save is clicked.
        Run("click Options", "slide Volume 0.5", "click Save");
        Assert.Equal(0.5f, PlayerPrefs.GetFloat("volumeValue"));
        Assert.Equal(0.5f, Volume());
    }

    [Fact]
    public void TheColourChosenInOptionsIsOnTheCube()
    {
        Assert.Contains("material Red", Run("click Start", "show"));
        // The colour chosen in Options appears on the next level's cube.
        Assert.Contains("material Blue", Run("click Pause", "click Menu", "click Options", "click Blue", "click Back", "click Start", "show"));
    }

    [Fact]
    public void DataResetAsksThenClearsEverySavedValue()
    {
        // This saved value is a witness: NO must keep it, and DELETE must clear it.
        PlayerPrefs.SetFloat("volumeValue", 1);
        Run("click Options", "click DATA RESET");
        Assert.True(Shown("Confirm panel"));
        Run("click NO");
        Assert.False(Shown("Confirm panel"));
        Assert.True(PlayerPrefs.HasKey("volumeValue"));
        Run("click DATA RESET", "click DELETE");
        Assert.False(Shown("Confirm panel"));
        Assert.False(PlayerPrefs.HasKey("volumeValue") || PlayerPrefs.HasKey("lv1gecildimi"));
        // After DELETE no key is left, and the next menu load writes lv1gecildimi again.
        Run("click Back", "click Start", "click Pause", "click Menu");
        Assert.True(PlayerPrefs.HasKey("lv1gecildimi"));
    }

    [Fact]
    public void TheAxesMoveTheCubeSpeedUnitsASecondButNotWhilePaused()
    {
        // Speed 5 for one second moves x from -9 to -4 and z from -3 to -8.
        Run("click Start", "key Horizontal 1", "key Vertical -1", "wait 1");
        Assert.Equal("(-4.00, 1.00, -8.00)", At("Player"));
        // While paused, deltaTime is 0, so another second moves nothing.
        Run("click Pause", "wait 1");
        Assert.Equal("(-4.00, 1.00, -8.00)", At("Player"));
    }

    [Fact]
    public void TheCameraEasesTowardTheCubePlusItsOffset()
    {
        Run("click Start", "key Horizontal 1", "wait 0.5");
        // Half a second takes the cube to x -6.5; the camera has left -9 but still lags behind.
        Assert.InRange(GameObject.Find("Main Camera").transform.position.x, -9f, -6.6f);
        Run("key Horizontal 0", "wait 3");
        // Three seconds after release, the camera settles at the cube (-6.5, 1, -3) plus the
        // offset (0, 10, -10).
        Assert.Equal("(-6.50, 11.00, -13.00)", At("Main Camera"));
    }

    [Fact]
    public void TouchingAWallSendsTheCubeBackToTheStart()
    {
        // The cube moves away first, so the reset is visible.
        Run("click Start", "key Vertical 1", "wait 1", "touch Wall");
        Assert.Equal("(-9.00, 1.00, -3.00)", At("Player"));
    }

    [Fact]
    public void FinishSavesTheLevelPausesAndOffersNextRetryAndMenu()
    {
        // Finishing pauses and shows panel2 while Pause is refused; Next, Retry and Menu each
        // leave that state.
        Run("click Start", "touch Finish");
        Assert.Equal(1, PlayerPrefs.GetInt("lv1gecildimi"));
        Assert.Equal(0f, Time.timeScale);
        Assert.True(Shown("panel2"));
        Assert.Equal("Pause can't be pressed", Run("click Pause"));
        Run("click Next");
        Assert.Equal("Level2", Scene);
        Assert.Equal(1f, Time.timeScale);
        Run("touch Finish", "click Retry");
        Assert.Equal(1, PlayerPrefs.GetInt("lv2gecildimi"));
        Assert.Equal("Level2", Scene);
        Assert.False(Shown("panel2"));
        Run("touch Finish", "click Menu");
        Assert.Equal("Menu", Scene);
    }

    [Fact]
    public void FinishingLevelSixShowsTheLastPanel()
    {
        // Level 5 is saved so that lv6 opens.
        PlayerPrefs.SetInt("lv5gecildimi", 1);
        Run("click Stages", "click lv6", "touch Finish");
        Assert.Equal(1, PlayerPrefs.GetInt("lv6gecildimi"));
        Assert.True(Shown("panel3"));
        Assert.False(Shown("panel2"));
    }

    [Fact]
    public void PauseStopsTheGameUntilResume()
    {
        // The Pause button stays refused until Resume hides the panel.
        Run("click Start", "click Pause");
        Assert.True(Shown("panel"));
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal("Pause can't be pressed", Run("click Pause"));
        Run("click Resume");
        Assert.False(Shown("panel"));
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void LevelThreeCountsDownOnlyAfterItsIntro()
    {
        PlayerPrefs.SetInt("lv2gecildimi", 1);
        // After two seconds on the intro panel the timer is still null, so the countdown has not
        // begun.
        Run("click Stages", "click lv3", "wait 2");
        Assert.True(Shown("panelTimer"));
        Assert.Null(Timer());
        // 2.5 seconds take 60 down to 57.5, shown as 00:57 with the seconds rounded down.
        Run("click Start", "wait 2.5");
        Assert.False(Shown("panelTimer"));
        Assert.Equal("Time: 00:57", Timer());
    }

    [Fact]
    public void TheCountdownEndsInTimeOutAndPause()
    {
        PlayerPrefs.SetInt("lv3gecildimi", 1);
        // 61 seconds run past the 60-second countdown, so it stops at 00:00, shows timeOut and
        // pauses the game.
        Run("click Stages", "click lv4", "wait 61");
        Assert.True(Shown("timeOut"));
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal("Time: 00:00", Timer());
        Run("click Retry");
        Assert.Equal("Level4", Scene);
        Assert.False(Shown("timeOut"));
        Assert.Equal(1f, Time.timeScale);
    }
}
