// Unity's part of Zucchino Defence: builds each scene's objects in code (no art), wires the buttons,
// and plays the game from the player's commands on standard input.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public class Button : MonoBehaviour
{
    public Action onClick;
}

public static class Game
{
    public const float Step = 0.02f;
    public static readonly string[] Scenes = { "Splash Screen", "Start Screen", "Level 1", "Option Screen" };

    public static void Main()
    {
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Start();
        string line;
        while (!Engine.quitAsked && (line = Console.ReadLine()) != null)
        {
            Run(line);
        }
    }

    public static void Start()
    {
        Action[] builds = { Splash, StartScreen, Level, Options };
        Engine.Start(Scenes.Select((name, i) => (name, (Action)(() =>
        {
            Console.WriteLine("loaded: " + name);
            builds[i]();
        }))).ToArray());
    }

    public static void Run(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (words.FirstOrDefault())
        {
            case "wait":
                Wait(Number(words[1]));
                return;
            case "press":
                Object.FindObjectsOfType<Button>().Where(b => b.gameObject.name == words[1]).ToList().ForEach(b => b.onClick());
                break;
            case "slide":
                Object.FindObjectsOfType<Slider>().Where(s => s.gameObject.name == words[1]).ToList().ForEach(s => s.value = Number(words[2]));
                break;
            case "click":
                Engine.Click(new Vector2(Number(words[1]), Number(words[2])));
                break;
            case "show":
                Show();
                return;
            default:
                return;
        }
        Engine.Frame(Step);
    }

    public static void Wait(float seconds)
    {
        for (int i = 0; i < Math.Round(seconds / Step); i++)
        {
            Engine.Frame(Step);
        }
    }

    private static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

    private static void Show()
    {
        Console.WriteLine("scene: " + Scenes[SceneManager.GetActiveScene().buildIndex]);
        Array.ForEach(Object.FindObjectsOfType<Text>(), t => Console.WriteLine($"text {t.gameObject.name}: {t.text}"));
        Array.ForEach(Object.FindObjectsOfType<Slider>(), s => Console.WriteLine($"slider {s.gameObject.name}: {s.value:0.##}"));
        foreach (var sound in Object.FindObjectsOfType<AudioSource>().Where(a => a.isPlaying))
        {
            Console.WriteLine($"sound {sound.gameObject.name}: volume {sound.volume:0.##}");
        }
        foreach (var t in Object.FindObjectsOfType<Transform>())
        {
            var sprite = t.GetComponent<SpriteRenderer>();
            var color = sprite ? $" color {sprite.color.r:0.##}" : "";
            Console.WriteLine($"object {t.gameObject.name} ({t.position.x:0.##}, {t.position.y:0.##}){color}");
        }
    }

    private static GameObject Make(string name, float x = 0f, float y = 0f, GameObject parent = null)
    {
        var obj = new GameObject(name);
        obj.transform.parent = parent?.transform;
        obj.transform.position = new Vector2(x, y);
        return obj;
    }

    private static T Add<T>(GameObject obj, params (string field, object value)[] fields) where T : Component, new()
    {
        var component = obj.AddComponent<T>();
        foreach (var (field, value) in fields)
        {
            typeof(T).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(component, value);
        }
        return component;
    }

    private static void MakeButton(string label, Action onClick, GameObject parent = null) => Add<Button>(Make(label, 0f, 0f, parent)).onClick = onClick;

    private static void Splash()
    {
        Add<LevelLoader>(Make("Level Loader"));
        var loading = Make("Loading");
        Add<SplashTextChanging>(loading, ("loadingText", Add<Text>(loading)));
        var music = Make("Music Player");
        Add<AudioSource>(music).Play();
        Add<MusicPlayer>(music);
        Add<DifficultySetter>(Make("Difficulty Setter"));
    }

    private static void StartScreen()
    {
        var loader = Add<LevelLoader>(Make("Level Loader"));
        MakeButton("Start", loader.LoadNextScene);
        MakeButton("Options", loader.LoadOptionScreen);
        MakeButton("Quit", loader.QuitGame);
    }

    private static void Options()
    {
        var loader = Add<LevelLoader>(Make("Level Loader"));
        var options = Add<OptionsController>(Make("Options Controller"),
            ("volumeSlider", Add<Slider>(Make("Volume"))), ("difficulitySlider", Add<Slider>(Make("Difficulty"))));
        MakeButton("Back", loader.QuitOptionScreen);
        MakeButton("Defaults", options.SetDefault);
    }

    private static void Box(GameObject obj, float width, float height) => Add<Collider2D>(obj).size = new Vector2(width, height);

    private static AnimationClip Clip(string condition, float length, params (float time, string function, float parameter)[] events)
    {
        return new AnimationClip
        {
            condition = condition,
            length = length,
            events = events.Select(e => new AnimationEvent { time = e.time, functionName = e.function, floatParameter = e.parameter, intParameter = (int)e.parameter }).ToArray(),
        };
    }

