namespace UICultivate
{
     /// <summary>
     /// A bath supply cell: it shows the stock, bought one at a time for coins; the ad entry gives
     /// a random supply instead.
     /// </summary>
     public class UIItem_WashBathThings : UIItemBase
     {
          public UIItem_WashBathThings(UIItemBase.Info info) : base(info)
          {
          }

          private Cultivate.ItemData_WashBathThings GetData
          {
               get { return GetCultivateItemData as Cultivate.ItemData_WashBathThings; }
          }

          /// <summary> True for the entry that is got by watching an ad. </summary>
          public bool isAdsBtn
          {
               get { return GetData != null && GetData.isAdsGet; }
          }

          protected override bool IsShowUnlocked
          {
               get { return true; }
          }

          protected override string GetLevelText(UIState state)
          {
               return isAdsBtn ? "" : GetData.CurNumber.ToString();
          }

          public override string GetBtnBgName(UIState state)
          {
               return "cd_wupin02";
          }

          public override string GetTopButtonBg(UIState cacheState)
          {
               return cacheState == UIState.CanGet ? "btn_huang" : "btn_hui";
          }

          public override string GetTopButtonIcon(UIState cacheState)
          {
               return null;
          }

          public override string GetTopButtonName(UIState cacheState)
          {
               return ConfigManager.inst.GetLanguage(cacheState == UIState.MaxNumber ? "20" : "get");
          }

          public override string GetTopButtonValue(UIState cacheState)
          {
               return cacheState == UIState.MaxNumber ? "Max" : AuHelper.TryStringToString(GetCultivateItemData.GetUpgradeNeedValue);
          }

          public override void Sort()
          {
          }

          public override void TopBtnOnClick_CallBack(params object[] param)
          {
               if (GetCurState == UIState.CanGet)
               {
                    GetData.OnGet();
               }
          }

          /// <summary>
          /// Plays the stock number's pop when supplies were added to this item.
          /// </summary>
          public void ShowGetWashBathThingsNumberEffect_UI()
          {
               Flush();
               view._Text_Level.GetComponent<Effect_ShowGetWashBathThingsNumberEffect_UI>()?.Play();
          }
     }
}
