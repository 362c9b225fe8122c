using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BossTests
{
    static GameObject Player => GameObject.FindGameObjectWithTag("Player");
    static Animator Body => Play.Get<Animator>("Body");
    static Animator Canon => Play.Get<Animator>("Canon");

    [Fact]
    public void BossCyclesMissilesGunArmBeamsMovesAndBeamAndKeepsAttacking()
    {
        Scenes.Load("Boss");
        Player.GetComponent<Collider>().enabled = false;
        Scenes.Hold(2);
        Assert.True(Body.GetBool("Cover"));
        var beam = Play.Get<ParticleSystem>("beam L");
        Assert.True(beam.isPlaying);
        Assert.Equal(-1, (beam.transform.rotation * new Vector3(0, 0, 1)).z, 2);
        var seen = new HashSet<string>();
        float bossX = Play.Find("Boss").transform.position.x;
        for (int i = 0; i < 400; i++)
        {
            Scenes.Hold(0.5f);
            if (Body.GetBool("Ude")) seen.Add("Ude");
            if (Canon.GetBool("Gun")) seen.Add("Gun");
            foreach (var g in Engine.Objects) seen.Add(g.name);
            if (Play.Find("Boss").transform.position.x != bossX) seen.Add("moved");
            if (i == 300) seen.Clear();
        }
        Assert.Subset(seen, new HashSet<string> { "Ude", "Gun", "missile(Clone)", "gun shot(Clone)", "arm beam(Clone)", "moved" });
    }

    [Fact]
    public void ARepeatedLastAttackMovesOnToTheFirst()
    {
        Scenes.Load("Boss");
        var boss = Play.Get<Boss>("Boss");
        boss.enabled = false;
        typeof(Boss).GetField("LastAct", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(boss, 4);
        int seed = 0;
        do Random.InitState(++seed); while (Random.Range(0, 5) != 4);
        Random.InitState(seed);
        boss.gameObject.SendMessage("Attack", 1);
        Scenes.Hold(0.5f);
        Assert.NotNull(Play.Find("missile(Clone)"));
    }

    [Fact]
    public void BombOnTheBodyAndBeamOnTheWeakPointBringTheEffectWavesThenTheBossGoesOff()
    {
        Scenes.Load("Boss");
        Scenes.Hold(2);
        Shots.Hit(Play.Find("Boss"), "BombExplosion");
        Scenes.Hold(1);
        Assert.Null(Play.Find("FirstPar effect"));
        Shots.Hit(Play.Find("weak point"), "beam");
        Scenes.Hold(0.5f);
        Assert.NotNull(Play.Find("FirstPar effect"));
        Assert.Null(Play.Find("SecondPar effect"));
        Scenes.Hold(3);
        Assert.NotNull(Play.Find("SecondPar effect"));
        Scenes.Hold(4.4f);
        Assert.NotNull(Play.Find("TherdPar effect"));
        Assert.NotNull(Play.Find("Boss"));
        Scenes.Hold(3);
        Assert.Null(Play.Find("Boss"));
    }

    [Fact]
    public void MissilesArriveAtThePlayerAndGunShotsFlyStraightAtIt()
    {
        Scenes.Load("Boss");
        Scenes.Hold(Scenes.Step);
        var hp = Play.Get<Image>("HpBar");
        Scenes.Hold(0.2f);
        var missile = Play.Find("missile(Clone)");
        while (missile.activeSelf) Scenes.Hold(Scenes.Step);
        Assert.True(Vector3.Distance(missile.transform.position, Player.transform.position) < 2);
        Assert.Equal(0.25f - 25 * 2 / 600f / 6, hp.fillAmount, 4);

        Player.GetComponent<Collider>().enabled = false;
        GameObject shot = null;
        while ((shot = Play.Find("gun shot(Clone)")) == null) Scenes.Hold(Scenes.Step);
        Scenes.Hold(Scenes.Step);
        var boss = Play.Find("Boss").transform;
        Vector3 start = shot.transform.position - boss.position, toPlayer = Player.transform.position - shot.transform.position;
        Scenes.Hold(0.5f);
        Vector3 moved = shot.transform.position - boss.position - start;
        Assert.Equal(30, moved.magnitude, 0);
        Assert.True(Vector3.Distance(moved / moved.magnitude, toPlayer / toPlayer.magnitude) < 0.01f);
        Scenes.Hold(3.5f);
        Assert.False(shot.activeSelf);
    }
}
