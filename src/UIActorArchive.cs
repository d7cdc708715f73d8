/*
 * Window that lists one archive card per consumer. Init builds the view, wires the close button
 * and forces the card list to be built, which instantiates one item prefab per entry of
 * ConsumerManager's control attributes under the scroll content. Open refreshes the name and level
 * of every card.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIActorArchive : UIBase
{
    private UIActorArchive_View view;


    private const string uiItemPrefabName = "_ItemUIActorArchiveItem";

    private List<UIActorArchiveItem> actorArchiveItems;
    /// <summary>
    /// Built on the first read only; later reads return the same list, so no cards are added for
    /// entries that appear after that first build.
    /// </summary>
    private List<UIActorArchiveItem> GetUIActorArchiveItems
    {
        get
        {
            if (actorArchiveItems == null)
            {
                actorArchiveItems = new List<UIActorArchiveItem>();
                var sharedControlAttributes = SingletonBehaviour<ConsumerManager>.inst.GetControlAttributes;
                foreach (var item in sharedControlAttributes)
                {
                    Transform resultTransform = Object.Instantiate(SingletonTemplate<LoadAssetManager>.inst.LoadPrefab(uiItemPrefabName, LoadAssetManager.PrefabConfigDataType.UI), view._Tsfm_Content).transform;
                    actorArchiveItems.Add(new UIActorArchiveItem(item, resultTransform));
                }
            }
            return actorArchiveItems;
        }
    }


    public override void Close()
    {
        base.Close();
    }

    public override void Init(Transform transform, UIType uiType)
    {
        view = new UIActorArchive_View(transform);
        base.Init(transform, uiType);
        view._Btn_Close.onClick.AddListener(Close);

        // The discarded read exists only to trigger the build, so the cards exist before the first
        // Open.
        _ = GetUIActorArchiveItems;
    }

    public override void OnUpdate()
    {
        base.OnUpdate();
    }

    public override void Open(object param)
    {
        base.Open(param);
        if (GetUIActorArchiveItems != null)
        {
            foreach (var item in GetUIActorArchiveItems)
            {
                item.Flush();
            }
        }

    }
}
