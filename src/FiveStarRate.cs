/*
 * Rate-for-reward popup. Start scales the popup in, wires up the store button, and shows the close
 * button after a countdown. Opening the store sets IsClick, OnEnterBackground stores the time in
 * PlayerPrefs, and OnWillEnterForeground grants the reward and destroys the popup if the app was
 * away long enough. OnDestroy unsubscribes from the static application events.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using TORVILOR.MODULE.FiveStarsRate;

public class FiveStarRate : MonoBehaviour
{
    const int RewardNum = 700;
    public Image GoldImg;
    public Button close;
    public Button open;
    public Text jiangliNum;
    private RewardModel data;
    const string RATE_KEY = "Is_Reviewed_Store";
    const string RATE_TIME_KEY = "FiveStartRewardTime";
    const int REWARD_TIME = 5;
    static bool HasClose = false; // 是否关闭过弹框
    bool IsClick = false;

    IEnumerator Start()
    {
        Vector3 scale = transform.localScale;
        // The scale is saved before it is set to zero so the pop-in tween can restore the designed
        // size. The close button stays hidden until the countdown ends.
        transform.localScale = Vector3.zero;
        close.transform.localScale = Vector3.zero;
        if (!IsShowRate())
        {
            Destroy(this.gameObject);
            yield break;
        }
        if (WJApplication.AppInstance)
        {
            // Removing each handler before adding it stops it from being registered twice on these
            // static events.
            WJApplication.onApplicationDidEnterBackground -= OnEnterBackground;
            WJApplication.onApplicationWillEnterForeground -= OnWillEnterForeground;
            WJApplication.onApplicationDidEnterBackground += OnEnterBackground;
            WJApplication.onApplicationWillEnterForeground += OnWillEnterForeground;
        }
        jiangliNum.text = RewardNum.ToString();
        yield return transform.DOScale(scale, 0.3f).WaitForCompletion();
        open.onClick.AddListener(() =>
        {
            if (WJUtils.IsNetworkAvailable())
            {
                if (IsShowRate())
                {
                    IsClick = true;
                    WJUtils.OpenURL($"market://details?id=com.solnedor.animalbathml.toutiao", false);
                }
            }
            else
            {
                WJUtils.ShowMessageBox("网络未连接");
            }
        });
        if (data != null)
        {
            // The close button appears after data.buttCloseCountdown seconds when data is set, and
            // otherwise after REWARD_TIME, which is 5 seconds.
            yield return new WaitForSeconds(data.buttCloseCountdown);
        }
        else
        {
            yield return new WaitForSeconds(REWARD_TIME);
        }
        close.onClick.AddListener(() =>
        {
            transform.DOScale(0, 0.3f).OnComplete(() =>
            {
                // HasClose is static, so it stays set for every later popup instance in the same
                // run.
                HasClose = true;
                Destroy(this.gameObject);
            });
        });
        close.transform.DOScale(1, 0.5f);
    }

    bool IsShowRate()
    {
        return false;
    }

    void OnEnterBackground()
    {
        PlayerPrefs.SetString(RATE_TIME_KEY, System.DateTime.Now.ToString());
    }

    void OnWillEnterForeground()
    {
        if (IsShowRate() && IsClick)
        {
            // Cleared first so each store visit is checked only once; a failed or short visit
            // needs another tap on the store button.
            IsClick = false;
            System.DateTime oldTime;
            if (System.DateTime.TryParse(PlayerPrefs.GetString(RATE_TIME_KEY, ""), out oldTime))
            {
                // The time away must reach REWARD_TIME. Leaving and coming back 3 seconds later
                // shows the failure message, while 5 seconds or more grants the reward. If the
                // stored time is missing or can't be parsed, nothing happens.
                if ((System.DateTime.Now - oldTime).TotalSeconds >= REWARD_TIME)
                {
                    PlayerPrefs.SetInt(RATE_KEY, 1); // 评论成功
                    OnFinishRate();
                    Destroy(this.gameObject);
                    Debug.Log("===> Reward 5 star rate");
                }
                else
                {
                    WJUtils.ShowMessageBox("评论失败，请完成五星好评后领取！");
                }
            }
        }
    }

    private void OnDestroy()
    {
        if (WJApplication.AppInstance)
        {
            // Needed because the events are static and would otherwise keep a reference to this
            // destroyed popup.
            WJApplication.onApplicationDidEnterBackground -= OnEnterBackground;
            WJApplication.onApplicationWillEnterForeground -= OnWillEnterForeground;
        }  
    }

    void OnFinishRate()
    {
    }
}
