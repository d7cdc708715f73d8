/*
 * Confirmation popup for leaving the app: its labels come from language keys, Cancel closes the
 * window, and Exit reports focus loss and pause, calls the AppQuit platform action, then
 * Application.Quit.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary> 退出提示窗口 </summary>
public class UIExitPopWindow : UIBase
{
    private UIExitPopWindow_View view;

    public override void Init(Transform transform, UIType uiType)
    {
        this.view = new UIExitPopWindow_View(transform);
        base.Init(transform, uiType);
        
        // Labels are only set here in Init, so a language change after Init is not reflected while
        // this instance lives.
        this.view._Text_Title.text = ConfigManager.inst.GetLanguage("UIExitPopWindowTitle");
        this.view._Text_Content.text = ConfigManager.inst.GetLanguage("UIExitPopWindowContent");
        this.view._Text_Exit.text = ConfigManager.inst.GetLanguage("UIExitPopWindowExit");
        this.view._Text_Cancel.text = ConfigManager.inst.GetLanguage("UIExitPopWindowCancel");
        this.view._Btn_Cancel.onClick.AddListener(() => {
            this.Close();
        });
        this.view._Btn_Exit.onClick.AddListener(() => {
            GameManager.inst.Au_OnApplicationFocus(false);
            
            MagicTavernHelper.inst.MT_OnApplicationPause(true);

            WJUtils.CallAction_Void((int)WJUtils.Action_Void.AppQuit, "");
            
            Application.Quit();
        });
    }
    
    public override void Open(object param)
    {
        base.Open(param);
    }
    
    public override void Close()
    {
        base.Close();
    }
}
