using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

public class CombatTests
{
    public CombatTests()
    {
        Game.Start();
        LevelTests.StartLevel("0.5");
    }

    private static bool Shown(string name) => Object.FindObjectsOfType<Transform>().Any(t => t.gameObject.name == name);

    private static Transform FirstAttacker(float lane) => Object.FindObjectsOfType<Attacker>().FirstOrDefault(a => a.transform.position.y == lane)?.transform;

    private static bool PlayUntil(Func<bool> condition)
    {
        for (int i = 0; i < 2000 && !condition(); i++)
        {
            Engine.Frame(Game.Step);
        }
        return condition();
    }

    private static void AssertFrozen()
    {
        var stars = LevelTests.Stars;
        Object.FindObjectOfType<StarDisplay>().IncreaseStars(10);
        Game.Run("click 100 640");
        Game.Run("click 900 500");
        Assert.Equal(stars, LevelTests.Stars);
        Assert.DoesNotContain(LevelTests.Placed("Zucchini Shooter"), p => p.Item1 == 9f);
    }

    [Fact]
    public void SpawnersSendAttackersAfterTheirWaitUntilTheTimeIsUp()
    {
        var spawners = Object.FindObjectsOfType<AttackerSpawner>();
        Game.Wait(4.9f);
        Assert.DoesNotContain(spawners, s => s.transform.childCount > 0);
        Game.Wait(4.7f);
        Assert.DoesNotContain(spawners, s => s.transform.childCount == 0);
        Game.Wait(0.5f);
        Assert.Equal(1f, Object.FindObjectOfType<Slider>().value);
        var sent = Object.FindObjectsOfType<AttackerSelfDestroier>();
        Game.Wait(3f);
        Assert.Empty(Object.FindObjectsOfType<AttackerSelfDestroier>().Except(sent));
    }

    [Fact]
    public void AnAttackerStopsAtADefenderEatsItThenWalksOn()
    {
        Game.Run("click 200 640");
        Game.Run("click 900 300");
        Assert.True(PlayUntil(() => FirstAttacker(3f)?.position.x < 9.7f));
        var attacker = FirstAttacker(3f);
        Game.Wait(2f);
        Assert.True(attacker.position.x > 9.6f && Object.FindObjectOfType<Defender>());
        Game.Wait(2.5f);
        Assert.False(Object.FindObjectOfType<Defender>());
        Assert.True(attacker.position.x < 9.1f);
    }

    [Fact]
    public void ALizardStrikesAGravestoneWhereAFoxJumpsIt()
    {
        Game.Run("click 300 640");
        Game.Run("click 900 300");
        Assert.True(PlayUntil(() => FirstAttacker(3f)?.position.x < 9.7f));
        var isLizard = !FirstAttacker(3f).GetComponent<Fox>();
        Game.Wait(1.5f);
        Assert.Equal(isLizard, FirstAttacker(3f).position.x > 9.5f);
        Game.Wait(3f);
        Assert.Equal(isLizard, !Object.FindObjectOfType<Defender>());
    }

    [Fact]
    public void ShootersFireOnlyAtAttackersInTheirLaneAndEveryAttackerGoneCountsOnce()
    {
        Game.Run("click 100 640");
        Game.Run("click 100 300");
        Game.Run("click 100 200");
        Object.FindObjectsOfType<AttackerSpawner>().First(s => s.transform.position.y == 2f).gameObject.SetActive(false);
        var counted = typeof(GameTimer).GetField("numberOfAttackers", BindingFlags.Instance | BindingFlags.NonPublic);
        var deathEffectSeen = false;
        for (int i = 0; i < 1200; i++)
        {
            if (i == 500)
            {
                Array.ForEach(new[] { 100f, 100f }, Object.FindObjectOfType<Attacker>().GetComponent<Health>().DealDamage);
            }
            Engine.Frame(Game.Step);
            Assert.DoesNotContain(Object.FindObjectsOfType<Projectile>(), p => p.transform.position.y < 2.5f || p.transform.position.x > 11f);
            Assert.Equal(Object.FindObjectsOfType<Attacker>().Length, counted.GetValue(Object.FindObjectOfType<GameTimer>()));
            deathEffectSeen |= Shown("Death Effect");
        }
        Assert.True(deathEffectSeen);
        Assert.False(Shown("Death Effect") || Shown("Lizard") || Shown("Fox"));
    }

    [Fact]
    public void LosingTheLastLifeStopsTheLevelAndShowsTheLoseLabelAfterAWait()
    {
        var lives = Object.FindObjectOfType<LivesDisplay>().GetComponent<Text>();
        Assert.True(PlayUntil(() => lives.text == "0"));
        Assert.False(Object.FindObjectOfType<GameTimer>().GetSpawnerStatus());
        Game.Wait(1.9f);
        Assert.False(Shown("Lose Label"));
        Game.Wait(0.2f);
        Assert.True(Shown("Lose Label"));
        Assert.True(PlayUntil(() => !Object.FindObjectOfType<Attacker>()));
        Game.Wait(1f);
        Assert.False(Shown("Win Label"));
        AssertFrozen();
        Game.Run("press Menu");
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void WinningWaitsForTheLastAttackerThenPlaysTheSoundAndShowsTheWinLabel()
    {
        Game.Run("click 100 640");
        Array.ForEach(new[] { 100, 200, 300, 400, 500 }, y => Game.Run("click 100 " + y));
        Object.FindObjectOfType<StarDisplay>().IncreaseStars(40);
        var sound = Object.FindObjectOfType<LevelController>().GetComponent<AudioSource>();
        Assert.True(PlayUntil(() => !Object.FindObjectOfType<GameTimer>().GetSpawnerStatus()));
        Assert.True(Object.FindObjectOfType<Attacker>() && !sound.isPlaying);
        Assert.True(PlayUntil(() => sound.isPlaying));
        Assert.Equal(0.8f, sound.volume);
        Assert.False(Object.FindObjectOfType<Attacker>());
        Game.Wait(1.9f);
        Assert.False(Shown("Win Label"));
        Game.Wait(0.2f);
        Assert.True(Shown("Win Label"));
        AssertFrozen();
    }
}
