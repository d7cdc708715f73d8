/*
 * Holds a static, lazily built table of notification texts: the first call to Dic or Tem fills
 * msData, and Tem joins its keys with colons and looks the result up, returning null for an
 * unknown key.
 */
using System.Collections.Generic;
using System.Text;

/// <summary>
/// Texts of the local notifications, keyed "notify:&lt;when&gt;".
/// </summary>
public class MessageTemplate
{
    public string key;
    public string Text;

    protected static Dictionary<string, MessageTemplate> msData = new Dictionary<string, MessageTemplate>();
    protected static bool msIsInit = false;

    public static MessageTemplate Tem(params object[] keys)
    {
        Dic();
        // Example: Tem("notify", "nextday") builds "notify:nextday"; keys needs at least one
        // element, or keys[0] throws.
        var key = new StringBuilder(keys[0].ToString());
        for (int i = 1; i < keys.Length; i++)
        {
            key.Append(":").Append(keys[i].ToString());
        }
        msData.TryGetValue(key.ToString(), out var result);
        return result;
    }

    public static Dictionary<string, MessageTemplate> Dic()
    {
        if (!msIsInit)
        {
            // The flag is set before filling, so later calls never re-add the entries, which
            // Dictionary.Add would reject as duplicates.
            msIsInit = true;
            MessageTemplate data;
            data = new MessageTemplate();
            data.key = "notify:nextday";
            data.Text = "Your bath house is full of guests. Come back and collect your coins!";
            msData.Add(data.key, data);
            data = new MessageTemplate();
            data.key = "notify:thirdday";
            data.Text = "The guests miss you! New visitors are waiting at the door.";
            msData.Add(data.key, data);
            data = new MessageTemplate();
            data.key = "notify:fourthday";
            data.Text = "Your coins keep piling up. Upgrade your baths today!";
            msData.Add(data.key, data);
        }
        return msData;
    }
}
