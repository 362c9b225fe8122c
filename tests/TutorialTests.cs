/*
 * Plays through the tutorial steps with held keys and hits, reading the step text, the OK text and
 * the ClearGauge slider. It also checks where course rows spawn and move, and how a wall hit tilts
 * the player.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TutorialTests
{
    static string Step => Play.Get<Text>("explane").text;
    static string Ok => Play.Get<Text>("kuriatext").text;

    [Fact]
    public void StepsAdvanceOnTheirKeysWithOkBetweenAndTanksShotDown()
    {
        // Reset here because destroycheck is static and other tests leave it raised.
        TutorialExplnae.destroycheck = 0;
        Scenes.Load("tutorial");
        Scenes.Hold(0.1f);
        Assert.Equal("1.移動", Step);
        // Three seconds of W fill half the gauge and about six clear the step. OK then shows, and
        // 2.1 seconds later the next step starts with OK emptied.
        Scenes.Hold(3, KeyCode.W);
        Assert.Equal(0.5f, Play.Get<Slider>("ClearGauge").value, 1);
        Scenes.Hold(3.1f, KeyCode.W);
        Assert.Equal("OK!!", Ok);
        Scenes.Hold(2.1f);
        Assert.Equal("2.Shift移動", Step);
        Assert.Equal("", Ok);
        Scenes.Hold(3.1f, KeyCode.D);
        Scenes.Hold(2.1f);
        Assert.Equal("3.ボム", Step);
        Scenes.Hold(0.1f, KeyCode.B);
        // One bomb fills half the gauge.
        Scenes.Hold(8);
        Assert.Equal(0.5f, Play.Get<Slider>("ClearGauge").value, 2);
        Scenes.Hold(0.1f, KeyCode.B);
        Scenes.Hold(2.1f);
        Assert.Equal("4.スロームーブ", Step);
        Scenes.Hold(3, KeyCode.LeftShift);
        // With keytype 2 the gauge stays at half, and 3.1 seconds of JoystickButton10 finish the
        // step. keytype is then set back to 1.
        title_script.keytype = 2;
        Scenes.Hold(2);
        Assert.Equal(0.5f, Play.Get<Slider>("ClearGauge").value, 2);
        Scenes.Hold(3.1f, KeyCode.JoystickButton10);
        title_script.keytype = 1;
        Scenes.Hold(2.1f);
        Assert.Equal("5.スピン", Step);
        for (int i = 0; i < 6; i++) Scenes.Hold(0.8f, KeyCode.C);
        Scenes.Hold(2.1f);
        Assert.Equal("6.補給タンク", Step);
        var tanks = new[] { GameObject.FindGameObjectWithTag("energytank"), GameObject.FindGameObjectWithTag("bombtank") };
        Assert.All(tanks, Assert.NotNull);
        // Three beams destroy a tank and spawn its twelve effects; each tank is worth half the
        // gauge.
        Shots.Hit(tanks[0], "beam", 3);
        Assert.Equal(12, Engine.Objects.FindAll(g => g.name == "tank effect(Clone)").Count);
        Assert.Equal(0.5f, Play.Get<Slider>("ClearGauge").value, 2);
        Shots.Hit(tanks[1], "beam", 3);
        Scenes.Hold(2.1f);
        Assert.Equal("7.基本的な敵", Step);
    }

    [Fact]
    public void CourseRowsComeFrom420AndGoBy10AndAWallShakesThePlayerOncePer1point2Seconds()
    {
        Scenes.Load("tutorial");
        Scenes.Hold(0.6f);
        var floor = GameObject.FindGameObjectsWithTag("floor");
        Assert.Equal(19, floor.Length);
        Assert.InRange(floor[0].transform.position.z, 410, 420);
        // Ten seconds later no row lies outside z 10 to 420, and some wall sits beyond x -50.
        Scenes.Hold(10);
        Assert.All(GameObject.FindGameObjectsWithTag("floor"), g => Assert.InRange(g.transform.position.z, 10, 420));
        Assert.Contains(GameObject.FindGameObjectsWithTag("wall"), g => g.transform.position.x < -50);

        var player = GameObject.FindGameObjectWithTag("Player");
        Shots.Hit(player, "wall");
        // Eight steps after a wall hit the player is tilted 21 degrees, and level again within
        // half a second. A second hit inside 1.2 seconds does not tilt it.
        Scenes.Hold(8 * Scenes.Step);
        Assert.Equal(21, Tilt(player), 1);
        Scenes.Hold(0.5f);
        Assert.Equal(0, Tilt(player), 1);
        Shots.Hit(player, "wall");
        Scenes.Hold(8 * Scenes.Step);
        Assert.Equal(0, Tilt(player), 1);

        // Leaving the scene within the 1.2 seconds does not keep the next player from shaking.
        Scenes.Load("tutorial");
        player = GameObject.FindGameObjectWithTag("Player");
        Shots.Hit(player, "wall");
        Scenes.Hold(8 * Scenes.Step);
        Assert.Equal(21, Tilt(player), 1);
    }

    /// <summary>
    /// Maps the 0–360 Euler angle into -180..180, so an angle of 339 reads -21.
    /// </summary>
    static float Tilt(GameObject g)
    {
        float z = g.transform.localEulerAngles.z;
        return z > 180 ? z - 360 : z;
    }
}
