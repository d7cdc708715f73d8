using System;
using UnityEngine;
/// <summary>
/// Timing and callback details for a single ad.
/// </summary>
public class GameAdsInfo
{
    /// <summary>
    /// 广告类型
    /// </summary>
    public AuAdsManager.AdsType AdsType;
    /// <summary>
    /// 广告状态
    /// </summary>
    public AuAdsManager.AdsState stateType;
    /// <summary>
    /// 广告开始时间
    /// </summary>
    public System.DateTime startDateTime;
    /// <summary>
    /// 回调
    /// </summary>
    public Handler callBack;
    /// <summary>
    /// 广告持续时间
    /// </summary>
    public float showTime;
    /// <summary>
    /// 广告的触发类型，例如，触发引导
    /// </summary>
    public int adsChildType;
    /// <summary>
    /// 初始化赋值
    /// </summary>
    public void Init(AuAdsManager.AdsType adsType, AuAdsManager.AdsState stateType, System.DateTime startDateTime, Handler callBack, float showTime, int adsChildType = 1)
    {
        this.AdsType = adsType;
        this.stateType = stateType;
        this.startDateTime = startDateTime;
        // A null callBack leaves any earlier callback in place, so a reused object keeps its
        // previous one.
        if (callBack != null)
        {
            this.callBack = callBack;
        }
        this.showTime = showTime;
        // Defaults to 1 when not given.
        this.adsChildType = adsChildType;
    }
}
