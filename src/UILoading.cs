/*
 * Runs a loading panel. Open fades a CanvasGroup in (from 0, or from 1 when a parameter is
 * passed), then EnterWorld closes the world map and fills a progress bar over one second, then
 * Close fades out over 0.5 and invokes a one-shot ad callback. All animation goes through DoTween,
 * which passes each step to a handler and kills the tween after its completion callback.
 */
using DG.Tweening;
using System;
using UnityEngine;

public class UILoading : UIBase
{
    private UILoading_View view;
    private CanvasGroup canvasGroup;
    /// <summary>
    /// Adds a CanvasGroup on first use; Unity's null check also treats a destroyed group as
    /// missing.
    /// </summary>
    private CanvasGroup GetCanvasGroup
    {
        get
        {
            if (!canvasGroup)
            {
                canvasGroup = transform.gameObject.AddComponent<CanvasGroup>();
            }
            return canvasGroup;
        }
    }

    public override void Init(Transform transform, UIType uiType)
    {
        view = new UILoading_View(transform);

        base.Init(transform, uiType);

        view._Text_Message.text = ConfigManager.inst.GetLanguage("loading");

        // The bar's travel distance is the parent's sizeDelta.x, read once here.
        fillAmountMax = view._Rect_Parent.sizeDelta.x;
    }

    public override void Close()
    {
        // 关闭页面时，淡出
        GetCanvasGroup.alpha = 1;
        DoTween(1, 0, 0.5f, alpha => 
        {
            GetCanvasGroup.alpha = (float)alpha;
        }, ()=> 
        {
            base.Close();
        });

        // 广告显示【调用停。。。】
        if (PlayAdsInterstitial!=null)
        {
            PlayAdsInterstitial();
            // Cleared after the call so the ad plays once per assignment, even if Close runs
            // again.
            PlayAdsInterstitial = null;
        }
    }
    private float fillAmountMax;
    public System.Action PlayAdsInterstitial;
    public override void Open(object gameOverType)
    {
        // 初始化设置视图信息
        // 打开页面时，淡入
        float startAlpha = 0;
        if (gameOverType != null)
        {
            startAlpha = 1;
        }
        GetCanvasGroup.alpha = startAlpha;
        SetFillAmount(0);
        base.Open(gameOverType);
        DoTween(startAlpha, 1, 0.5f, alpha => 
        {
            GetCanvasGroup.alpha = (float)alpha;
        },()=>
        {
            EnterWorld();
        });
    }

    #region tween helper fun

    private void DoTween(float startValue, float endValue,float duration, Handler onUpdate, TweenCallback onComplete)
    {
        var tween = DOTween.To(value => onUpdate?.Invoke(value), startValue, endValue, duration);
        tween.onComplete = () =>
        {
            onComplete();
            tween.Kill();
        };
    }

    #endregion
    /// <summary>
    /// 欢迎进入世界
    /// </summary>
    private void EnterWorld()
    {
        SingletonBehaviour<UIManager>.inst.OnClose(UIType.UIWorldMap);

        DoTween(0, 1, 1f, (fillAmount) =>
        {
            SetFillAmount((float)fillAmount);
        }, ()=>
        {
            Close();
        });
    }

    private void SetFillAmount(float fillAmount)
    {
        view._Img_bg.fillAmount = fillAmount;
        // The pro image rides along the bar: with fillAmountMax 600 and fill 0.5 it sits at x 300.
        view._Img_pro.rectTransform.anchoredPosition = new Vector2(fillAmount * fillAmountMax, 0);
    }
}
