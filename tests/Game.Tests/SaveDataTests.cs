/*
 * Checks that DataManager stores a value encrypted, under the AES-encrypted form of its key. The
 * value is read back after a restart, and a missing key is reported as false with a null value.
 */
using UnityEngine;
using Xunit;

public class SaveDataTests
{
    [Fact]
    public void SavedValuesAreStoredEncryptedAndReadBackAfterARestart()
    {
        Game.Boot();
        DataManager.inst.SaveData("TestKey", "12345");

        Assert.False(PlayerPrefs.HasKey("TestKey"));
        string stored = PlayerPrefs.GetString(AESEncryption.AESEncrypt("TestKey"));
        Assert.NotEqual("12345", stored);
        Assert.Equal("12345", AESEncryption.AESDecrypt(stored));

        Game.Restart();
        Assert.True(DataManager.inst.GetData("TestKey", out string value));
        Assert.Equal("12345", value);
        Assert.False(DataManager.inst.GetData("MissingKey", out string missing));
        Assert.Null(missing);
    }
}
