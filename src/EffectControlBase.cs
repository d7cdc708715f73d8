/*
 * Wraps one effect object that is created lazily from a prefab under a given parent and named
 * after its uid. The two-argument constructor serves Show(EffectInfo, Handler). That path
 * positions the object, sets its text and shows it. After showTime, a TimeHelper timer calls Kill,
 * which hands the instance to the callback and hides it. The four-argument constructor serves the
 * emoji Show(string, Sprite), which chains DOTween scale tweens and timers to pop a bubble and
 * then an icon.
 */
using DG.Tweening;
using UnityEngine;


public class EffectControlBase
{
    Transform transform;
    TMPro.TextMeshPro text;
    Handler callBack;
    /// <summary>
    /// The timer key is built from the uid, so each instance schedules under its own key.
    /// </summary>
    public string GetTimerKey { get { return "EffectControl:" + uid; } }
    string uid;
    Transform parent;
    public EffectControlBase(string uid, Transform parent)
    {
        this.uid = uid;
        this.parent = parent;
    }

    /// <summary>
    /// Returns false without creating anything if the prefab fails to load; otherwise the new
    /// object is left inactive until a Show call.
    /// </summary>
    private bool InstantiateEffectControlBase(string prefabName)
    {
        GameObject prefab = SingletonTemplate<LoadAssetManager>.inst.LoadPrefab(prefabName, LoadAssetManager.PrefabConfigDataType.Game);
        if (!prefab)
        {
            Debug.LogError("<" + prefabName + ">配置表出错！");
            return false;
        }
        GameObject go = GameObject.Instantiate(prefab, parent);
        transform = go.transform;
        transform.name = uid;
        // Only the first TextMeshPro found among the children is used; if none exists, text stays
        // null and messages are skipped.
        if (transform.GetComponentInChildren<TMPro.TextMeshPro>())
        {
            text = transform.GetComponentInChildren<TMPro.TextMeshPro>();
        }
        if (transform.gameObject.activeSelf)
        {
            transform.gameObject.SetActive(false);
        }
        return true;
    }

    public void Show(EffectInfo info, Handler callBack)
    {
        if (!transform)
        {
            if (!InstantiateEffectControlBase(info.prefabName))
            {
                return;
            }
        }
        // An instance that is already visible is left untouched, so calling Show while it is
        // showing changes nothing.
        if (!transform.gameObject.activeSelf)
        {

            this.callBack = callBack;
            transform.position = info.targetPosition;
            transform.localScale = Vector3.one;
            if (text)
            {
                text.text = info.message;
                if (text.alignment != TMPro.TextAlignmentOptions.CenterGeoAligned)
                {
                    text.alignment = TMPro.TextAlignmentOptions.CenterGeoAligned;
                }
            }
            transform.gameObject.SetActive(true);
            // With showTime of 0 or less no timer is set, so this path never reaches Kill and the
            // object stays visible.
            if (info.showTime > 0)
            {
                SingletonBehaviour<TimeHelper>.inst.PlayTime(GetTimerKey, info.showTime, (object param) => {
                       Kill();
                       return; 
                });
            }
        }
    }


