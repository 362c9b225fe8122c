/*
 * Drives the Endless scene with frame holds and tag hits, then checks enemy death, scoring, spawn
 * timing and the music crossfade against fixed numbers. The score and the tutorial destroy counter
 * are static and carry over between tests. For that reason the score is read as a baseline first
 * and later compared as an offset. Each test loads its own scene first, because every lookup goes
 * by tag or name in the active scene.
 */
using UnityEngine;
using Xunit;

public class EndlessTests
{
    [Fact]
    public void HanPenDiesOnItsNineteenthBeamAndAPresentBoxAtOnceOnABomb()
    {
        Scenes.Load("Endless");
        Scenes.Hold(0.1f);
        int score = ScoreManager.score;
        var hanpen = GameObject.FindGameObjectWithTag("enemy");
        // Eighteen beams leave the enemy alive and play one damage sound each. The nineteenth beam
        // kills it, adds 500 to both score and bonus, and plays the explosion clip.
        Shots.Hit(hanpen, "beam", 18);
        Assert.True(hanpen.activeSelf);
        Assert.Equal(18, Play.Get<AudioSource>("AudioDamaged").oneShots.Count);
        Shots.Hit(hanpen, "beam");
        Assert.False(hanpen.activeSelf);
        Assert.Equal(score + 500, ScoreManager.score);
        Assert.Equal(500, ScoreManager.BornusScore);
        Assert.Equal("explosion", Play.Get<AudioSource>("Audio").oneShots[0].name);

        // After twenty seconds a present box exists. One bomb blast removes it and adds 50, so the
        // score ends at baseline + 550.
        Scenes.Hold(20);
        var box = GameObject.FindGameObjectWithTag("present");
        Shots.Hit(box, "BombExplosion");
        Assert.Equal(0, Play.Count("present"));
        Assert.Equal(score + 550, ScoreManager.score);
        Assert.Equal(1, TutorialExplnae.destroycheck);
    }

    [Fact]
    public void HanPenEveryTwoSecondsAHundredAheadAPresentEveryTwentyAndDebrisAhead()
    {
        Scenes.Load("Endless");
        Scenes.Hold(0.1f);
        var first = GameObject.FindGameObjectWithTag("enemy");
        Assert.InRange(first.transform.position.z, 97, 100);
        Assert.Equal(150, Play.Count("debris"));
        Assert.All(GameObject.FindGameObjectsWithTag("debris"), d => Assert.InRange(d.transform.position.z, 200, 500));
        Scenes.Hold(2);
        Assert.Equal(2, Play.Count("enemy"));
        Assert.Equal(0, Play.Count("present"));
        Scenes.Hold(18);
        Assert.Equal(1, Play.Count("present"));
        Assert.InRange(GameObject.FindGameObjectWithTag("present").transform.position.z, 99, 100);
    }

    [Fact]
    public void MusicLoopsTheFirstEndlessClipAndGetCFadesTheNextIn()
    {
        Scenes.Load("title");
        Scenes.Hold(1);
        Assert.False(Play.Get<AudioSource>("Speaker A").isPlaying);
        Scenes.Load("Boss");
        Scenes.Hold(0.1f);
        Assert.Equal("BGM1", Play.Get<AudioSource>("Speaker B").clip.name);
        // Speaker B is expected to be scheduled 30 seconds after Speaker A, compared to three
        // decimal places.
        Assert.Equal(Play.Get<AudioSource>("Speaker A").scheduled + 30, Play.Get<AudioSource>("Speaker B").scheduled, 3);
        Scenes.Load("Endless");
        Scenes.Hold(0.1f);
        AudioSource a = Play.Get<AudioSource>("Speaker A"), b = Play.Get<AudioSource>("Speaker B");
        Assert.True(a.isPlaying && a.loop);
        Assert.Equal("Endless0", a.clip.name);
        Assert.Equal(0, b.volume);
        Scenes.Hold(70);
        Assert.True(a.isPlaying);
        // GetC(0) brings in the next clip on Speaker B. Three seconds later B is at half volume
        // and A is silent.
        Play.Get<MusicPlayer>("Speaker").GetC(0);
        Scenes.Hold(3);
        Assert.Equal("Endless1", b.clip.name);
        Assert.Equal(0.5f, b.volume, 3);
        Assert.Equal(0, a.volume);
        Play.Get<MusicPlayer>("Speaker").Stop();
        Assert.False(a.isPlaying || b.isPlaying);
    }
}
