/*
 * Builds the card collection window. On first use it makes one CardData per card config entry and
 * turns each into a UICardDataItem row under the consumer or tutor list. Each open refreshes every
 * row and forces the layout groups to rebuild. The rows are built once and kept; Close only frees
 * their rendered model icons, and the next Flush rebuilds those.
 */
using System.Collections.Generic;
using Card;
using UnityEngine;
using UnityEngine.UI;

public class UICardData : UIBase
{
    private UICardData_View view;
    private List<CardData> cardDatas;
    private List<UICardDataItem> cardDataUiItems = null;

    public List<UICardDataItem> CardDataUiItems
    {
        get
        {
            if (cardDataUiItems == null)
            {
                cardDataUiItems = new List<UICardDataItem>();
                // The parent starts at the consumer list. A card whose type is neither Consumer
                // nor Tutor goes under the list of the card before it, or under the consumer list
                // if it comes first.
                var parent = view._Tsfm_ConsumerList;
                for (int i = 0; i < CardDatas.Count; i++)
                {
                    if (CardDatas[i].GetConfigData.cardType == CardType.Consumer.ToString())
                    {
                        parent = view._Tsfm_ConsumerList;
                    }
                    else if (CardDatas[i].GetConfigData.cardType == CardType.Tutor.ToString())
                    {
                        parent = view._Tsfm_TutorList;
                    }

                    cardDataUiItems.Add(new UICardDataItem(CardDatas[i], parent));
                }
            }

            return cardDataUiItems;
        }
    }

    public List<CardData> CardDatas
    {
        get
        {
            if (cardDatas == null)
            {
                cardDatas = new List<CardData>();
                // There is one entry per config in config order, so the rows follow the order of
                // CardManager's config list.
                for (int i = 0; i < CardManager.inst.GetConfigList.Count; i++)
                {
                    string soleID = CardManager.inst.GetConfigList[i].soleID;
                    cardDatas.Add(new CardData(soleID));
                }
            }

            return cardDatas;
        }
    }

    public override void Init(Transform transform, UIType uiType)
    {
        // The view must exist before the close button and the localized title texts are wired
        // below.
        view = new UICardData_View(transform);
        base.Init(transform, uiType);

        view._Btn_Close.onClick.AddListener(() => { Close(); });
        view._Text_ConsumerTitle.text = ConfigManager.inst.GetLanguage("10");
        view._Text_TutorTitle.text = ConfigManager.inst.GetLanguage("9");
    }

    public override void OnUpdate()
    {
        base.OnUpdate();
    }

    public override void Open(object param)
    {
        base.Open(param);
        Flush();
    }

    public override void Close()
    {
        base.Close();

        foreach (UICardDataItem cardData in CardDataUiItems)
        {
            cardData.KillModelToIcon();
        }
    }

    private void Flush()
    {
        for (int i = 0; i < CardDataUiItems.Count; i++)
        {
            CardDataUiItems[i].Flush();
        }

        foreach (var layoutGroup in view._Tsfm_Centre.GetComponentsInChildren<LayoutGroup>())
        {
            AuHelper.ForceRebuildLayoutImmediate(layoutGroup.transform);
        }
    }
}
