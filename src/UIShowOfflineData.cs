using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Tells how the offline hours are extended: by the tutor of the offline window.
/// </summary>
public class UIShowOfflineData : UIBase
{
    public override void Init(Transform transform, UIType uiType)
    {
        base.Init(transform, uiType);
        transform.Find("_Tsfm_Window/_Text_Describe").GetComponent<Text>().text = string.Format(ConfigManager.inst.GetLanguage("showOfflineData_Descripts"), ConfigManager.inst.GetLanguage("tutor:1Name"));
        transform.Find("_Tsfm_Window/_Text_BtnDescribe").GetComponent<Text>().text = ConfigManager.inst.GetLanguage("showOfflineData_BtnDescripts");
        transform.Find("_Tsfm_Window/_Btn_Close").GetComponent<Button>().onClick.AddListener(Close);
    }
}
