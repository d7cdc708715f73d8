/*
 * Window for a single consumer. Init builds the view and wires the close button. Open, given a
 * ConsumerAttribute, writes its name into the name label; a null parameter logs an error and
 * leaves the label unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIActorSingleShow : UIBase
{
    private UIActorSingleShow_View view;
    private ConsumerAttribute consumerItem;

    public override void Close()
    {
        base.Close();
    }

    public override void Init(Transform transform, UIType uiType)
    {
        view = new UIActorSingleShow_View(transform);
        base.Init(transform, uiType);
        view._Btn_Close.onClick.AddListener(Close);
    }

    public override void OnUpdate()
    {
        base.OnUpdate();
    }

    public override void Open(object consumerItem)
    {
        base.Open(consumerItem);
        if (consumerItem == null)
        {
            Debug.LogErrorFormat("consumerItem is null !");
            return;
        }
        // Callers must pass a ConsumerAttribute. The as-cast yields null for any other type, and
        // the next line would then read from null.
        ConsumerAttribute pConsumerItem = consumerItem as ConsumerAttribute;
        view._Text_ActorName.text = pConsumerItem.GetName;
    }

}
