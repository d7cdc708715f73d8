/*
 * Equipment cell: its background and top-button text follow whether the item is unlocked, and the
 * top button unlocks or upgrades the item depending on its current state. For a locked shower,
 * selecting the cell turns its preview model on or off through Action_UIShowModel.
 */
namespace UICultivate
{
     /// <summary>
     /// An equipment cell: a shower, or the single Baths entry. While a shower is locked, selecting
     /// it shows its preview model.
     /// </summary>
     public class UIItem_Equipment : UIItemBase
     {
          public UIItem_Equipment(UIItemBase.Info info) : base(info)
          {
          }

          public override string GetBtnBgName(UIState state)
          {
               // Depends only on the unlock status, not on the state argument.
               return GetCultivateItemData.GetIsUnlock ? "cd_wupin02" : "cd_wupin01";
          }

          public override string GetTopButtonBg(UIState cacheState)
          {
               // Only an affordable unlock or upgrade gets the yellow button; every other state,
               // MaxLevel included, gets the grey one.
               return cacheState == UIState.CanUnlock || cacheState == UIState.CanUpgrade ? "btn_huang" : "btn_hui";
          }

          public override string GetTopButtonIcon(UIState cacheState)
          {
               return null;
          }

          public override string GetTopButtonName(UIState cacheState)
          {
               return ConfigManager.inst.GetLanguage(GetCultivateItemData.GetIsUnlock ? "upgrade" : "unlock");
          }

          public override string GetTopButtonValue(UIState cacheState)
          {
               if (cacheState == UIState.MaxLevel)
                    return "Max";
               // Shows the upgrade cost once the item is unlocked and the unlock cost before that.
               return AuHelper.TryStringToString(GetCultivateItemData.GetIsUnlock ? GetCultivateItemData.GetUpgradeNeedValue : GetCultivateItemData.GetUnlockNeedValue);
          }

          /// <summary>
          /// Called in list order after sorting, so the cells end up ordered by index.
          /// </summary>
          public override void Sort()
          {
               info.transform.SetAsLastSibling();
          }

          public override void TopBtnOnClick_CallBack(params object[] param)
          {
               // Reads the state afresh so the action matches the current coins; any other state,
               // such as MaxLevel or CanNotUpgrade, does nothing.
               switch (GetCurState)
               {
                    case UIState.CanUnlock:
                         GetCultivateItemData.Unlock(null);
                         // After unlocking, the preview model is turned off, because IsOn only
                         // manages the preview while the item is locked.
                         Hide_UIShowModel();
                         break;
                    case UIState.CanUpgrade:
                         GetCultivateItemData.Upgrade(null);
                         break;
               }
          }

          public override bool IsOn(string uid)
          {
               bool isOn = base.IsOn(uid);
               // Once unlocked, IsOn leaves the preview alone; for items that are not showers, the
               // as-cast yields null and nothing happens.
               if (!GetCultivateItemData.GetIsUnlock)
               {
                    (GetCultivateItemData as Cultivate.ItemData_Equipment_Shower)?.Action_UIShowModel(isOn);
               }
               return isOn;
          }

          public void Hide_UIShowModel()
          {
               (GetCultivateItemData as Cultivate.ItemData_Equipment_Shower)?.Action_UIShowModel(false);
          }
     }
}
