using UnityEngine;

public static class Common
{
    /// <summary>
    /// Plays the ConfigSound entry "group:name" while sound effects are on.
    /// </summary>
    public static void PlaySoundEffect(string key)
    {
        if (!Voice.GetVoice())
        {
            return;
        }
        ConfigSound config = ConfigSound.Tem(key);
        if (config == null)
        {
            Debug.LogError("ConfigSound has no key <" + key + ">");
            return;
        }
        Voice.PlayEffect(config);
    }

    public static void ShowInterstitial()
    {
        WJUtils.ShowInterstitial();
    }
}
