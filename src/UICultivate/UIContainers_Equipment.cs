/*
 * Container for the Equipment tab. Its list holds one UIItem_Equipment per equipment data entry
 * plus one extra Baths entry, kept in order of each item's index. On each read it re-checks the
 * data source and adds any items that appeared since, so the list can grow while the menu is open.
 * A click selects the matching item, moves the camera to its model and dispatches the refresh
 * event.
 */
using System;
using UnityEngine;
using System.Collections.Generic;


namespace UICultivate
{
     [Serializable]
     public class UIContainers_Equipment : UIContainersBase
     {
          public UIContainers_Equipment(RectTransform transform = null) : base(CultivateType.Equipment, transform)
          {
          }

          public override List<UIItemBase> GetItemDatas
          {
               get
               {
                    if (itemDatas == null)
                    {
                         itemDatas = new List<UIItemBase>();
                    }

                    var datas = Cultivate.CultivateManager.inst.GetItemDatas(type);
                    // The +1 counts the Baths entry. For example, 4 data entries mean the list is
                    // complete at 5 items, and it is then returned unchanged and unsorted.
                    int datasCount = datas.Count + 1;
                    if (itemDatas.Count >= datasCount)
                         return itemDatas;

                    UIItemBase.Info info = new UIItemBase.Info();

                    foreach (var item in datas)
                    {
                         // Adds only entries whose soleID is not yet present, so repeated reads
                         // never duplicate an item.
                         if (!itemDatas.Exists((value) => value?.info?.soleID == item.soleID))
                         {
                              info = new UIItemBase.Info(type, DeviceType.Shower, item.soleID, item.index, transform, OnClick);
                              itemDatas.Add(new UIItem_Equipment(info));
                         }
                    }
                    // The Baths item has no data entry. It is added once, with index 100, so it
                    // sorts after every entry with a lower index.
                    if (!itemDatas.Exists((value) => value == null ? false : value.info?.deviceType == DeviceType.Baths))
                    {
                         info = new UIItemBase.Info(type, DeviceType.Baths, "Baths", 100, transform, OnClick);
                         itemDatas.Add(new UIItem_Equipment(info));
                    }
                    SortItemDatas();
                    return itemDatas;
               }
          }

          private void SortItemDatas()
          {
               // Sorts ascending by info.index, then each item sorts its own content.
               itemDatas.Sort((UIItemBase value_Left, UIItemBase value_Right) => value_Left.info.index > value_Right.info.index ? 1 : -1);
               foreach (var item in itemDatas)
               {
                    item.Sort();
               }
          }

          public override void Hide()
          {
               foreach (var item in itemDatas)
               {
                   (item as UIItem_Equipment).Hide_UIShowModel();
               }
          }

          public override void OnClick(UIItemBase info)
          {
               foreach (var item in itemDatas)
               {
                    // Uses the same selection rule as the other containers: the last match wins.
                    if (item.IsOn(info.info.soleID))
                    {
                         curSelectItem = item;
                    }
               }
               if (curSelectItem != null && curSelectItem.GetCultivateItemData != null)
               {
                    GameManager.inst.GetCameraController?.SetPositionAndScale(curSelectItem.GetCultivateItemData.GetModelPosition);
               }
               EventManager.inst.Dispatch("FlushUICultivateManager");
          }
     }
}