    void Kill()
    {
        if (callBack != null)
        {
            // The callback receives this instance; EffectManager uses it to return the instance to
            // its pool.
            callBack(this);
        }
        if (transform.gameObject.activeSelf)
        {
            transform.gameObject.SetActive(false);
        }
    }
    Handler onComplete;
    Handler OnComplete_LastEmoji;
    private const float showTimeEmoji = 0.5f;
    private const float durationEmoji = 0.2f;
    //表情氣泡動畫特效
    private const string emojiEffectPrefab = "effect_Emoji";
    /// <summary>
    /// onComplete fires when the whole emoji sequence ends, and OnComplete_LastEmoji fires once the
    /// bubble has finished growing.
    /// </summary>
    public EffectControlBase(string uid, Transform parent, Handler onComplete, Handler OnComplete_LastEmoji)
    {
        this.uid = uid;
        this.parent = parent;
        this.onComplete = onComplete;
        this.OnComplete_LastEmoji = OnComplete_LastEmoji;
    }
    /// <summary>
    /// Blocks restarts while a sequence runs; it is cleared only in the final tween callback.
    /// </summary>
    bool inPlayEmojiAnimation = false;
    /// <summary>
    /// Child lookups are cached after the first successful find; before any object exists they
    /// yield null.
    /// </summary>
    SpriteRenderer EmojiSprite { get { if (!emojiSprite) { emojiSprite = transform?.Find("T/EmojiSprite")?.GetComponent<SpriteRenderer>(); } return emojiSprite; } }
    SpriteRenderer emojiSprite;
    Transform EmojiTextBg { get { if (!emojiTextBg) { emojiTextBg = transform?.Find("T/Bg"); } return emojiTextBg; } }
    Transform emojiTextBg;
    TextMesh EmojiText { get { if (!emojiText) { emojiText = transform?.Find("T/Bg/EmojiText")?.GetComponent<TextMesh>(); } return emojiText; } }
    TextMesh emojiText;
    /// <summary>
    /// 泡泡动画的key
    /// </summary>
    string GetTimeKey_Emoji { get { return "GetTimeKey_Emoji:" + uid; } }
    /// <summary>
    /// 播放表情泡泡动画
    /// </summary>
    public void Show(string message, Sprite emojiIcon)
    {
        // A call made mid-animation is dropped, not queued.
        if (inPlayEmojiAnimation)
        {
            return;
        }
        if (!transform)
        {
            InstantiateEffectControlBase(emojiEffectPrefab);
            // A fresh emoji object is turned 180 degrees about Y and placed at the parent's
            // origin.
            transform.rotation = Quaternion.Euler(new Vector3(0,180,0));
            transform.localPosition = Vector3.zero;
            transform.localScale = Vector3.one;
        }
        this.inPlayEmojiAnimation = true;
        if (transform.gameObject.activeSelf != this.inPlayEmojiAnimation)
        {
            transform.gameObject.SetActive(this.inPlayEmojiAnimation);
        }
        //赋值
        if (EmojiText)
        {
            if (EmojiText?.text != message)
            {
                EmojiText.text = message;
            }
        }
        if (EmojiSprite)
        {
            if (EmojiSprite?.sprite != emojiIcon)
            {
                EmojiSprite.sprite = emojiIcon;
            }
        }
        // Both parts start at zero scale so that each one pops in from nothing.
        EmojiTextBg.localScale = Vector3.zero;
        EmojiSprite.transform.localScale = Vector3.zero;
        //播放过渡
        Vector3 targetSize = new Vector3(1, 1, 1);
        Tween tween = EmojiTextBg.DOScale(targetSize, EffectControlBase.durationEmoji);
        tween.onComplete = null;
        // With the constants, the bubble grows for 0.2 s and holds 0.5 s, then shrinks over 0.2 s.
        // The icon then grows to 0.7 over 0.2 s, holds 0.5 s and shrinks over 0.2 s, about 1.8 s
        // in all. Both holds use the GetTimeKey_Emoji key.
        tween.onComplete = () =>
         {
             SingletonBehaviour<TimeHelper>.inst.PlayTime(GetTimeKey_Emoji, EffectControlBase.showTimeEmoji, (param) =>
             {
                 tween = EmojiTextBg.DOScale(Vector3.zero, EffectControlBase.durationEmoji);
                 tween.onComplete = null;
                 tween.onComplete = () =>
                 {
                     targetSize = new Vector3(0.7f, 0.7f, 0.7f);
                     tween = EmojiSprite.transform.DOScale(targetSize, EffectControlBase.durationEmoji);
                     tween.onComplete = null;
                     tween.onComplete = () =>
                     {
                         SingletonBehaviour<TimeHelper>.inst.PlayTime(GetTimeKey_Emoji, EffectControlBase.showTimeEmoji, (timerParam) =>
                         {
                             tween = EmojiSprite.transform.DOScale(Vector3.zero, EffectControlBase.durationEmoji);
                             tween.onComplete = null;
                             tween.onComplete = () =>
                             {
                                 // After onComplete the busy flag clears and the object is hidden,
                                 // ready for the next Show.
                                 if (this.onComplete != null) { onComplete(null); }
                                 tween?.Kill();
                                 inPlayEmojiAnimation = false;
                                 if (transform.gameObject.activeSelf != inPlayEmojiAnimation)
                                 {
                                     transform.gameObject.SetActive(inPlayEmojiAnimation);
                                 }
                             };
                         });
                     };
                 };
             });
             // Runs right after the first hold is scheduled, so it fires at about 0.2 s rather
             // than at the end.
             OnComplete_LastEmoji?.Invoke(null);
         };
    }
}//end class
