/*
 * Checks the player's flight, damage, bomb gauge, pause menu and game-over flow in Endless by
 * holding keys for set times and reading UI fills, colours and positions. HP is read from the
 * HpBar image's fill, which starts at 0.25, so every damage figure is converted into fill units.
 * PlayerUI.recoverpoint is a static that the tests write directly, to force healing or death
 * without waiting on play.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PlayerTests
{
    static GameObject Player => GameObject.FindGameObjectWithTag("Player");
    static float Hp => Play.Get<Image>("HpBar").fillAmount;

    [Fact]
    public void FlightSpeedsUpToTheLimitStaysInsideTheBoxAndSlowsWhenLetGo()
    {
        Scenes.Load("Endless");
        Scenes.Hold(2, KeyCode.W);
        var body = Player.GetComponent<Rigidbody>();
        Assert.InRange(body.velocity.y, 7.5f, 8.5f);
        Assert.InRange(Player.transform.position.y, 4.99f, 5.01f);
        Scenes.Hold(1.5f);
        Assert.Equal(0, body.velocity.y);
        Scenes.Hold(0.5f, KeyCode.A);
        Assert.True(body.velocity.x < -4);
    }

    [Fact]
    public void HitsTakeHpByTagOnlyOnceIn1point2SecondsAndRecoveryStopsAtTheMaximum()
    {
        Scenes.Load("Endless");
        Scenes.Hold(0.1f);
        Assert.Equal(0.25f, Hp, 3);
        Shots.Hit(Player, "wall");
        // Wall damage in fill units is 30*2/600/10 = 0.01, so the bar drops from 0.25 to 0.24.
        float afterWall = 0.25f - 30 * 2 / 600f / 10;
        Assert.Equal(afterWall, Hp, 4);
        // An enemy hit right after the wall changes nothing, because any hit within 1.2 seconds of
        // the last one is ignored.
        Shots.Hit(Player, "enemy");
        Assert.Equal(afterWall, Hp, 4);
        Scenes.Hold(1.2f);
        Shots.Hit(Player, "enemy");
        // Enemy damage is 20*2/600/8 ≈ 0.00833, which leaves about 0.2317.
        Assert.Equal(afterWall - 20 * 2 / 600f / 8, Hp, 4);
        // A huge recovery value shows that healing is clamped at the 0.25 maximum, where the bar's
        // green channel reads 250/255.
        PlayerUI.recoverpoint = 1000;
        Scenes.Hold(Scenes.Step);
        Assert.Equal(0.25f, Hp, 4);
        Assert.Equal(250 / 255f, Play.Get<Image>("HpBar").color.g, 3);
    }

    [Fact]
    public void BombKeyEmptiesTheGaugeWhichRefillsBeforeTheNextBomb()
    {
        Scenes.Load("Endless");
        Scenes.Hold(0.1f, KeyCode.B);
        var bomb = Play.Get<Image>("NewBomb");
        Assert.True(PlayerUI.bombshot);
        Assert.True(bomb.fillAmount < 0.02f);
        Scenes.Hold(3);
        float half = bomb.fillAmount;
        // Pressing B again before the gauge refills does not empty it, so the fill keeps rising
        // past its 3-second reading.
        Scenes.Hold(0.1f, KeyCode.B);
        Assert.True(bomb.fillAmount > half && half > 0.2f);
        Scenes.Hold(8);
        Assert.Equal(1, bomb.fillAmount, 3);
        Assert.False(PlayerUI.bombshot);
    }

    [Fact]
    public void InGameMenuStopsTimeAndOpensOption()
    {
        Scenes.Load("Endless");
        Scenes.Hold(0.1f, KeyCode.DownArrow);
        // Menu keys pressed during play must not change the scene.
        Scenes.Hold(0.1f, KeyCode.Return);
        Assert.Equal("Endless", Play.Scene);
        Scenes.Hold(0.5f, KeyCode.P);
        Assert.Equal(0, Time.timeScale);
        Assert.True(Play.Find("Pause").transform.localScale.x > 0.5f);
        Scenes.Hold(0.1f, KeyCode.DownArrow);
        Assert.Equal(-200, Play.Get<Text>("Carsor").rectTransform.anchoredPosition.x);
        Assert.Equal(30, Play.Get<Text>("Carsor").rectTransform.anchoredPosition.y);
        Scenes.Hold(0.1f, KeyCode.Return);
        Assert.Equal("option", Play.Scene);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void GameOverStopsTimeFadesInTheMenuAndRestartLoadsRestartcssion()
    {
        Scenes.Load("Endless");
        Scenes.Hold(0.1f);
        // A large negative recovery drains HP. The explosion exists while time still runs, and
        // time stops within the following five seconds.
        PlayerUI.recoverpoint = -1000;
        Scenes.Hold(3);
        Assert.Equal(1, Time.timeScale);
        Assert.Contains(Engine.Objects, g => g.name == "expl(Clone)");
        Scenes.Hold(5);
        Assert.Equal(0, Time.timeScale);
        Assert.True(Play.Get<Text>("Restart").color.a >= 1);
        Assert.True(Play.Get<Image>("BlackBoard").color.a > 0.9f);
        Assert.Null(Play.Find("Carsor_l"));
        // The restart cursor appears only after Space; Return then loads Restartcssion.
        Scenes.Hold(0.1f, KeyCode.Space);
        Assert.NotNull(Play.Find("Carsor_l"));
        Scenes.Hold(0.1f, KeyCode.Return);
        Assert.Equal("Restartcssion", Play.Scene);
    }
}
