// The scenes of the game as the Unity editor would hold them: each creates the objects that its scripts
// look up and sets their fields, with Random.InitState first so that runs repeat. Art and sound are blank.
using Math = System.Math;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    public const float Step = 1f / 60f;
    /// <summary>Seconds run since the start.</summary>
    public static float Seconds { get; private set; }

    static Scenes()
    {
        Engine.Scenes["title"] = Title;
    }

    public static bool Known(string name) => Engine.Scenes.ContainsKey(name);

    public static void Load(string name)
    {
        Time.timeScale = 1;
        Engine.Load(name);
    }

    /// <summary>Holds the keys for that long at 60 frames a second (down in the first frame), then lets them go.</summary>
    public static void Hold(float seconds, params KeyCode[] keys)
    {
        Engine.Press(keys);
        for (int i = 0; i < Math.Round(seconds * 60) && !Engine.QuitRequested; i++)
        {
            Engine.Frame(Step);
            Seconds += Step;
        }
        Engine.Release(keys);
    }

    static void Title()
    {
        Random.InitState(1);
        var title = new GameObject("Title").AddComponent<title_script>();
        Set(title, "Speaker", Music(false, true));
        title.Intro_background = Add<Image>("Intro_background");
        title.Intro_White = Add<Image>("Intro_White");
        title.back = Add<Image>("back");
        title.game_start = Add<Text>("game_start");
        title.gellery = Add<Text>("gellery");
        title.option = Add<Text>("option");
        title.tutorial = Add<Text>("tutorial");
        title.endless = Add<Text>("endless");
        title.exit = Add<Text>("exit");
        title.Intro = Add<Text>("Intro");
    }

    // The music: two sources, BGM pairs and the endless clips, as blank clips.
    static MusicPlayer Music(bool endless, bool gallery)
    {
        var music = new GameObject("Speaker").AddComponent<MusicPlayer>();
        music.isEndless = endless;
        music.isGallery = gallery;
        Set(music, "Player", new[] { Add<AudioSource>("Speaker A"), Add<AudioSource>("Speaker B") });
        Set(music, "BGM", new[] { Clip("BGM0", 30), Clip("BGM1", 90) });
        Set(music, "EndlessClip", new[] { Clip("Endless0", 60), Clip("Endless1", 60) });
        return music;
    }

    static AudioClip Clip(string name, float seconds) => AudioClip.Create(name, (int)(44100 * seconds), 2, 44100, false);

    public static T Add<T>(string name, string tag = "Untagged") where T : Component, new() =>
        new GameObject(name) { tag = tag }.AddComponent<T>();

    /// <summary>Sets a serialized field, private ones included, as the scene file would.</summary>
    public static void Set(object target, string field, object value) =>
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
}
