/*
 * Walks the title menu and a key shortcut to Boss. It also turns off parallel test runs for the
 * whole assembly, because scenes, time scale and many game values are static and shared.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class TitleTests
{
    [Fact]
    public void TitleMenuTurnsWithDownAndOpensTrainingThenTheSecretKeysLoadBoss()
    {
        title_script.Alreadystart = true;
        Scenes.Load("title");
        // With Alreadystart set, fourteen seconds lets the menu reach Training with BGM0 on
        // Speaker A.
        Scenes.Hold(14);
        Assert.Equal("Training", Play.Get<Text>("tutorial").text);
        Assert.Equal("BGM0", Play.Get<AudioSource>("Speaker A").clip.name);
        float before = Play.Get<Text>("tutorial").rectTransform.anchoredPosition.y;
        for (int i = 0; i < 3; i++) Scenes.Hold(0.5f, KeyCode.DownArrow);
        // Each DownArrow shifts the entry up by 63, so three presses give +189.
        Assert.Equal(before + 3 * 63, Play.Get<Text>("tutorial").rectTransform.anchoredPosition.y, 2);
        Scenes.Hold(0.5f, KeyCode.Return);
        Assert.Equal("tutorial", Play.Scene);
        Assert.Equal(1, PlayerUI.GameModeNumber);

        Scenes.Load("title");
        Scenes.Hold(0.1f);
        Assert.Null(Play.Get<Text>("Intro"));
        Scenes.Hold(0.1f, KeyCode.K, KeyCode.Z, KeyCode.H, KeyCode.R);
        Assert.Equal("Boss", Play.Scene);
    }
}
