/*
 * Tests single behaviours outside the game's scenes. Each Rig.Build registers a builder, loads it
 * as the "rig" scene, and hands the created objects back through captured locals. Builders set
 * component fields by hand before the first frame. Engine.Errors is compared before and after
 * wherever a test must finish without logged errors. Time advances only through Scenes.Hold and
 * Shots.Hit, so every assertion depends on held seconds and frame steps.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RigTests
{
    [Fact]
    public void PauseOverlayOpensStopsTimeMovesTheCursorAndClosesWithItsLines()
    {
        int errors = Engine.Errors;
        // This static is set before the build, so the value is already in place when the pause
        // component starts.
        AirWing_Pause.playnow = 1;
        AirWing_Pause pause = null;
        Rig.Build(() =>
        {
            pause = new GameObject("Pause").AddComponent<AirWing_Pause>();
            pause.PauseMenu = Scenes.Add<Image>("PauseMenu");
            pause.BlackOutImage = new GameObject("BlackOutImage");
            pause.e = Scenes.Add<Canvas>("Canvas");
            pause.GameBackText = Scenes.Add<Text>("GameBackText");
            pause.GameBackText.rectTransform.anchoredPosition = new Vector2(0, 50);
            pause.ExitText = Scenes.Add<Text>("ExitText");
            pause.ExitText.rectTransform.anchoredPosition = new Vector2(0, -50);
            // The cursor lines up with these texts' y positions, so one DownArrow puts it at
            // ExitText's -50.
            pause.pausetext = new[] { pause.GameBackText, pause.ExitText };
            pause.pausecarsor_1 = Scenes.Add<Text>("Cursor");
            var line = Engine.Prefab("line");
            line.tag = "line";
            line.AddComponent<Image>();
            line.AddComponent<DestroyLine>();
            new GameObject("Lines").AddComponent<TextEffect>().Line = line;
        });
        Scenes.Hold(0.1f);
        // In the closed state the menu has zero scale and no BlackOutImage object exists.
        Assert.Equal(0, pause.PauseMenu.transform.localScale.x);
        Assert.Null(Play.Find("BlackOutImage"));
        // Escape opens the overlay: the black-out object appears and line prefabs spawn, starting
        // below y 1080.
        Scenes.Hold(0.1f, KeyCode.Escape);
        Assert.NotNull(Play.Find("BlackOutImage"));
        Assert.True(Play.Count("line") > 0);
        var first = GameObject.FindGameObjectsWithTag("line")[0];
        Assert.True(first.transform.position.y < 1080);
        // Three seconds later time is frozen, the menu has scaled up, and ExitText is opaque. By
        // then the first line has moved below y 0 and lost its Image.
        Scenes.Hold(3);
        Assert.Equal(0, Time.timeScale);
        Assert.True(pause.PauseMenu.transform.localScale.y >= 0.8f && pause.ExitText.color.a >= 1);
        Assert.True(first.transform.position.y < 0 && first.GetComponent<Image>() == null);
        Scenes.Hold(0.1f, KeyCode.DownArrow);
        Assert.Equal(new Vector2(-100, -50).y, pause.pausecarsor_1.rectTransform.anchoredPosition.y);
        // A second Escape restores time at once and clears every line. The menu shrinks back and
        // BlackOutImage is gone within two seconds.
        Scenes.Hold(0.1f, KeyCode.Escape);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(0, Play.Count("line"));
        Scenes.Hold(2);
        Assert.Equal(0, pause.PauseMenu.transform.localScale.x);
        Assert.Null(Play.Find("BlackOutImage"));
        Assert.Equal(errors, Engine.Errors);
    }

    [Fact]
    public void ArtifactEnemyDiesOnItsFourthBeamAndTestEnemyGoesRoundACircle()
    {
        // The score is static and shared with other tests, so only the +300 from this kill is
        // checked.
        int score = ScoreManager.score;
        GameObject artifact = null, circler = null;
        Rig.Build(() =>
        {
            Scenes.Add<AudioSource>("Audio", "Audio");
            Scenes.Add<AudioSource>("AudioDamaged", "AudioDamaged");
            artifact = Rig.Thing("artifact", "enemy", 1);
            artifact.transform.position = new Vector3(0, 0, 50);
            artifact.AddComponent<ArtifactEnemy>().explosion = AudioClip.Create("explosion", 44100, 2, 44100, false);
        });
        Scenes.Hold(0.1f);
        // Three beams leave it alive and pushed toward smaller z; the fourth beam destroys it.
        Shots.Hit(artifact, "beam", 3);
        Assert.True(artifact.activeSelf);
        Assert.True(artifact.transform.position.z < 50);
        Shots.Hit(artifact, "beam");
        Assert.False(artifact.activeSelf);
        Assert.Equal(score + 300, ScoreManager.score);
        Assert.Equal("explosion", Play.Get<AudioSource>("Audio").oneShots[0].name);

        // A second Rig.Build replaces the scene. TestEnemy needs no fields, is beyond radius 25 at
        // 4 seconds and back within 1 of the origin at 8.
        Rig.Build(() => (circler = new GameObject("circler")).AddComponent<TestEnemy>());
        Scenes.Hold(4);
        Assert.True(circler.transform.position.magnitude > 25);
        Scenes.Hold(4);
        Assert.True(circler.transform.position.magnitude < 1);
    }

    [Fact]
    public void BombsBurstIntoBlastsThatGoAndEffectsAreLeftBehind()
    {
        GameObject timed = null, onEnemy = null, explosion = null, tank = null, tutorialTank = null;
        Rig.Build(() =>
        {
            // Both bombs share one blast prefab, and each burst adds a BombExplosion-tagged copy
            // with radius 3.
            var blast = Rig.Thing("blast", "BombExplosion", 3, prefab: true);
            blast.AddComponent<DesBomb>();
            timed = Rig.Thing("timed bomb");
            timed.AddComponent<BombDestroy>().explosionCollider = blast;
            onEnemy = Rig.Thing("bomb on enemy");
            onEnemy.transform.position = new Vector3(20, 0, 0);
            onEnemy.AddComponent<BombDestroy>().explosionCollider = blast;
            explosion = new GameObject("exploding");
            explosion.AddComponent<DestroyExplosion>().Effectexplosion = Engine.Prefab("effect");
            tank = new GameObject("tank") { tag = "energytank" };
            tank.AddComponent<itemsEffect>().effect = Engine.Prefab("tank effect");
            tutorialTank = new GameObject("tutorial tank") { tag = "energytank" };
            tutorialTank.AddComponent<TutorialEffect>().effect = Engine.Prefab("tutorial effect");
        });
        Scenes.Hold(0.1f);
        // An enemy-tagged shot destroys this bomb on the spot and leaves a single blast, while the
        // timed bomb still waits.
        Shots.Hit(onEnemy, "enemy");
        Assert.Null(Play.Find("bomb on enemy"));
        Assert.Single(GameObject.FindGameObjectsWithTag("BombExplosion"));
        Assert.NotNull(Play.Find("timed bomb"));
        // Within 0.4 more seconds the timed bomb bursts too, making two blasts. Both blasts are
        // gone 0.6 seconds later.
        Scenes.Hold(0.4f);
        Assert.Null(Play.Find("timed bomb"));
        Assert.Equal(2, Play.Count("BombExplosion"));
        Scenes.Hold(0.6f);
        Assert.Equal(0, Play.Count("BombExplosion"));

        // Disabling the object spawns one effect and destroying it spawns a second, so disable and
        // destroy each count.
        explosion.SetActive(false);
        Assert.Single(Engine.Objects.FindAll(g => g.name == "effect(Clone)"));
        explosion.SetActive(true);
        Object.Destroy(explosion);
        Scenes.Hold(Scenes.Step);
        Assert.Equal(2, Engine.Objects.FindAll(g => g.name == "effect(Clone)").Count);
        tank.SetActive(false);
        tutorialTank.SetActive(false);
        // Disabling either kind of tank spawns twelve copies of its effect.
        Assert.Equal(12, Engine.Objects.FindAll(g => g.name == "tank effect(Clone)").Count);
        Assert.Equal(12, Engine.Objects.FindAll(g => g.name == "tutorial effect(Clone)").Count);
    }

    [Fact]
    public void GravityBombPullsThePlayerThenExplodes()
    {
        GameObject player = null;
        Text test7 = null, test8 = null;
        Rig.Build(() =>
        {
            // The fixed seed makes Garvitybomb's random rolls repeat on every run, so the
            // positions and timings below stay the same.
            Random.InitState(7);
            player = new GameObject("Player") { tag = "Player" };
            player.AddComponent<Rigidbody>();
            var gravity = player.AddComponent<Garvitybomb>();
            gravity.Gbomb = Engine.Prefab("shell");
            gravity.Gbomb.tag = "Gbomb";
            gravity.Gbomb.AddComponent<Rigidbody>();
            gravity.gravityeffect = Engine.Prefab("field");
            gravity.gravityeffect.tag = "Gravityeffect";
            gravity.Bombcollider = Rig.Thing("blast", "BombExplosion", 1.5f, prefab: true);
            gravity.test7 = test7 = Scenes.Add<Text>("test7");
            gravity.test8 = test8 = Scenes.Add<Text>("test8");
        });
        Scenes.Hold(0.5f);
        Assert.True(GameObject.FindGameObjectWithTag("Gbomb").transform.position.z < 30);
        while (GameObject.FindGameObjectWithTag("Gravityeffect") == null) Scenes.Hold(Scenes.Step);
        Assert.True(GameObject.FindGameObjectWithTag("Gravityeffect").transform.position.z <= -2.93f);
        Scenes.Hold(5 * Scenes.Step);
        Vector3 field = GameObject.FindGameObjectWithTag("Gravityeffect").transform.position;
        Vector3 pull = player.GetComponent<Rigidbody>().velocity;
        // The velocity has a positive dot product with the field's x and y position. With the
        // player starting at the origin, this means it is pulled toward the field.
        Assert.True(pull.x * field.x + pull.y * field.y > 0);
        // test7 must parse as a number within ±0.49, and test8 must not read negative zero.
        Assert.InRange(float.Parse(test7.text, System.Globalization.CultureInfo.InvariantCulture), -0.49f, 0.49f);
        Assert.NotEqual("-0", test8.text);
        // Three hundred steps after the field appeared, it is gone and a blast exists; the blast
        // lasts less than 0.15 seconds.
        Scenes.Hold(295 * Scenes.Step);
        Assert.Null(GameObject.FindGameObjectWithTag("Gravityeffect"));
        Assert.NotNull(GameObject.FindGameObjectWithTag("BombExplosion"));
        Scenes.Hold(0.15f);
        Assert.Null(GameObject.FindGameObjectWithTag("BombExplosion"));
    }

    [Fact]
    public void NowLoadingSpinsThenLoadsTutorialAndTheGoalLoadsStage2OnlyForThePlayer()
    {
        // Restartcssion spins the Black image and reaches the tutorial scene by about 2.1 seconds.
        Scenes.Load("Restartcssion");
        Scenes.Hold(0.5f);
        Assert.NotEqual(0, Play.Find("Black").transform.localEulerAngles.z);
        Scenes.Hold(1.6f);
        Assert.Equal("tutorial", Play.Scene);

        GameObject visitor = null;
        Rig.Build(() =>
        {
            Rig.Thing("goal", radius: 2).AddComponent<Clearhanten>();
            visitor = Rig.Thing("visitor", "enemy");
            visitor.transform.position = new Vector3(10, 0, 0);
        });
        // The enemy-tagged visitor is moved onto the goal and the scene stays "rig". Only a
        // Player-tagged body on the goal loads Stage2.
        visitor.transform.position = Vector3.zero;
        Scenes.Hold(0.1f);
        Assert.Equal("rig", Play.Scene);
        Rig.Thing("player", "Player");
        Scenes.Hold(0.1f);
        Assert.Equal("Stage2", Play.Scene);
    }

    [Fact]
    public void SmallEffectsPopUpTurnComeAtTheCameraAndPinTheIcon()
    {
        int errors = Engine.Errors;
        Text popup = null;
        GameObject space = null, mover = null, icon = null;
        Rig.Build(() =>
        {
            popup = Scenes.Add<Text>("popup");
            popup.gameObject.AddComponent<PopUp>();
            space = new GameObject("space");
            space.AddComponent<SpaceImageRotate>();
            mover = new GameObject("mover");
            mover.AddComponent<MoveZ>();
            icon = new GameObject("icon");
            icon.transform.position = new Vector3(3, 4, 5);
            Scenes.Set(new GameObject("pointer").AddComponent<TragetPointer>(), "TargetIcon", icon);
        });
        Scenes.Hold(Scenes.Step);
        // After one step the popup's alpha is 0.5 - 0.5·cos(π/10). The popup still exists at about
        // 0.5 seconds and is removed by about 1 second.
        Assert.Equal(0.5f - 0.5f * Mathf.Cos(Mathf.PI / 10), popup.color.a, 4);
        Scenes.Hold(0.5f);
        Assert.NotNull(Play.Find("popup"));
        Scenes.Hold(0.5f);
        Assert.Null(Play.Find("popup"));
        // These expectations scale per-second rates by 61/60: MoveZ moves -50 per second in z and
        // SpaceImageRotate turns 3 degrees per second. The pointer is expected to leave the icon
        // at the origin.
        Assert.Equal(-50 * 61 / 60f, mover.transform.position.z, 2);
        Assert.Equal(3 * 61 / 60f, space.transform.localEulerAngles.z, 2);
        Assert.Equal(0, icon.transform.position.magnitude);
        Assert.Equal(errors, Engine.Errors);
    }

    [Fact]
    public void TestRigsFollowAndPullThePlayerAndShowAHit()
    {
        Rigidbody player = null;
        Camera camera = null;
        Text text = null;
        Rig.Build(() =>
        {
            var body = Rig.Thing("Player", "Player", 1);
            body.GetComponent<Collider>().isTrigger = false;
            body.transform.position = new Vector3(3, 4, 0);
            player = body.AddComponent<Rigidbody>();
            var rig = new GameObject("rig").AddComponent<Testscropt>();
            rig.Player = player;
            rig.Main = camera = Scenes.Add<Camera>("Main Camera");
            var wall = Rig.Thing("bumper", radius: 1);
            wall.GetComponent<Collider>().isTrigger = false;
            wall.transform.position = new Vector3(20, 0, 0);
            var bump = wall.AddComponent<Oncollision>();
            bump.test4 = text = Scenes.Add<Text>("test4");
        });
        // With the player at (3,4,0), the rig is expected to do three things. It puts the camera
        // at (3,1,-30), pulls the player by 9.8/60 along (-0.6,-0.8) toward the origin, and turns
        // itself to atan2(4,3) ≈ 53.13 degrees.
        Scenes.Hold(Scenes.Step);
        Assert.Equal(new Vector3(3, 1, -30).ToString(), camera.transform.position.ToString());
        Assert.True(Vector3.Distance(new Vector3(-0.6f, -0.8f, 0) * 9.8f / 60, player.velocity) < 1e-4f);
        Assert.Equal(53.13f, Play.Find("rig").transform.localEulerAngles.z, 2);
        // Straight above the origin the pull points down, at 9.8/60 per step, and the bumper still
        // reads "No hit".
        player.transform.position = new Vector3(0, 4, 0);
        player.velocity = Vector3.zero;
        Scenes.Hold(Scenes.Step);
        Assert.True(Vector3.Distance(new Vector3(0, -9.8f / 60, 0), player.velocity) < 1e-4f);
        Assert.Equal("No hit", text.text);
        // The rig is disabled so its pull stops while the player, at x 19, touches the radius-1
        // bumper at x 20. The bumper then writes "hit" and sets the x velocity to -6.
        Play.Get<Testscropt>("rig").enabled = false;
        player.transform.position = new Vector3(19, 0, 0);
        Scenes.Hold(Scenes.Step);
        Assert.Equal("hit", text.text);
        Assert.Equal(-6, player.velocity.x);
    }
}
