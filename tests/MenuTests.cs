/*
 * Tests of the menus: the splash screen, the start menu, the options scene and the range checks on
 * saved settings. Each test begins from Game.Start, and the assembly attribute turns off parallel
 * runs, so tests sharing the static Game and the saved settings run one at a time.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MenuTests
{
    public MenuTests() => Game.Start();

    /// <summary>
    /// Build indexes as these tests expect them: 0 splash, 1 start menu, 2 first level, 3 options.
    /// </summary>
    private static int Scene => SceneManager.GetActiveScene().buildIndex;

    /// <summary>
    /// Array.Find returns null when no slider has the name, and reading value then throws.
    /// </summary>
    private static float SliderValue(string name) => Array.Find(Object.FindObjectsOfType<Slider>(), s => s.gameObject.name == name).value;

    [Fact]
    public void SplashCyclesLoadingThenLoadsStartScreenKeepingMusicAndDifficulty()
    {
        var text = Object.FindObjectOfType<Text>();
        // The text gains a dot every half second and wraps after three dots; after these five
        // checks 2.5 seconds have passed with the splash still showing, and 0.6 more loads the
        // start menu.
        foreach (var expected in new[] { "Loading.", "Loading..", "Loading...", "Loading", "Loading." })
        {
            Assert.Equal(expected, text.text);
            Game.Wait(0.5f);
        }
        Assert.Equal(0, Scene);
        Game.Wait(0.6f);
        Assert.Equal(1, Scene);
        Game.Run("press Options");
        Assert.True(Object.FindObjectOfType<MusicPlayer>().GetComponent<AudioSource>().isPlaying);
        // UnityEngine.Object converts to true when the object exists, so this checks that the
        // difficulty setter is present in the options scene.
        Assert.True(Object.FindObjectOfType<DifficultySetter>());
    }

    [Fact]
    public void StartMenuLoadsOptionsFirstLevelAndQuits()
    {
        Game.Wait(6f);
        Assert.Equal(1, Scene);
        Game.Run("press Options");
        Assert.Equal(3, Scene);
        Game.Run("press Back");
        Game.Run("press Quit");
        // Quit only sets the engine flag here, so the menu stays up and Start can still be
        // pressed.
        Assert.True(Engine.quitAsked);
        Game.Run("press Start");
        Assert.Equal(2, Scene);
    }

    [Fact]
    public void OptionsSaveVolumeAndDifficultyReopenAtThemAndReset()
    {
        Game.Wait(3f);
        Game.Run("press Options");
        Game.Run("slide Volume 0.8");
        Game.Run("slide Difficulty 1");
        Assert.Equal(0.8f, Object.FindObjectOfType<MusicPlayer>().GetComponent<AudioSource>().volume);
        Assert.Equal(50, Object.FindObjectOfType<DifficultySetter>().GetStars());
        Game.Run("press Back");
        Game.Run("press Options");
        Assert.Equal((0.8f, 1f), (SliderValue("Volume"), SliderValue("Difficulty")));
        Game.Run("press Defaults");
        Assert.Equal((0.5f, 0.5f), (PlayerPrefsController.GetMasterVolume(), PlayerPrefsController.GetDifficulty()));
        Assert.Equal((0.5f, 0.5f), (SliderValue("Volume"), SliderValue("Difficulty")));
        // Difficulty 0.5 gives 100 starting stars, against 50 at difficulty 1.
        Assert.Equal(100, Object.FindObjectOfType<DifficultySetter>().GetStars());
    }

    [Fact]
    public void SettingsOutOfRangeAreRefusedWithAnError()
    {
        var errors = new StringWriter();
        var console = Console.Error;
        // Errors are captured so they can be counted, and the old writer is put back before
        // asserting.
        Console.SetError(errors);
        PlayerPrefsController.SetMasterVolume(1f);
        PlayerPrefsController.SetDifficulty(0f);
        PlayerPrefsController.SetMasterVolume(1.01f);
        PlayerPrefsController.SetMasterVolume(-0.01f);
        PlayerPrefsController.SetDifficulty(1.01f);
        PlayerPrefsController.SetDifficulty(-0.01f);
        Console.SetError(console);
        Assert.Equal((1f, 0f), (PlayerPrefsController.GetMasterVolume(), PlayerPrefsController.GetDifficulty()));
        // The boundary values 1 and 0 are kept, each of the four out-of-range calls writes one
        // line, and RemoveEmptyEntries drops the empty piece after the last newline.
        Assert.Equal(4, errors.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries).Length);
    }
}
