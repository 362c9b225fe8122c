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

    // Seeds Random so that the boss's next roll is that attack, then sends Attack, as its idle time running out does.
    static void Attack(Boss boss, int roll, int n = 1)
    {
        int seed = 0;
        // Range(0, 5) gives 0 to 4, so a roll outside that range keeps this search going forever.
        do Random.InitState(++seed); while (Random.Range(0, 5) != roll);
        // The probe used up the draw; reseeding makes the boss's first Range(0, 5) come out as
        // roll.
        Random.InitState(seed);
        boss.gameObject.SendMessage("Attack", n);
    }

    [Fact]
    public void BossCyclesMissilesGunArmBeamsMovesAndBeamAndKeepsAttacking()
    {
        // Counted here so the end can show the run added nothing to Engine.Errors.
        int errors = Engine.Errors;
        Scenes.Load("Boss");
        // With its collider off, no shot at the player lands during the long run.
        Player.GetComponent<Collider>().enabled = false;
        Scenes.Hold(2);
        Assert.True(Body.GetBool("Cover"));
        var beam = Play.Get<ParticleSystem>("beam L");
        Assert.True(beam.isPlaying);
        // The beam's forward axis, (0, 0, 1) rotated, must point along -z to two places.
        Assert.Equal(-1, (beam.transform.rotation * new Vector3(0, 0, 1)).z, 2);
        Attack(Play.Get<Boss>("Boss"), 1);
        Scenes.Hold(4);
        Assert.False(Canon.GetBool("Gun"));
        Assert.True(beam.isPlaying && beam.gameObject.activeSelf);
        var seen = new HashSet<string>();
        float bossX = Play.Find("Boss").transform.position.x;
        // 400 half-second holds. The clear at i == 100 leaves only the last 299 holds, about 150
        // s, to show each attack.
        for (int i = 0; i < 400; i++)
        {
            Scenes.Hold(0.5f);
            if (Body.GetBool("Ude")) seen.Add("Ude");
            if (Canon.GetBool("Gun")) seen.Add("Gun");
            foreach (var g in Engine.Objects) seen.Add(g.name);
            if (Play.Find("Boss").transform.position.x != bossX) seen.Add("moved");
            if (i == 100) seen.Clear();
        }
        // Subset takes the superset first: all six entries must be in seen, which also holds every
        // object name.
        Assert.Subset(seen, new HashSet<string> { "Ude", "Gun", "missile(Clone)", "gun shot(Clone)", "arm beam(Clone)", "moved" });
        Assert.Equal(errors, Engine.Errors);
    }

    [Fact]
    public void BelowFourHundredTheBossStillIdlesBetweenAttacksOneAtATime()
    {
        Scenes.Load("Boss");
        Player.GetComponent<Collider>().enabled = false;
        Scenes.Hold(2);
        Shots.Hit(Play.Find("Boss"), "BombExplosion", 21);
        // The longest stretch with no attack to be seen: no arms, gun or cover, no missile launched, no move.
        var body = Play.Find("Boss").GetComponent<Rigidbody>();
        var flying = new HashSet<GameObject>();
        Vector3 velocity = body.velocity;
        // Starting above the 0.2 s and 3.1 s limits keeps the first frames from counting as a
        // launch or a move.
        float quiet = 0, longest = 0, sinceLaunch = 1, sinceMove = 5;
        for (int i = 0; i < 6000; i++)
        {
            Scenes.Hold(Scenes.Step);
            int acts = (Body.GetBool("Ude") ? 1 : 0) + (Canon.GetBool("Gun") ? 1 : 0) + (Body.GetBool("Cover") ? 1 : 0);
            // Arms, gun and cover may not show together.
            Assert.True(acts <= 1);
            sinceLaunch += Scenes.Step;
            sinceMove += Scenes.Step;
            // Add is true only for a missile not yet tracked. Inactive ones are dropped below, so
            // a reused missile counts as a new launch.
            foreach (var g in Engine.Objects) if (g.name == "missile(Clone)" && flying.Add(g)) sinceLaunch = 0;
            flying.RemoveWhere(g => !g.activeSelf);
            // Any change of velocity counts as a move.
            if ((body.velocity - velocity).magnitude > 0) sinceMove = 0;
            velocity = body.velocity;
            quiet = acts > 0 || sinceLaunch < 0.2f || sinceMove < 3.1f ? 0 : quiet + Scenes.Step;
            longest = System.Math.Max(longest, quiet);
        }
        Assert.True(longest > 1);
    }

    [Fact]
    public void ARepeatedLastAttackMovesOnToTheFirst()
    {
        Scenes.Load("Boss");
        var boss = Play.Get<Boss>("Boss");
        boss.enabled = false;
        // LastAct is private, so reflection sets it. With it at 4, a roll of 4 should give the
        // missiles, attack 0.
        typeof(Boss).GetField("LastAct", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(boss, 4);
        Attack(boss, 4);
        Scenes.Hold(0.15f);
        var missile = Play.Find("missile(Clone)");
        Assert.NotNull(missile);

        // The enraged salvo takes the spent missile from the list while this salvo still adds to it.
        int errors = Engine.Errors;
        Shots.Hit(missile, "Player");
        Assert.False(missile.activeSelf);
        boss.Damage(401);
        boss.enabled = true;
        Scenes.Hold(0.5f);
        // The same spent missile comes back active, so it is reused rather than replaced.
        Assert.True(missile.activeSelf);
        Assert.Equal(errors, Engine.Errors);
    }

    [Fact]
    public void BombOnTheBodyAndBeamOnTheWeakPointBringTheEffectWavesThenTheBossGoesOff()
    {
        Scenes.Load("Boss");
        Scenes.Hold(2);
        Shots.Hit(Play.Find("Boss"), "BombExplosion", 60);
        Scenes.Hold(1);
        Assert.Null(Play.Find("FirstPar effect"));
        Shots.Hit(Play.Find("weak point"), "beam");
        // No missile may be launched in the 0.5 s after the weak point is hit.
        int missiles = Engine.Objects.FindAll(g => g.name == "missile(Clone)").Count;
        Scenes.Hold(0.5f);
        Assert.Equal(missiles, Engine.Objects.FindAll(g => g.name == "missile(Clone)").Count);
        Play.Find("FirstPar effect").SetActive(false); // the first wave has played out
        Assert.Null(Play.Find("SecondPar effect"));
        Scenes.Hold(3);
        Assert.Null(Play.Find("FirstPar effect"));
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
        Attack(Play.Get<Boss>("Boss"), 0);
        Scenes.Hold(0.2f);
        var missile = Play.Find("missile(Clone)");
        while (missile.activeSelf) Scenes.Hold(Scenes.Step);
        Assert.True(Vector3.Distance(missile.transform.position, Player.transform.position) < 2);
        // Worked: 0.25 - 25 * 2 / 600 / 6 = 0.25 - 0.01389 = 0.23611.
        Assert.Equal(0.25f - 25 * 2 / 600f / 6, hp.fillAmount, 4);

        Player.GetComponent<Collider>().enabled = false;
        Attack(Play.Get<Boss>("Boss"), 1);
        GameObject shot = null;
        while ((shot = Play.Find("gun shot(Clone)")) == null) Scenes.Hold(Scenes.Step);
        Scenes.Hold(Scenes.Step);
        var boss = Play.Find("Boss").transform;
        // start and moved are taken from the boss's position, so the boss's own movement drops
        // out.
        Vector3 start = shot.transform.position - boss.position, toPlayer = Player.transform.position - shot.transform.position;
        Scenes.Hold(0.5f);
        Vector3 moved = shot.transform.position - boss.position - start;
        // 30 units in 0.5 s is 60 units a second.
        Assert.Equal(30, moved.magnitude, 0);
        // Compared as unit vectors against the line to the player one step after the shot
        // appeared.
        Assert.True(Vector3.Distance(moved / moved.magnitude, toPlayer / toPlayer.magnitude) < 0.01f);
        Scenes.Hold(3.5f);
        Assert.False(shot.activeSelf);
    }
}
