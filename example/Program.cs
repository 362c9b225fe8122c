// The host's part of Unity: builds the named scene, runs frames at 60 a second with the keys read from
// standard input ("SECONDS [KEY ...]" a line) and prints what a screen would show after each line.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    public static void Main(string[] args)
    {
        // Without an argument the title scene is built; Scenes.Load also puts Time.timeScale back
        // to 1 first.
        Scenes.Load(args.Length > 0 ? args[0] : "title");
        Show();
        string line;
        // Reading stops at the end of standard input or once Engine.QuitRequested is set, so later
        // lines are not read.
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
        {
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) continue;
            try
            {
                // Seconds are parsed with the invariant culture, so "0.5" means half a second
                // whatever the system locale; "0.5 Space" holds Space for 30 frames.
                float seconds = float.Parse(words[0], CultureInfo.InvariantCulture);
                // Key names ignore case; the array is built before Hold runs, so one unknown name
                // aborts the whole line with no frame run and nothing shown.
                Scenes.Hold(seconds, words.Skip(1).Select(k => Enum.Parse<KeyCode>(k, true)).ToArray());
            }
            catch (Exception e) when (e is FormatException || e is ArgumentException)
            {
                Console.WriteLine($"? {line}: SECONDS [KEY ...] with KeyCode names ({e.Message})");
                continue;
            }
            Show();
        }
    }

    static void Show()
    {
        string scene = SceneManager.GetActiveScene().name;
        // A scene with no builder in Engine.Scenes is marked empty.
        Console.WriteLine($"== {Scenes.Seconds:F2}s  scene {scene}{(Scenes.Known(scene) ? "" : " (empty)")}  timeScale {Time.timeScale}  score {ScoreManager.score}{(Engine.QuitRequested ? "  quit requested" : "")}");
        foreach (var g in Engine.Objects)
        {
            var text = g.GetComponent<Text>();
            if (text != null) Console.WriteLine($"  text {g.name}: \"{text.text}\" alpha {text.color.a:F2} at {text.rectTransform.anchoredPosition}");
            var image = g.GetComponent<Image>();
            if (image != null) Console.WriteLine($"  image {g.name}: fill {image.fillAmount:F3}");
            var slider = g.GetComponent<Slider>();
            if (slider != null) Console.WriteLine($"  slider {g.name}: {slider.value:F2}");
            var audio = g.GetComponent<AudioSource>();
            // A source appears only once it has a clip or a one-shot; "at" marks a start still
            // ahead of dspTime.
            if (audio != null && (audio.clip != null || audio.oneShots.Count > 0))
                Console.WriteLine($"  audio {g.name}: {audio.clip?.name ?? "-"} {(audio.isPlaying ? "playing" : audio.scheduled > AudioSettings.dspTime ? $"at {audio.scheduled:F1}s" : "silent")} volume {audio.volume:F2}" +
                    (audio.oneShots.Count > 0 ? $", one-shots {audio.oneShots.Count} (last {audio.oneShots[^1]?.name})" : ""));
        }
        var player = GameObject.FindGameObjectWithTag("Player");
        if (player != null) Console.WriteLine($"  player at {player.transform.position}");
        // Untagged objects are left out; the others are counted per tag, in order of first
        // appearance.
        var tags = Engine.Objects.Where(g => g.tag != "Untagged").GroupBy(g => g.tag).Select(t => $"{t.Key} {t.Count()}");
        if (tags.Any()) Console.WriteLine($"  tagged: {string.Join(", ", tags)}");
    }
}
