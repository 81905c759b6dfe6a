/*
 * Holds the game's audio sources and clip lists behind a static obj reference, with static mute
 * flags that the play and stop methods check. Music runs on the first MUSICSOURCE entry, which
 * PlayBgM and PlayBgOf load with a bg_music_clip and start after an optional delay. Effects use
 * four separate sources, each with its own clip array indexed by the caller. Enabling or disabling
 * sounds or music changes the flags and the sources' enabled and mute states together.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    public static bool ismutemusic = false;

    public static bool ismutesound;

    public AudioSource[] MUSICSOURCE;
    public AudioSource SORUCE1;

    public AudioSource SOURCE2;
    public AudioSource SOURCE3;
    public AudioSource SOURCE4;

    public AudioClip[] source1clips = new AudioClip[0];
    public AudioClip[] source2clips = new AudioClip[0];
    public AudioClip[] source3clips = new AudioClip[0];
    public AudioClip[] source4clips = new AudioClip[0];

    public AudioClip[] bg_music_clip;

    public bool PlayMusicDefault = true;
    public bool PlayMusicLoop = true;

    public float bgMusicDelay;

    public delegate void musicStatus();

    public static SoundManager obj;

    private void Awake()
    {
        obj = this;

        // Startup music is decided by PlayMusicDefault and the static ismutemusic flag, not by the
        // stored value read here.
        int musicStats = PlayerPrefs.GetInt("Music", 1);

        Debug.Log(" ismutemusic" + ismutemusic + " musicStats" + musicStats);
        if (PlayMusicDefault)
        {
            PlayBgM(PlayMusicLoop, bgMusicDelay);

        }
      
    }

    #region SOUND

    public void EnableSounds()
    {
        ismutesound = false;

        // Each source is null-checked, so any of the four may be left unassigned.
        if (SORUCE1)
        {
            SORUCE1.enabled = true;
        }
        if (SOURCE2)
        {
            SOURCE2.enabled = true;
        }
        if (SOURCE3)
        {
            SOURCE3.enabled = true;
        }
        if (SOURCE4)
        {
            SOURCE4.enabled = true;
        }

        if (SORUCE1)
        {
            SORUCE1.mute = false;
        }
        if (SOURCE2)
        {
            SOURCE2.mute = false;
        }
        if (SOURCE3)
        {
            SOURCE3.mute = false;
        }
        if (SOURCE4)
        {
            SOURCE4.mute = false;
        }
    }

    public void DisableSounds()
    {
        ismutesound = true;

        if (SORUCE1)
        {
            SORUCE1.enabled = false;
        }
        if (SOURCE2)
        {
            SOURCE2.enabled = false;
        }
        if (SOURCE3)
        {
            SOURCE3.enabled = false;
        }
        if (SOURCE4)
        {
            SOURCE4.enabled = false;
        }

        if (SORUCE1)
        {
            SORUCE1.mute = true;
        }
        if (SOURCE2)
        {
            SOURCE2.mute = true;
        }
        if (SOURCE3)
        {
            SOURCE3.mute = true;
        }
        if (SOURCE4)
        {
            SOURCE4.mute = true;
        }
    }

    #endregion SOUND

    #region MUSIC

    public void EnableMusic()
    {
        // Every entry must be assigned, since the loop dereferences each one without a check.
        for (int i = 0; i < MUSICSOURCE.Length; i++)
        {
            MUSICSOURCE[i].enabled = true;

            MUSICSOURCE[i].mute = false;
        }
        ismutemusic = false;
        // Once the flag is cleared, restarts the first background clip looping with no delay.
        PlayBgM(true);
        print("EnableMusic");
    }

    public void DisableMusic()
    {
        print("DisableMusic");
        ismutemusic = true;
        for (int i = 0; i < MUSICSOURCE.Length; i++)
        {
            MUSICSOURCE[i].enabled = false;
            MUSICSOURCE[i].mute = true;
        }
    }

    public void PlayBgM(bool sloop,float _delay = 0.0f)
    {
        if (!ismutemusic)
        {
            // Needs at least one MUSICSOURCE and one bg_music_clip entry; calling again restarts
            // playback from the start.
            MUSICSOURCE[0].clip = bg_music_clip[0];
            MUSICSOURCE[0].loop = sloop;
                MUSICSOURCE[0].GetComponent<AudioSource>().PlayDelayed(_delay);
        }
    }

    /// <summary>
    /// clipIndex must lie within bg_music_clip, since nothing here checks its range.
    /// </summary>
    public void PlayBgOf(int clipIndex,bool needLoop ,float _delay = 0.0f)
    {
        if (!ismutemusic)
        {
            MUSICSOURCE[0].clip = bg_music_clip[clipIndex];
            MUSICSOURCE[0].loop = needLoop;
            MUSICSOURCE[0].GetComponent<AudioSource>().PlayDelayed(_delay);
        }
    }


    public void StopBgM()
    {
        if (!ismutemusic)
        {
            MUSICSOURCE[0].Stop();
        }
    }

    #endregion MUSIC

    public void PlaySource1Clip(int clipindex, float delayy)
    {
        // Indexes at or past the array length are ignored, so a call does nothing when the clip
        // list is empty.
        if (clipindex >= source1clips.Length)
        {
            return;
        }

        if (!ismutesound)
        {
            SORUCE1.clip = source1clips[clipindex];

            SORUCE1.PlayDelayed(delayy);
        }
    }

    public void PlaySource2Clip(int clipindex, float delayy)
    {
        // Together with the second condition below, these checks ignore any index at or past the
        // length.
        if (clipindex > source2clips.Length)
        {
            return;
        }

        if (!ismutesound && clipindex < source2clips.Length)
        {
            SOURCE2.clip = source2clips[clipindex];

            SOURCE2.PlayDelayed(delayy);
        }
    }

    public void PlaySource3Clip(int clipindex, float delayy,string Empty = " no char sound")
    {
        if (clipindex >= source3clips.Length)
        {
            return;
        }

        if (!ismutesound)
        {
            SOURCE3.clip = source3clips[clipindex];

            SOURCE3.PlayDelayed(delayy);
        }
    }

    public void PlaySource4Clip(int clipindex, float delayy)
    {
        if (clipindex >= source4clips.Length)
        {
            return;
        }

        // A new clip is not started while SOURCE4 is already playing, so repeated calls leave the
        // current clip running.
        if (!ismutesound && !SOURCE4.isPlaying)
        {
            SOURCE4.clip = source4clips[clipindex];

            SOURCE4.PlayDelayed(delayy);
        }
    }

    public void playButtonSound( int clipindex)
    {
        if (clipindex >= source1clips.Length)
        {
            return;
        }

        if (!ismutesound  )
        {
            SORUCE1.clip = source1clips[clipindex];

            SORUCE1.PlayDelayed(0f);
        }

    }
    /// <summary>
    /// Sets SOURCE4's pitch whatever the mute flag says.
    /// </summary>
    public void setPitch(float _pitch)
    {
        SOURCE4.pitch = _pitch;
    }

    public void stopBikeSound()
    {
        // Stops SOURCE4 only when sounds are not muted.
        if (!ismutesound)
        {
            SOURCE4.Stop();
        }
    }
    public void StopSource2()
    {
        if (!ismutesound)
        {
            SOURCE2.Stop();
        }
    }

    public bool IsSource2Playing()
    {
        return SOURCE2.isPlaying;
    }
}
