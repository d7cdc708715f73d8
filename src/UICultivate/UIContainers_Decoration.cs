/*
 * Container for the Decoration tab. It builds one UIItem_Decoration per decoration data entry. On
 * a click it selects the matching item, moves the camera to that item's model position and
 * dispatches a refresh event. Hide clears the preview models of all its items.
 */
using UnityEngine;
using System.Collections.Generic;

namespace UICultivate
{
     public class UIContainers_Decoration : UIContainersBase
     {
          public UIContainers_Decoration(RectTransform transform = null) : base(CultivateType.Decoration, transform)
          {
          }

          public override List<UIItemBase> GetItemDatas
          {
               get
               {
                    // The list is built once and then reused. An empty list is rebuilt, so a data
                    // set that was empty at first is picked up later.
                    if (itemDatas != null && itemDatas.Count > 0)
                         return itemDatas;
                    itemDatas = new List<UIItemBase>();

                    UIItemBase.Info info = new UIItemBase.Info();
                    var datas = Cultivate.CultivateManager.inst.GetItemDatas(type);
                    foreach (var item in datas)
                    {
                         info = new UIItemBase.Info(type, DeviceType.Shower, item.soleID, -1, transform, OnClick);

                         itemDatas.Add(new UIItem_Decoration(info));
                    }

                    return itemDatas;
               }
          }

          public override void Hide()
          {
               // Uses the field directly, because the base constructor already filled it through
               // the getter.
               foreach (var item in itemDatas)
               {
                    (item as UIItem_Decoration).Hide_UIShowModel();
               }
          }

          public override void OnClick(UIItemBase info)
          {
               // The last item whose IsOn matches becomes the selection, and IsOn also updates
               // each item's preview model along the way.
               foreach (var item in itemDatas)
               {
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
