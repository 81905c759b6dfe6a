/*
 * Checks a loaded scene's sound through its named AudioSource components and the SoundManager, and
 * checks the Reporter log viewer. Each test loads a scene, then drives the game by calling
 * SoundManager methods directly or by passing command strings to Run. It asserts on clip names,
 * play state, mute, enabled and pitch. The static SoundManager.ismutemusic flag persists outside
 * any scene, so one test sets it before Load.
 */
using UnityEngine;
using Xunit;

public class SoundTests : GameTest
{
    static AudioSource Source(string name) => Get<AudioSource>(name);

    [Fact]
    public void MusicLoopsItsFirstClipUntilMutedAndCanBeSwitched()
    {
        Load("Menu");
        var music = Source("Music");
        Assert.Equal("MenuMusic", music.clip.name);
        Assert.True(music.loop);
        Assert.True(music.isPlaying);

        // While music is disabled, PlayBgOf 1 is expected to leave the clip as MenuMusic. Only
        // after EnableMusic does the same command switch it to LevelMusic.
        Run("SoundManager DisableMusic", "SoundManager PlayBgOf 1");
        Assert.True(music.mute);
        Assert.False(music.enabled);
        Assert.Equal("MenuMusic", music.clip.name);

        Run("SoundManager EnableMusic");
        Assert.False(music.mute);
        Assert.True(music.enabled);
        Run("SoundManager PlayBgOf 1");
        Assert.Equal("LevelMusic", music.clip.name);
        Run("SoundManager StopBgM");
        Assert.False(music.isPlaying);
    }

    [Fact]
    public void MutedMusicStaysSilentOnLoad()
    {
        // Set before Load so the flag is already in place when the scene starts.
        SoundManager.ismutemusic = true;
        Load("Menu");
        Assert.False(Source("Music").isPlaying);
    }

    [Fact]
    public void EffectsPlayOnTheirSourcesUnlessMutedOutOfRangeOrBusy()
    {
        Load("Menu");
        var sound = SoundManager.obj;
        sound.PlaySource1Clip(1, 0.5f);
        Assert.Equal("Back", Source("Source1").clip.name);
        // Index 1 is expected to leave Source3 silent.
        sound.PlaySource3Clip(1, 0);
        Assert.False(Source("Source3").isPlaying);
        sound.PlaySource2Clip(0, 0);
        Assert.True(sound.IsSource2Playing());
        Run("SoundManager StopSource2");
        Assert.False(sound.IsSource2Playing());
        Run("SoundManager playButtonSound 0");
        Assert.Equal("Click", Source("Source1").clip.name);

        sound.PlaySource4Clip(0, 0);
        // While Engine is still playing, this second call must not replace it; only after the wait
        // does the same call switch to Horn.
        sound.PlaySource4Clip(1, 0);
        Assert.Equal("Engine", Source("Source4").clip.name);
        Run("wait 1.05");
        sound.PlaySource4Clip(1, 0);
        Assert.Equal("Horn", Source("Source4").clip.name);
        Run("SoundManager setPitch 1.5", "SoundManager stopBikeSound");
        Assert.Equal(1.5f, Source("Source4").pitch);
        Assert.False(Source("Source4").isPlaying);

        Run("SoundManager DisableSounds");
        sound.PlaySource2Clip(0, 0);
        Assert.False(sound.IsSource2Playing());
        Assert.True(Source("Source2").mute);
        Run("SoundManager EnableSounds");
        sound.PlaySource2Clip(0, 0);
        Assert.True(sound.IsSource2Playing());
        Assert.False(Source("Source2").mute);
    }

    [Fact]
    public void TheLogViewerShowsEveryMessageLoggedBeforeEachFrame()
    {
        StartLevel();
        var reporter = Get<Reporter>("Reporter");
        Run("SmokeTrigger OnTriggerExit2D");
        // Right after logging, shown lags logs by one. Waiting 0.02 seconds lets a frame pass so
        // it catches up.
        Assert.Equal(reporter.logs.Count - 1, reporter.shown);
        Run("wait 0.02");
        Assert.Equal(reporter.logs.Count, reporter.shown);
        Assert.Contains("Stop Emit Color", reporter.logs);
    }
}
