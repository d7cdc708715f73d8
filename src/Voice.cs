using UnityEngine;

/// <summary>
/// Sound settings and the two audio sources: looping background music and one-shot effects.
/// Clips are Resources "Sound/" + ConfigSound.Name.
/// </summary>
public static class Voice
{
    private static bool isVoice = true;
    private static bool isMusic = true;
    private static AudioSource musicSource;
    private static AudioSource effectSource;

    private static AudioSource GetSource(ref AudioSource source)
    {
        if (!source)
        {
            GameObject g = new GameObject("Voice");
            Object.DontDestroyOnLoad(g);
            source = g.AddComponent<AudioSource>();
        }
        return source;
    }

    public static bool GetVoice()
    {
        return isVoice;
    }

    /// <summary> Sound effects on or off. </summary>
    public static void SetVoice(bool isOn)
    {
        isVoice = isOn;
    }

    public static bool GetMusic()
    {
        return isMusic;
    }

    /// <summary> Music on or off; with isApply the music starts or stops at once. </summary>
    public static void SetMusic(bool isOn, bool isApply)
    {
        isMusic = isOn;
        if (!isApply)
        {
            return;
        }
        if (!isOn)
        {
            GetSource(ref musicSource).Stop();
        }
        else if (!GetSource(ref musicSource).isPlaying && musicSource.clip)
        {
            musicSource.Play();
        }
    }

    public static void PlayBgMusic()
    {
        Play(GetSource(ref musicSource), ConfigSound.Tem("Common:bg"), isMusic);
    }

    public static void PlayEffect(ConfigSound config)
    {
        Play(GetSource(ref effectSource), config, isVoice);
    }

    private static void Play(AudioSource source, ConfigSound config, bool isOn)
    {
        source.clip = Resources.Load<AudioClip>("Sound/" + config.Name);
        source.loop = config.IsLoop;
        source.volume = config.Volume;
        if (isOn)
        {
            source.Play();
        }
    }
}
