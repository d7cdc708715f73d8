/*
 * Container for the Props tab. It never builds its own list, so GetItemDatas returns whatever
 * itemDatas holds, and Hide does nothing. A click updates the selection and dispatches the refresh
 * event without moving the camera.
 */
using UnityEngine;
using System.Collections.Generic;

namespace UICultivate
{
     public class UIContainers_Props : UIContainersBase
     {
          public UIContainers_Props(RectTransform transform = null) : base(CultivateType.Props, transform)
          {
          }

          public override List<UIItemBase> GetItemDatas
          {
               get
               {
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
