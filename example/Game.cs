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
            case "show":
                Show();
                return;
            default:
                Console.WriteLine("commands: wait SECONDS, press BUTTON, slide SLIDER VALUE, show");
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

    private static void Level()
    {
    }
}
