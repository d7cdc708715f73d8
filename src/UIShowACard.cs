/*
 * Init caches the card window's widgets and hooks up the close button. Each Open rebuilds the view
 * from a fresh CardData for the given soleID and replaces the previous rotating model, and Close
 * disposes of it. Init must run before Open, because Open writes through the cached fields.
 */
using Card;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One card shown large: name, level, progress toward the next level, what it gives and its
/// rotating model, greyed while locked. Opened with the card's soleID.
/// </summary>
public class UIShowACard : UIBase
{
    private Text _Text_Name;
    private Text _Text_Level;
    private Image _Img_SliderFill;
    private Text _Text_CurNumberAndSum;
    private Text _Text_Attribute;
    private RawImage _RawImg_Model;
    /// <summary>
    /// The model renderer currently shown; it lives from Open until the next Open or Close.
    /// </summary>
    private ModelToIcon_Card modelToIcon;

    public override void Init(Transform transform, UIType uiType)
    {
        base.Init(transform, uiType);
        _Text_Name = transform.Find("_Tsfm_Window/_Text_Name").GetComponent<Text>();
        _Text_Level = transform.Find("_Tsfm_Window/_Text_Level").GetComponent<Text>();
        _Img_SliderFill = transform.Find("_Tsfm_Window/Slider/_Img_SliderFill").GetComponent<Image>();
        _Text_CurNumberAndSum = transform.Find("_Tsfm_Window/Slider/_Text_CurNumberAndSum").GetComponent<Text>();
        _Text_Attribute = transform.Find("_Tsfm_Window/_Text_Attribute").GetComponent<Text>();
        _RawImg_Model = transform.Find("_Tsfm_Window/_RawImg_Model").GetComponent<RawImage>();
        transform.Find("_Tsfm_Window/_Btn_Close").GetComponent<Button>().onClick.AddListener(Close);
    }

    public override void Open(object soleID)
    {
        base.Open(soleID);
        // Because of soleID.ToString(), a null argument throws here.
        CardData data = new CardData(soleID.ToString());

        _Text_Name.text = data.name;
        _Text_Level.text = data.isUnlock ? "Lv." + data.CurrentLevel : ConfigManager.inst.GetLanguage("notUnlock");
        // GetLevelUPNeedValue(0) is the unlock need, so a locked card fills toward its unlock.
        float all = data.GetLevelUPNeedValue(data.CurrentLevel);
        // Image clamps fillAmount to 0..1. With Number 3 and a need of 10, the bar is 0.3 full and
        // the text reads 3/10. With Number 12, the bar is full while the text reads 12/10.
        _Img_SliderFill.fillAmount = data.Number / all;
        _Text_CurNumberAndSum.text = $"{data.Number}/{all}";
        // Only null falls through to the consumer attribute; an empty tutor attribute is shown as
        // empty.
        _Text_Attribute.text = data.attribute_Tutor ?? data.attribute_Consumer_1;

        // Reopening without Close kills the earlier model before the new one replaces the field.
        modelToIcon?.Kill();
        modelToIcon = new ModelToIcon_Card(data.GetConfigData.modelName, _RawImg_Model, new Vector2(1000, 1000), 1);
        modelToIcon.RotateModel(true);
        GameObject basePrefab = LoadAssetManager.inst.LoadPrefab(data.GetConfigData.foundationName, LoadAssetManager.PrefabConfigDataType.Game);
        modelToIcon.SetBaseModel(Instantiate(basePrefab).transform);
        // A null material restores the RawImage's default look; a locked card gets the UIGray
        // material from Resources.
        _RawImg_Model.material = data.isUnlock ? null : Resources.Load<Material>("Material/UIGray");
    }

    public override void Close()
    {
        base.Close();
        modelToIcon?.Kill();
        modelToIcon = null;
    }
}