    private static GameObject MakeDefender(string name, int cost, GameObject prefabs, params AnimationClip[] clips)
    {
        var defender = Make(name, 0f, 0f, prefabs);
        Add<Defender>(defender, ("starCost", cost));
        Add<Health>(defender);
        Box(defender, 0.8f, 0.8f);
        Add<Animator>(defender).clips = clips;
        return defender;
    }

    private static GameObject MakeAttacker<T>(string name, float speed, GameObject prefabs, GameObject deathEffect, params AnimationClip[] clips) where T : Component, new()
    {
        var attacker = Make(name, 0f, 0f, prefabs);
        Add<AttackerSelfDestroier>(attacker);
        var body = Make(name, 0f, 0f, attacker);
        body.tag = "Attacker";
        Add<Attacker>(body);
        Add<T>(body);
        Add<Health>(body, ("deathVFX", deathEffect));
        Box(body, 0.6f, 0.6f);
        var attack = Clip("IsAttacking", 1f, (0f, "SetMovementSpeed", 0f), (0.5f, "StrikeCurrTarget", 25f));
        Add<Animator>(body).clips = clips.Append(attack).Append(Clip(null, 1f, (0f, "SetMovementSpeed", speed))).ToArray();
        return attacker;
    }

    private static void MakeDefenderButton(float x, GameObject defender)
    {
        var button = Make(defender.name + " Button", x, 6.4f);
        Add<DefenderButton>(button, ("defenderPrefab", defender.GetComponent<Defender>()));
        Add<SpriteRenderer>(button).color = new Color32(58, 58, 58, 255);
        Box(button, 0.8f, 0.8f);
    }

    private static GameObject MakeLabel(string name, string text)
    {
        var label = Make(name, 5f, 3f);
        Add<Text>(label).text = text;
        MakeButton("Menu", () => Object.FindObjectOfType<LevelController>().LoadHomepage(), label);
        return label;
    }

    private static void Level()
    {
        Add<Camera>(Make("Main Camera"));
        var prefabs = Make("Prefabs");
        prefabs.SetActive(false);
        var zucchini = Make("Zucchini", 0f, 0f, prefabs);
        Add<Projectile>(zucchini);
        Box(zucchini, 0.2f, 0.2f);
        var shooter = MakeDefender("Zucchini Shooter", 20, prefabs, Clip(null, 1f), Clip("IsAttacking", 1f, (0.5f, "Fire", 0f)));
        Add<Shooter>(shooter, ("zucchini", zucchini), ("gun", Make("Gun", 0.3f, 0.1f, shooter)));
        var starMaker = MakeDefender("Star Maker", 30, prefabs, Clip(null, 2f, (1f, "AddStars", 10f)));
        var graveStone = MakeDefender("Gravestone", 60, prefabs);
        graveStone.tag = "GraveStone";
        var deathEffect = Make("Death Effect", 0f, 0f, prefabs);
        var lizard = MakeAttacker<Lizard>("Lizard", 1f, prefabs, deathEffect);
        var fox = MakeAttacker<Fox>("Fox", 1.5f, prefabs, deathEffect, Clip("ShouldJump", 1f, (0f, "SetMovementSpeed", 2f), (0.98f, "ChangeJumpingStatus", 0f)));
        var field = Make("Field", 5f, 3f);
        Add<DefenderSpawner>(field);
        Box(field, 9f, 5f);
        MakeDefenderButton(1f, shooter);
        MakeDefenderButton(2f, starMaker);
        MakeDefenderButton(3f, graveStone);
        Add<StarDisplay>(Make("Stars", 5f, 6.4f)).gameObject.AddComponent<Text>();
        Add<LivesDisplay>(Make("Lives", 7f, 6.4f)).gameObject.AddComponent<Text>();
        Add<GameTimer>(Make("Level Timer", 9f, 6.4f)).gameObject.AddComponent<Slider>();
        var controller = Make("Level Controller");
        Add<AudioSource>(controller);
        Add<LevelController>(controller, ("winLabel", MakeLabel("Win Label", "You win!")), ("loseLabel", MakeLabel("Lose Label", "You lose!")));
        for (int lane = 1; lane <= 5; lane++)
        {
            Add<AttackerSpawner>(Make("Attacker Spawner", 10.3f, lane), ("attackerPrefabs", new[] { lizard, fox }));
        }
        Box(Add<DamageCollider>(Make("Damage Collider", -0.5f, 3f)).gameObject, 0.4f, 6f);
        Box(Add<ProjectileDestroier>(Make("Projectile Destroier", 11.5f, 3f)).gameObject, 1f, 6f);
    }
}
