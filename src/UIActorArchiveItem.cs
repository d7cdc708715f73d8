/*
 * One card in the archive list. It shows a consumer's name and level and, when tapped, opens the
 * single-actor window for that consumer. The two-argument constructor chains to the view-only one,
 * which wires the click, and then stores the consumer. Flush copies the name and level into the
 * labels, writing each only when the text differs, and logs an error if no consumer is set.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIActorArchiveItem
{
    private UIActorArchiveItem_View view;
    private ConsumerAttribute consumerItem;

    public UIActorArchiveItem(ConsumerAttribute consumerItem, Transform transform, UIType uiType = UIType.Default): this(transform, uiType)
    {
        this.consumerItem = consumerItem;
    }

    public UIActorArchiveItem(Transform transform, UIType uiType)
    {
        view = new UIActorArchiveItem_View(transform);
        view._Btn_OnClick.onClick.AddListener(OnClick);
    }

    private void OnClick()
    {
        SingletonBehaviour<UIManager>.inst.OnOpen(UIType.UIActorSingleShow, UILayer.Centre, consumerItem);
    }

    public void Flush()
    {
        if(consumerItem == null)
        {
            Debug.LogErrorFormat("consumerItem  is  null !!");
            return;
        }
        var name = consumerItem.GetName;
        if (view._Text_Name.text!= name)
        {
            view._Text_Name.text = name;
        }
        if(view._Text_Level.text != consumerItem.GetLevel.ToString())
        {
            view._Text_Level.text = consumerItem.GetLevel.ToString();
        }
    }
}
