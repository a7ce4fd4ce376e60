/*
 * Tests of a level scene: each starts from a fresh Game.Start, and StartLevel sets volume and
 * difficulty in the options menu before pressing Start. The tests then act through Game.Run
 * commands and check the placed defenders, the star count and the spawners.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

public class LevelTests
{
    public LevelTests() => Game.Start();

    internal static int Stars => Object.FindObjectOfType<StarDisplay>().GetStars();

    internal static void StartLevel(string difficulty)
    {
        Game.Wait(3f);
        Game.Run("press Options");
        Game.Run("slide Volume 0.8");
        Game.Run("slide Difficulty " + difficulty);
        Game.Run("press Back");
        Game.Run("press Start");
    }

    internal static (float, float)[] Placed(string name)
    {
        return Object.FindObjectsOfType<Defender>().Where(d => d.gameObject.name == name).Select(d => (d.transform.position.x, d.transform.position.y)).ToArray();
    }

    /// <summary>
    /// Distinct collapses the per-spawner flags, so { true } means every spawner has a child, {
    /// false } means none has, and a mix gives two entries.
    /// </summary>
    private static bool[] SpawnersWithAttackers() => Object.FindObjectsOfType<AttackerSpawner>().Select(s => s.transform.childCount > 0).Distinct().ToArray();

    [Fact]
    public void DifficultySetsStartingStarsAndSpawnWaits()
    {
        StartLevel("1");
        Assert.Equal(50, Stars);
        Game.Wait(7.1f);
        Assert.Equal(new[] { true }, SpawnersWithAttackers());
        // Restarts the game so the second difficulty is tried from scratch.
        Game.Start();
        StartLevel("0");
        Assert.Equal(150, Stars);
        Game.Wait(8.9f);
        Assert.Equal(new[] { false }, SpawnersWithAttackers());
    }

    [Fact]
    public void ClickingADefenderButtonLightsItDimsTheOthersAndChoosesIt()
    {
        StartLevel("0.5");
        Game.Run("click 200 640");
        Game.Run("click 100 640");
        var colors = Object.FindObjectsOfType<DefenderButton>().Select(b => b.GetComponent<SpriteRenderer>().color.r);
        // The chosen button keeps full red and the other two are dimmed to 58/255, compared in the
        // order FindObjectsOfType returns them.
        Assert.Equal(new[] { 1f, 58 / 255f, 58 / 255f }, colors);
        Game.Run("click 500 300");
        Assert.Single(Placed("Zucchini Shooter"));
    }

    [Fact]
    public void ClickingTheFieldPlacesTheDefenderOnTheNearestSquareForItsCost()
    {
        StartLevel("0.5");
        Game.Run("click 100 640");
        Game.Run("click 300 300");
        Game.Run("click 449 251");
        // Both clicks snap to whole squares; 100 stars at difficulty 0.5, less two placements,
        // leaves 60, so each costs 20.
        Assert.Equal(new[] { (3f, 3f), (4f, 3f) }, Placed("Zucchini Shooter"));
        Assert.Equal(60, Stars);
    }

    [Fact]
    public void NothingIsPlacedWithNoDefenderChosenOrTooFewStars()
    {
        StartLevel("1");
        Game.Run("click 300 300");
        Game.Run("click 300 640");
        // At difficulty 1 the player has 50 stars, so this defender must cost more than that for
        // nothing to appear.
        Game.Run("click 300 300");
        Assert.Empty(Object.FindObjectsOfType<Defender>());
        Assert.Equal(50, Stars);
    }

    [Fact]
    public void StarMakerAddsStarsAsItsAnimationPlaysUpTo9999()
    {
        StartLevel("0.5");
        Game.Run("click 200 640");
        Game.Run("click 100 100");
        // 100 less 30 for the star maker, then 10 more after two seconds of its animation.
        Assert.Equal(70, Stars);
        Game.Wait(2f);
        Assert.Equal(80, Stars);
        Object.FindObjectOfType<Defender>().AddStars(20000);
        Assert.Equal("9999", Object.FindObjectOfType<StarDisplay>().GetComponent<Text>().text);
    }
}
