// The scenes of the game as the Unity editor would hold them: each creates the objects that its scripts
// look up and sets their fields, with Random.InitState first so that runs repeat. Art and sound are blank.
using System.Collections.Generic;
using ArgumentException = System.ArgumentException;
using Math = System.Math;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the clock and the scene builders: Load builds a scene through Engine, Hold advances it
/// frame by frame, and the private builders create each scene's objects.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// One frame of a 60-frames-a-second run; Hold passes it to every Engine.Frame call.
    /// </summary>
    public const float Step = 1f / 60f;
    /// <summary>Seconds run since the start.</summary>
    public static float Seconds => frames / 60f;
    /// <summary>
    /// Only Hold increments it and nothing resets it, so Seconds keeps counting across scene loads.
    /// </summary>
    static int frames;

    /// <summary>
    /// The static constructor runs before the first use of Scenes, so the builders are registered
    /// before Main's first Load; names are used exactly as spelled here.
    /// </summary>
    static Scenes()
    {
        Engine.Scenes["title"] = Title;
        Engine.Scenes["tutorial"] = Tutorial;
        Engine.Scenes["Endless"] = Endless;
        Engine.Scenes["Restartcssion"] = Restartcssion;
        Engine.Scenes["Boss"] = Boss;
    }

    public static bool Known(string name) => Engine.Scenes.ContainsKey(name);

    public static void Load(string name)
    {
        // Set back to 1 before each load, so a time scale left by the previous scene does not
        // carry into the next.
        Time.timeScale = 1;
        Engine.Load(name);
    }

    /// <summary>Holds the keys for that long at 60 frames a second (down in the first frame), then lets them go.</summary>
    public static void Hold(float seconds, params KeyCode[] keys)
    {
        Engine.Press(keys);
        // The frame count is seconds times 60, rounded: 0.5 gives 30 frames, 0.004 gives 0, yet
        // the keys are still pressed and released; a quit stops the run early.
        for (int i = 0; i < Math.Round(seconds * 60) && !Engine.QuitRequested; i++)
        {
            Engine.Frame(Step);
            // Counted per frame actually run, so Seconds shows less than asked when a quit cut the
            // run short.
            frames++;
        }
        Engine.Release(keys);
    }

    static void Title()
    {
        // Each builder seeds Random with its own fixed number first, so the random choices of its
        // scripts repeat from run to run.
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

    static void Tutorial()
    {
        Random.InitState(2);
        Player();
        var tutorial = new GameObject("Tutorial").AddComponent<TutorialExplnae>();
        tutorial.ClearGaugetext = Add<Text>("ClearGaugetext");
        tutorial.explane = Add<Text>("explane");
        tutorial.Subexplane = Add<Text>("Subexplane");
        tutorial.kuriatext = Add<Text>("kuriatext");
        tutorial.backgro = Add<Image>("backgro");
        tutorial.ClearGauge = Add<Slider>("ClearGauge");
        tutorial.Walls = Wall("Walls");
        // Within the tutorial, the energy tank is the only template that also carries itemsEffect,
        // with its own effect prefab.
        var tank = Body(Engine.Prefab("tankA"), "energytank", 1);
        tank.AddComponent<PresentEmerge>();
        tank.AddComponent<itemsEffect>().effect = Engine.Prefab("tank effect");
        tutorial.tankA = tank;
        tutorial.tankB = Body(Engine.Prefab("tankB"), "bombtank", 1);
        tutorial.tankB.AddComponent<PresentEmerge>();
        tutorial.enemy = Body(Engine.Prefab("enemy"), "enemy", 1);
        tutorial.enemy.AddComponent<PresentEmerge>();
        tutorial.g = Engine.Prefab("g");
        tutorial.hapen = HanPenSpawner();
        var plane = new GameObject("TutorialPlane").AddComponent<TutorialPlane>();
        plane.skelton = Engine.Prefab("skelton");
        // The skeleton floor is tagged "floor" and moves like the walls, but gets no collider
        // since it does not go through Body.
        plane.skelton.tag = "floor";
        plane.skelton.AddComponent<TutoPlaneMove>();
        plane.skeltonwall = Wall("skeltonwall");
    }

    static void Endless()
    {
        Random.InitState(3);
        Player();
        Music(true, false);
        HanPenSpawner();
        // The present box template: tag "present", trigger radius 1, handed to the PresentItem
        // script below.
        var present = Body(Engine.Prefab("present box"), "present", 1);
        present.AddComponent<PresentEmerge>();
        new GameObject("Presents").AddComponent<PresentItem>().PresentDebli = present;
        var debris = Engine.Prefab("debris");
        debris.tag = "debris";
        debris.AddComponent<rotatedebli>();
        new GameObject("Debris").AddComponent<Randomdebli>().debli = debris;
        Add<Image>("Space").gameObject.AddComponent<SpaceImageRotate>();
    }

    static void Restartcssion()
    {
        Random.InitState(4);
        // The loading scene holds only the NowLoading script and its black image.
        new GameObject("NowLoading").AddComponent<NowLoading>().Black = Add<Image>("Black");
    }

    static void Boss()
    {
        Random.InitState(5);
        Player();
        Music(false, false);
        // The boss body: tag "Boss", a trigger of radius 20, placed at z = 100.
        var boss = Body(new GameObject("Boss"), "Boss", 20);
        boss.transform.position = new Vector3(0, 0, 100);
        boss.AddComponent<Rigidbody>();
        var script = boss.AddComponent<Boss>();
        // Both animators sit on child parts at the boss's centre.
        Set(script, "Body", Part("Body", boss).AddComponent<Animator>());
        Set(script, "Canon", Part("Canon", boss).AddComponent<Animator>());
        Set(script, "boss", boss);
        // Missile and arm beam templates share the tag "TargetMisile" and radius 0.5; only the
        // missile is moved to the boss.
        var missile = Body(Engine.Prefab("missile"), "TargetMisile", 0.5f);
        missile.transform.position = boss.transform.position;
        missile.AddComponent<TrailRenderer>();
        missile.AddComponent<BossMissile>();
        Set(script, "PrefabMissile", missile);
        var armBeam = Body(Engine.Prefab("arm beam"), "TargetMisile", 0.5f);
        armBeam.AddComponent<TrailRenderer>();
        armBeam.AddComponent<BossBeam>();
        Set(script, "PrefabArmBeam", armBeam);
        var gun = Body(Engine.Prefab("gun shot"), "bullet", 0.5f);
        gun.AddComponent<BossGun>();
        gun.AddComponent<Bulletfalse>();
        Set(script, "PrefubGun", gun);
        foreach (var list in new[] { "ArmBeam", "Missile", "GunB" }) Set(script, list, new List<GameObject>());
        // Arm beam mounts sit 20 units left and right: with the boss at (0, 0, 100), LArmBeam ends
        // at world (-20, 0, 100).
        Set(script, "LArmBeam", Part("LArmBeam", boss, -20));
        Set(script, "RArmBeam", Part("RArmBeam", boss, 20));
        foreach (var wave in new[] { "FirstPar", "SecondPar", "TherdPar" })
            Set(script, wave, new[] { Off(new GameObject(wave + " effect")) });
        var beams = new[] { Off(new GameObject("beam L")), Off(new GameObject("beam R")) };
        foreach (var beam in beams)
        {
            beam.tag = "bullet";
            beam.transform.position = boss.transform.position;
            beam.AddComponent<ParticleSystem>();
        }
        Set(script, "beam", beams);
        // The weak point is a child 12 units below the boss, world (0, -12, 100), untagged, with a
        // trigger of radius 3 and a reference back to the boss script.
        var weakPoint = Body(Part("weak point", boss, 0, -12), "Untagged", 3);
        weakPoint.AddComponent<Boss_kassdame>();
        Set(weakPoint.GetComponent<Boss_kassdame>(), "bossscr", script);
    }

    // A part of the boss, placed beside its body.
    static GameObject Part(string name, GameObject boss, float x = 0, float y = 0)
    {
        var part = new GameObject(name);
        // SetParent keeps the world position, which would leave the new part at local (0, 0,
        // -100); the localPosition set after it is what places the part relative to the boss.
        part.transform.SetParent(boss.transform);
        part.transform.localPosition = new Vector3(x, y, 0);
        return part;
    }

    static GameObject Off(GameObject g)
    {
        g.SetActive(false);
        return g;
    }

    // The player with its HUD and the sound objects that the enemies look up, as every play scene has them.
    static GameObject Player()
    {
        var player = Body(new GameObject("Player"), "Player", 1);
        // Of all the colliders Body makes, only the player's is turned back from a trigger into a
        // solid one.
        player.GetComponent<Collider>().isTrigger = false;
        var control = player.AddComponent<NewPlayerController>();
        control.Player = player;
        control.Player_rig = player.AddComponent<Rigidbody>();
        var ui = player.AddComponent<PlayerUI>();
        ui.PLAYER = player;
        ui.Pause = new GameObject("Pause");
        ui.Pause.transform.localScale = Vector3.zero;
        ui.HPCircle = Add<Image>("HPCircle");
        ui.Bombback = Add<Image>("Bombback");
        ui.NewBomb = Add<Image>("NewBomb");
        ui.HpBar = Add<Image>("HpBar");
        ui.HPA = Add<Image>("HPA");
        ui.Carsor_l = Add<Image>("Carsor_l");
        ui.Carsor_r = Add<Image>("Carsor_r");
        ui.BlackBoard = Add<Image>("BlackBoard");
        // Menu labels are stacked by anchored y: Restart at -100, Difficulty at -170, Title at
        // -240.
        ui.Gameover = Label("Gameover", "GAME OVER", 0, 200);
        ui.Restart = Label("Restart", "Restart", 0, -100);
        ui.backdifficult = Label("backdifficult", "Difficulty", 0, -170);
        ui.exitgame = Label("exitgame", "Title", 0, -240);
        ui.Carsor = Label("Carsor", ">", 0, 0);
        // These three go in through Set, which also accepts a private field marked SerializeField.
        Set(ui, "gameback", Label("gameback", "Back to game", 0, 60));
        Set(ui, "keyconfig", Label("keyconfig", "Key config", 0, 0));
        Set(ui, "titelback", Label("titelback", "Back to title", 0, -60));
        ui.expl = Engine.Prefab("expl");
        player.AddComponent<Crashenemy>();
        Add<AudioSource>("Audio", "Audio");
        Add<AudioSource>("AudioDamaged", "AudioDamaged");
        return player;
    }

    // The HanPen spawner: a pool of HanPen, the enemy of the endless mode.
    static GameObject HanPenSpawner()
    {
        var hanpen = Body(Engine.Prefab("HanPen"), "enemy", 1);
        var script = hanpen.AddComponent<HanPenScript>();
        // Blank clips of 1 s and 0.2 s: 0.2 s gives (int)(44100 × 0.2) = 8820 samples, so its
        // length reads back as 0.2.
        script.explosion = Clip("explosion", 1);
        script.damaged = Clip("damaged", 0.2f);
        var spawner = new GameObject("HanPen spawner").AddComponent<TestRandomEnemy>();
        spawner.enemies = hanpen;
        return spawner.gameObject;
    }

    // A wall panel of the tutorial course, coming at the player.
    static GameObject Wall(string name)
    {
        var wall = Body(Engine.Prefab(name), "wall", 15);
        wall.AddComponent<TutoPlaneMove>();
        return wall;
    }

    // A tag and a trigger collider of that radius.
    public static GameObject Body(GameObject g, string tag, float radius)
    {
        // The tag is overwritten and a new Collider added on each call; GetComponent then finds
        // the first one added.
        g.tag = tag;
        var collider = g.AddComponent<Collider>();
        collider.isTrigger = true;
        collider.radius = radius;
        return g;
    }

    static Text Label(string name, string text, float x, float y)
    {
        var label = Add<Text>(name);
        label.text = text;
        label.rectTransform.anchoredPosition = new Vector2(x, y);
        return label;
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

    /// <summary>
    /// Stereo at 44100 Hz; AudioClip.Create stores samples over frequency as the length, so seconds
    /// come back as given, less any truncation.
    /// </summary>
    static AudioClip Clip(string name, float seconds) => AudioClip.Create(name, (int)(44100 * seconds), 2, 44100, false);

    public static T Add<T>(string name, string tag = "Untagged") where T : Component, new() =>
        new GameObject(name) { tag = tag }.AddComponent<T>();

    /// <summary>Sets a serialized field (public, or private with [SerializeField]) as the scene file would.</summary>
    public static void Set(object target, string field, object value)
    {
        // Finds instance fields of any access declared on the type, plus non-private inherited
        // ones; an unknown name leaves f null and the next line throws NullReferenceException.
        var f = target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        // Only public fields or those marked SerializeField pass; any other field throws
        // ArgumentException, as a scene file could not set it either.
        if (!f.IsPublic && !f.IsDefined(typeof(SerializeField))) throw new ArgumentException($"{field} is not serialized");
        f.SetValue(target, value);
    }
}
