/*
 * Represents one card row. The constructor instantiates the row prefab under the given parent,
 * names it by soleID, and makes a click open the single-card window for that soleID. Flush
 * refreshes the level and the progress bar, and renders the card model into the icon once. That
 * render is kept until KillModelToIcon releases it.
 */
using Card;
using UnityEngine;
using UnityEngine.UI;

public class UICardDataItem
{
    private UICardDataItem_View view;
    private CardData data;
    private ModelToIcon_Card modelToIcon;

    public UICardDataItem(CardData data, Transform parent)
    {
        this.data = data;

        Transform go = Object.Instantiate(SingletonTemplate<LoadAssetManager>.inst.LoadPrefab("_ItemUICardDataItem", LoadAssetManager.PrefabConfigDataType.UI), parent).transform;
        go.name = data.GetConfigData.soleID;
        view = new UICardDataItem_View(go);

        view._Text_Name.text = data.name;
        view._Btn_OnClick.onClick.AddListener(() => { SingletonBehaviour<UIManager>.inst.OnOpen(UIType.UIShowACard, UILayer.Centre, data.GetConfigData.soleID); });

        Flush();
    }

    public void Flush()
    {
        data.ResetData();

        string level = data.CurrentLevel.ToString();
        if (view._Text_Level.text != level)
        {
            view._Text_Level.text = level;
        }

        if (view._Text_Attribute.text != null)
        {
            view._Text_Attribute.text = null;
        }

        // Progress is measured against the next level-up cost, or against the unlock cost while
        // the card is locked. With Number 3 and a cost of 10, the bar fills to 0.3 and reads 3/10.
        float cur = data.Number;
        float all = data.GetLevelUPNeedValue(data.CurrentLevel);
        if (!data.isUnlock)
        {
            all = data.GetConfigData.unlockNeedValue;
        }

        view._Img_SliderFill.fillAmount = cur / all;

        view._Text_CurNumberAndSum_Left.text = string.Format("{0}/{1}", cur, all);

        // The gray material is chosen only when the icon is created. A change in unlock state
        // therefore shows only after KillModelToIcon and the next Flush.
        if (modelToIcon == null)
        {
            modelToIcon = new ModelToIcon_Card(data.GetConfigData.modelName, view._RawImg_Icon, new Vector2(400, 650), 0.8f);
            var name = data.GetConfigData.foundationName;
            GameObject model = SingletonTemplate<LoadAssetManager>.inst.LoadPrefab(name, LoadAssetManager.PrefabConfigDataType.Game);
            modelToIcon.SetBaseModel(Object.Instantiate(model).transform);

            view._RawImg_Icon.material = data.isUnlock ? null : Resources.Load<Material>("Material/UIGray"); // 根据是否解锁进行材质替换
        }
    }

    public void KillModelToIcon()
    {
        modelToIcon?.Kill();
        modelToIcon = null;
    }
}
