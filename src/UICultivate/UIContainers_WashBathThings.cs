/*
 * Container for the WashBathThings tab. It lazily builds one UIItem_WashBathThings per data entry,
 * all with DeviceType.Default and index -1. On a click it selects the matching item and dispatches
 * the refresh event. Hide does nothing.
 */
using UnityEngine;
using System.Collections.Generic;

namespace UICultivate
{
     public class UIContainers_WashBathThings : UIContainersBase
     {
          public UIContainers_WashBathThings(RectTransform transform = null) : base(CultivateType.WashBathThings, transform)
          {
          }

          public override List<UIItemBase> GetItemDatas
          {
               get
               {
                    // Reuses a non-empty list; an empty one is rebuilt on the next read.
                    if (itemDatas != null && itemDatas.Count > 0)
                         return itemDatas;

                    itemDatas = new List<UIItemBase>();

                    UIItemBase.Info info = new UIItemBase.Info();
                    var datas = Cultivate.CultivateManager.inst.GetItemDatas(type);
                    foreach (var item in datas)
                    {
                         info = new UIItemBase.Info(type, DeviceType.Default, item.soleID, -1, transform, OnClick);

                         itemDatas.Add(new UIItem_WashBathThings(info));
                    }

                    return itemDatas;
               }
          }

          public override void Hide()
          {

          }

          public override void OnClick(UIItemBase info)
          {
               foreach (var item in itemDatas)
               {
                    if (item.IsOn(info.info.soleID))
                    {
                         curSelectItem = item;
                    }
               }
               EventManager.inst.Dispatch("FlushUICultivateManager");
          }
     }
}
