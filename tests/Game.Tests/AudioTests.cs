/*
 * Tests AudioManager on a freshly built scene. It checks that named sounds play, stop, fade and
 * reset, that unknown names are ignored, and that AudioEnabled silences and resumes the right
 * music.
 */
using UnityEngine;
using Xunit;

public class AudioTests
{
    [Fact]
    public void NamedSoundsPlayStopFadeAndReset()
    {
        AudioManager audio = Scene.Build().Audio;
        AudioSource bgm = audio.GetAudioSourceByName("GameplayBGM");
        AudioSource death = audio.GetAudioSourceByName("PlayerDeath");

        audio.Play("GameplayBGM");
        audio.PlayIfNotAlreadyPlaying("PlayerDeath");
        Assert.True(bgm.isPlaying && death.isPlaying);
        audio.Stop("PlayerDeath");
        Assert.False(death.isPlaying);

        audio.ReduceVolumeByPercentage("GameplayBGM", 0.25f);
        // Scene.Build gives GameplayBGM a volume of 0.8, and cutting it by 0.25 of itself leaves
        // 0.6. The comparison is to four decimals to absorb float rounding.
        Assert.Equal(0.6f, bgm.volume, 4);
        audio.ResetVolumeForSound("GameplayBGM");
        // Resetting restores the configured 0.8 from the sound's AudioComponent.
        Assert.Equal(0.8f, bgm.volume, 4);

        // An unknown name neither throws on Play or Stop nor yields a source.
        audio.Play("Unknown");
        audio.Stop("Unknown");
        Assert.Null(audio.GetAudioSourceByName("Unknown"));

        audio.AudioEnabled = false;
        audio.Play("PlayerDeath");
        Assert.False(death.isPlaying);
        audio.AudioEnabled = true;
        audio.Play("GameplayBGM");
        audio.AudioEnabled = false;
        // Turning audio off stops a sound that is already playing, not just later plays.
        Assert.False(bgm.isPlaying);
    }

    [Fact]
    public void AudioOnResumesOnlyMainMenuMusicInTheMainMenu()
    {
        Scene scene = Scene.Build();
        AudioSource menuBgm = scene.Audio.GetAudioSourceByName("MainMenuBGM");
        Assert.True(menuBgm.isPlaying);

        scene.Audio.AudioEnabled = false;
        Assert.False(menuBgm.isPlaying);
        scene.Audio.AudioEnabled = true;
        Assert.True(menuBgm.isPlaying);

        scene.Game.CurrentGameMode = GameController.Mode.GAMEPLAY;
        scene.Audio.AudioEnabled = false;
        scene.Audio.AudioEnabled = true;
        // In gameplay mode, turning audio back on no longer restarts the main menu music.
        Assert.False(menuBgm.isPlaying);
    }
}
