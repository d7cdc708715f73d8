/*
 * Boots the app: SuperOnAwake runs a one-time preference reset, matches Unity logging to the
 * GameManager debug flag, starts the SDK helpers and GameManager, then loads GameScene.
 * OnApplicationFocus passes focus changes to GameManager and RenveVanHelper, and swaps the pending
 * local notifications when the app moves between foreground and background.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ApplicationScene : WJApplication
{
    protected override void SuperOnAwake()
    {
        string key = "FirstIn_Destroy_1.1.9.2";
        // The key defaults to "True", so this block runs only the first time this key is checked;
        // storing "False" at the end means it never runs again.
        if (PlayerPrefs.GetString(key, true.ToString()) == true.ToString())
        {
            if (PlayerPrefs.HasKey("_MT_INSTALL"))
            {
                //如果已经有这个KEY了，说明是之前的旧版本覆盖安装，重置
                PlayerPrefs.DeleteAll();
                // DeleteAll also removes the install marker, so it is written back so later checks
                // still see an install.
                PlayerPrefs.SetInt("_MT_INSTALL", 1);
            }
            PlayerPrefs.SetString(key, false.ToString());
        }
        if (Debug.unityLogger.logEnabled != GameManager.inst.GetIsDebug)
        {
            Debug.unityLogger.logEnabled = GameManager.inst.GetIsDebug;
        }

        base.SuperOnAwake();
        // Subscribed before LoadScene so GameManager receives the change to GameScene. Initialize
        // also runs first, so GameManager.Init happens before that callback.
        SceneManager.activeSceneChanged += GameManager.inst.ActiveSceneChanged;
        Initialize();
        SceneManager.LoadScene("GameScene");

    }

    void OnApplicationFocus(bool isFocus)
    {
        GameManager.inst.Au_OnApplicationFocus(isFocus);
        RenveVanHelper.inst.MT_OnApplicationPause(!isFocus);

        if (isFocus)
        {
            WJUtils.ClearAllLocalNotifications();
            Debug.Log(string.Format("ApplicationScene--------进入前台 {0}", GameManager.inst.GetCurDateTime));
            return;
        }
        else
        {
            // Cleared before scheduling so repeated trips to the background don't stack copies of
            // the three reminders.
            WJUtils.ClearAllLocalNotifications();
            WJUtils.AddCommonLocalNotifications(MessageTemplate.Tem("notify:nextday").Text, MessageTemplate.Tem("notify:thirdday").Text, MessageTemplate.Tem("notify:fourthday").Text);
            Debug.Log(string.Format("ApplicationScene--------进入后台 {0}", GameManager.inst.GetCurDateTime));
        }
    }

    //触发应用启动时间
    private void TriggerAppStartEvent()
    {
    }

    void Initialize()
    {
        WJUtils.Start("com.solnedor.animalbathml.toutiao", "YOUR_APP_KEY", true);

        Social.localUser.Authenticate((success) =>
        {
            Debug.Log($"*** Authenticate: success = {success}");
        });

        RenveVanHelper.inst.Init("YOUR_APP_ID", "YOUR_APP_KEY");

        AppsFlyerEventHelper.Init("", "com.solnedor.animalbathml.toutiao");

        IapManager.Init();

        WJUtils.SetTorvilorNativeAndroidVersion(2);  // 0关闭 2开启

        GarverenAdTracker.Init();

        GameManager.inst.Init();
        //添加应用启动时间
        TriggerAppStartEvent();

        ActiveReporterCompent.inst.Active(false);
    }
}
