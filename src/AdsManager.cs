/*
 * Singleton that owns one ad item per ad type, built on first access, and hands them out by type.
 * Init forwards to every item so each one restores its timers from saved data.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class AdsManager : SingletonBehaviour<AdsManager>
{
    public List<AdsItemBase> adsShowObjs;

    #region 内部属性
    private Dictionary<AdsType, AdsItemBase> adsControlDic;
    public Dictionary<AdsType, AdsItemBase> GetAdsControlDic
        {
            get
            {
                if (adsControlDic == null)
                {
                    // Built lazily on first read; adsShowObjs gets the same items in dictionary
                    // order as a list view.
                    adsControlDic = new Dictionary<AdsType, AdsItemBase>();
                    adsControlDic.Add(AdsType.GiftBag, new AdsItem_GiftBag(AdsType.GiftBag));
                    adsControlDic.Add(AdsType.DirectGetCoinOrToken, new AdsItem_DirectGetCoinOrToken(AdsType.DirectGetCoinOrToken));
                    adsControlDic.Add(AdsType.SpeedUp, new AdsItem_SpeedUp(AdsType.SpeedUp));
                    adsControlDic.Add(AdsType.ExpUp, new AdsItem_ExpUp(AdsType.ExpUp));

                    adsShowObjs = new List<AdsItemBase>();
                    foreach (var o in adsControlDic)
                    {
                        adsShowObjs.Add(o.Value);
                    }
                }
                return adsControlDic;
            }
        }
    #endregion

    #region 接口方法

    public void Init()
    {
        foreach(var o in GetAdsControlDic)
        {
            o.Value.Init();
        }
    }

    public bool GetAdsControlItem(AdsType key, out AdsItemBase adsItemBase)
    {
        // For a type with no item, this logs the problem and returns false, and adsItemBase is
        // null.
        if (!GetAdsControlDic.TryGetValue(key, out adsItemBase))
           {
                Debug.LogError(" 没有 <" + key.ToString() + "> 广告item类！");
                return false;
           }
        return true;
    }

        #endregion
}
