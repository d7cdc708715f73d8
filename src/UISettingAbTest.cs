/*
 * Settings screen with one toggle per ABTestType name. On the first Open the toggles are cloned
 * from a hidden template into the content Transform and kept for later opens. Each starts on when
 * its type equals AbTest.GetTestType, and turning one on saves its type through
 * AbTest.SaveData_AbTestType.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UISettingAbTest : UIBase
{
    private UISettingAbTest_View view;
    private List<ToggleItem> items;
    private List<ToggleItem> GetItems 
    {
        get
        {
            if (items == null)
            {
                items = new List<ToggleItem>();
              
                foreach (var item in typeof(ABTestType).GetEnumNames())
                {
                    var toggleItem = new ToggleItem(item, view._GO_ToggleBase, view._Tsfm_Content);
                    items.Add(toggleItem);
                }
            }
            
            return items;
        }
    }
    
    public override void Init(Transform transform, UIType uiType)
    {
        view = new UISettingAbTest_View(transform);

        base.Init(transform, uiType);

        view._Btn_Back.onClick.AddListener(Close);
        
        // The template stays hidden so that only its clones appear; each clone is activated when
        // it is created.
        if (view._GO_ToggleBase.activeSelf)
        {
            view._GO_ToggleBase.SetActive(false);
        }
    }

    public override void Open(object param)
    {
        base.Open(param);

        // Reads the property only to build the list on the first open.
        _ = GetItems;
    }
    
    private class ToggleItem
    {
        ABTestType AbType;
        GameObject gameobject;

        public ToggleItem(string AbType, GameObject toggleBase, Transform parent)
        {
            // On a failed parse the field keeps the enum's default value, and the toggle is still
            // created.
            if (!ABTestType.TryParse(AbType, out this.AbType))
            {
                Debug.LogError("<" + AbType + "> error !!!!");
            }
            
            gameobject = GameObject.Instantiate(toggleBase, parent);
            if (!gameobject.activeSelf)
            {
                gameobject.SetActive(true);
            }
            
            gameobject.transform.Find("Label").GetComponent<Text>().text = AbType;
            var toggle = gameobject.transform.GetComponent<Toggle>();
            toggle.isOn = this.AbType == AbTest.GetTestType;
            toggle.onValueChanged.AddListener((bool isOn) =>
            {
                // Switching a toggle off saves nothing.
                if (isOn)
                    AbTest.SaveData_AbTestType(this.AbType);
            });
        }

    }
}
