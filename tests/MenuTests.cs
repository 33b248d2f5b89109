/*
 * Checks the main menu, the options, saved settings and stats, and the transitions between scenes.
 * Each test starts in scene 0, then clicks menu buttons or sets transition flags directly and
 * waits out the fades. Waits are timed around a fade of about two seconds, so a check halfway sees
 * the old scene and one after 2.1 s sees the new one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The menu, the settings and the flow between scenes.
/// </summary>
public class MenuTests : GameTest
{
    [Fact]
    public void NewGameResetsTheCheckpointFadesToBlackAndLoadsLevelOne()
    {
        // A checkpoint left from an earlier game, which Start must reset to 1.
        CheckpointManager.checkpoint = 3;
        Do("wait 1", "click Start", "wait 1");
        Assert.Equal(1, CheckpointManager.checkpoint);
        Assert.Equal(0, Scene);
        // One second into the fade the image is about half opaque and scene 0 is still active.
        Assert.InRange(Find<Image>("TransitionImage").color.a, 0.4f, 0.6f);
        Do("wait 1.1");
        Assert.Equal(1, Scene);
    }

    [Fact]
    public void ContinueIsUnusableAtCheckpointOneAndAfterACheckpointLoadsItsScene()
    {
        // At checkpoint 1 the test expects clicking Continue to throw ArgumentException.
        Assert.Throws<ArgumentException>(() => Do("click Continue"));
        Load(2);
        // Reaching the checkpoint in scene 2 stores 3, which Continue later loads.
        Do("enter Checkpoint", "click Pause", "click Exit", "wait 2.1");
        Assert.Equal(0, Scene);
        Assert.True(Find<Button>("Continue").interactable);
        Do("wait 1", "click Continue", "wait 2.1");
        Assert.Equal(3, Scene);
    }

    [Fact]
    public void OptionsHideTheFourButtonsAndBackBringsThemBack()
    {
        string[] buttons = { "Start", "Continue", "Options", "Exit" };
        Do("click Options");
        Assert.All(buttons, b => Assert.False(Object(b).activeSelf));
        Assert.True(Object("OptionsUI").activeSelf);
        Do("click Back");
        Assert.All(buttons, b => Assert.True(Object(b).activeSelf));
        Assert.False(Object("OptionsUI").activeSelf);
    }

    [Fact]
    public void ExitQuitsTheGame()
    {
        Do("click Exit");
        Assert.True(Application.isQuitting);
    }

    [Fact]
    public void LanguageSetsTheMenuTextsAndOptionsAndCarriesIntoTheLevel()
    {
        Do("set language 1");
        Assert.Equal("Start", Find<Button>("Start").GetComponentInChildren<Text>().text);
        // The dropdown's option names follow the chosen language.
        Assert.Equal(new List<string> { "Italian", "English" }, Find<Dropdown>("Language").options);
        Load(1);
        Assert.Equal("Press E to interact", Find<Text>("InteractText").text);
        Assert.Equal("Resume", Find<Button>("Resume").GetComponentInChildren<Text>().text);
        Do("enter Scroll1");
        Assert.Equal("What are you afraid of?", Find<Text>("ScrollText").text);
        // Switching back inside the level retranslates its buttons and the dropdown.
        Do("set language 0");
        Assert.Equal("Riprendi", Find<Button>("Resume").GetComponentInChildren<Text>().text);
        Assert.Equal(new List<string> { "Italiano", "Inglese" }, Find<Dropdown>("Language").options);
    }

    [Fact]
    public void VolumeSlidersDriveTheMusicAndEverySoundAndCarryIntoTheLevel()
    {
        Do("set music 0.5", "set sfx 0.2");
        Assert.Equal(0.5f, Find<AudioSource>("BGMusic").volume);
        Assert.Equal(0.2f, Find<AudioSource>("MenuSound").volume);
        // Both volumes must survive loading the level.
        Load(1);
        Assert.Equal(0.5f, Find<AudioSource>("BGMusic").volume);
        Assert.All(GameObject.FindGameObjectsWithTag("SFX"), s => Assert.Equal(0.2f, s.GetComponent<AudioSource>().volume));
    }

    [Fact]
    public void StatsAreSavedWhenASceneUnloadsAndRestoredInTheNextWithAPlayer()
    {
        Load(1);
        Player.setHealth(4);
        Player.setSanity(3);
        Player.setOil(2);
        // Scene 0 has no player, so the stats must persist across it into scene 2.
        Load(0);
        Load(2);
        Assert.Equal(new[] { 4f, 3f, 2f }, new[] { Player.getHealth(), Player.getSanity(), Player.getOil() });
    }

    [Fact]
    public void TransitionFadesOutAfterALoadAndFadesInWhilePaused()
    {
        SceneManager.LoadScene(1);
        Engine.Frame();
        // The first frame loads the scene, the second starts the fade-out, leaving alpha between
        // 0.8 and 0.89.
        Engine.Frame();
        Image image = Find<Image>("TransitionImage");
        Assert.InRange(image.color.a, 0.8f, 0.89f);
        Do("wait 1");
        Assert.False(image.gameObject.activeSelf);
        Do("click Pause", "click Exit", "wait 1");
        // The fade-in still advances while paused with timeScale at 0.
        Assert.Equal(0f, Time.timeScale);
        Assert.True(image.gameObject.activeSelf);
        Do("wait 1.1");
        Assert.Equal(0, Scene);
    }

    /// <summary>
    /// The menu comes before a retry, a retry before the checkpoint, the next scene only with no
    /// flag set, and scene 0 when there is no next scene (a build without the loading screen).
    /// </summary>
    [Theory]
    [InlineData(1, true, true, true, 0)]
    [InlineData(1, false, true, true, 1)]
    [InlineData(1, false, false, true, 3)]
    [InlineData(1, false, false, false, 2)]
    [InlineData(3, false, false, false, 0)]
    public void TransitionLoadsTheSceneItsFlagsPick(int level, bool menu, bool retry, bool checkpoint, int expected)
    {
        // Removing build index 4 makes scene 3 the last, so there is no next scene.
        if (level == 3) SceneManager.buildSettings.RemoveAt(4);
        Load(level);
        GameObject canvas = GameObject.Find("Canvas");
        CheckpointManager.checkpoint = 3;
        SceneTransition.goToMainMenu = menu;
        SceneTransition.wasGameOver = retry;
        SceneTransition.useCheckpoint = checkpoint;
        // Setting `fadeIn` starts the transition with the flags set just before.
        SceneTransition.fadeIn = true;
        Do("wait 2.1");
        Assert.Equal(expected, Scene);
        // A new Canvas proves a reload even when the expected index equals the current one, as in
        // the retry case.
        Assert.NotSame(canvas, GameObject.Find("Canvas"));
    }

    [Fact]
    public void LoadingScreenFadesItsOverlayAndLoadsLevelOneAsynchronously()
    {
        Load(3);
        // Leaving scene 3 goes to the loading screen at index 4, which loads level one
        // asynchronously.
        Do("enter NextLevel");
        while (Scene == 3) Engine.Frame();
        Assert.Equal(4, Scene);
        Image overlay = Find<Image>("TransitionImage");
        Engine.Frame();
        // One frame after the loading screen opens, its overlay is almost opaque and the async
        // load has already made scene 1 active.
        Assert.Equal(0.98f, overlay.color.a, 3);
        Assert.True(overlay.gameObject.activeSelf);
        Assert.Equal(1, Scene);
    }

    [Fact]
    public void LoadingTransitionCarriesItsFlagsInOrderIntoTheLoadingScreen()
    {
        SceneManager.LoadScene(4);
        Engine.Frame();
        GameObject managers = GameObject.FindGameObjectWithTag("GameManagers");
        SceneTransitionWithLoading.wasGameOver = true;
        SceneTransitionWithLoading.useCheckpoint = true;
        SceneTransitionWithLoading.fadeIn = true;
        // The flags are read on the next frame, while the loading screen's managers object is
        // still the same instance.
        Engine.Frame();
        Assert.Equal(4, Scene);
        Assert.Same(managers, GameObject.FindGameObjectWithTag("GameManagers"));
        // The list holds the three flags in its own order; the one not set here is false in the
        // middle.
        Assert.Equal(new List<bool> { true, false, true }, managers.GetComponent<SceneTransitionWithLoading>().allBools);
    }
}
