/*
 * Drives one scene device: it is built from chapter config data, restores its saved level, loads
 * model prefabs by name under its own transform, and swaps which model shows behind an unlock
 * effect and a delayed reveal. It also switches the model's Animator between idle and play, shows
 * an emoji keyed by the play blend, and runs a touch speed-up effect whose scale is tweened.
 * ControlAnimator sets isPlayAnimation and playBlend. isPlayAnimation gates ShowEmoji and
 * TouchSpeedUp, and playBlend selects the emoji entry. StopUseDevice clears isPlayAnimation
 * through SetTouchSpeedUpActive(false). Cached models live in modelDic and are destroyed when the
 * device is deactivated.
 */
using UnityEngine;
using Consumer;
using System.Collections.Generic;
using System;
using DG.Tweening;

public class ChargesControl : ChargesBase
{
    public DeviceType deviceType;
    EffectControl_MonoBehaviour effectControl_DeviceUseTimePlan;
    /// <summary>
    /// Instantiates the progress effect on first access, parented to GetTransform with a 90 degree
    /// Y rotation, zero local position and unit scale, and reuses it afterwards. Unity's
    /// destroyed-object test in the condition means a destroyed instance is rebuilt on the next
    /// access.
    /// </summary>
    EffectControl_MonoBehaviour GetEffectControl_DeviceUseTimePlan
    {
        get
        {
            if (!effectControl_DeviceUseTimePlan)
            {
                GameObject asset = SingletonTemplate<LoadAssetManager>.inst.LoadPrefab("effect_UseDeviceTime", LoadAssetManager.PrefabConfigDataType.Game);
                effectControl_DeviceUseTimePlan = GameObject.Instantiate(asset).GetComponent<EffectControl_MonoBehaviour>();
                effectControl_DeviceUseTimePlan.transform.SetParent(GetTransform);
                effectControl_DeviceUseTimePlan.transform.rotation = Quaternion.Euler(0, 90, 0);
                effectControl_DeviceUseTimePlan.transform.localPosition = Vector3.zero;
                effectControl_DeviceUseTimePlan.transform.localScale = Vector3.one;
            }

            return effectControl_DeviceUseTimePlan;
        }
    }

    public ConsumerStateControl consumerControl;

    /// <summary>
    /// Level starts at 1 and is replaced by the string stored under GetLocalDataKey when one
    /// exists; OnUpgrade writes that key. The final RefreshModel() builds and reveals the model for
    /// the current level without notifying the consumer.
    /// </summary>
    public ChargesControl(ChapterData.ObjectData configData)
    {
        configID = configData.id;
        isUnlock = true;
        outputCoefficient = "100";
        speedCoefficient = 1;

        chargesType = 1;
        inUse = false;
        soleID = configData.name;

        var commonPointData = configData.assetDate.GetFirstPointData();
        position = commonPointData.position_Root;
        rotation = commonPointData.rotation_Root;
        localScale = commonPointData.localScale_Root;
        name = configData.name;
        level = 1;
        if (SingletonTemplate<DataManager>.inst.GetData(GetLocalDataKey, out string level_str))
        {
            if (!int.TryParse(level_str, out level))
            {
                Debug.Log($"<{level}>");
            }
        }

        RefreshModel();
    }

    /// <summary>
    /// Only sets the flag; nothing is shown or started here.
    /// </summary>
    public void UseDevice()
    {
        if (!inUse)
        {
            inUse = true;
        }
    }
    /// <summary>
    /// Hiding the touch effect also clears isPlayAnimation, stops the touch timer and kills its
    /// tween, so ShowEmoji and TouchSpeedUp do nothing until ControlAnimator(true) runs again.
    /// </summary>
    public void StopUseDevice()
    {
        if (inUse)
        {
            inUse = false;
            SetTouchSpeedUpActive(false);
        }
    }

    /// <summary>
    /// Switches the displayed model through DeviceCompent by name; the level is not changed or
    /// saved.
    /// </summary>
    public bool OnUpgrade(string modelName)
    {
        return RefreshModel(modelName);
    }

    /// <summary>
    /// The new level is saved before the model is rebuilt, and passing true makes the delayed
    /// reveal send MoveEnd to the consumer.
    /// </summary>
    public bool OnUpgrade()
    {
        level++;

        //数据存储
        SingletonTemplate<DataManager>.inst.SaveData(GetLocalDataKey, GetLevel.ToString());

        RefreshModel(true);

        return true;
    }

    /// <summary>
    /// Only position and rotation follow the new config; scale is left as built, and a null config
    /// changes nothing.
    /// </summary>
    public void RefreshPosition(ChapterData.ObjectData configData)
    {
        if (configData != null)
        {
            var commonPointData = configData.assetDate.GetFirstPointData();
            GetTransform.position = commonPointData.position_Root;
            GetTransform.rotation = commonPointData.rotation_Root;
        }
    }

    /// <summary>
    /// On deactivation the cached models are destroyed and the timer under GetTimerKey is stopped,
    /// so a pending delayed reveal from RefreshModel cannot fire on a destroyed model. The
    /// GetAnimator check can itself load the current model into the cache when no animator is held
    /// yet. When activating, or when already active, a non-empty modelName is shown through
    /// DeviceCompent.
    /// </summary>
    public void SetActive(bool isActive, string modelName)
    {
        if (GetTransform.gameObject.activeSelf != isActive)
        {
            if (!isActive)
            {
                if (GetAnimator)
                {
                    foreach (var item in GetModelDic)
                    {
                        GameObject.Destroy(item.Value);
                    }
                    GetModelDic.Clear();
                }
                SingletonBehaviour<TimeHelper>.inst.StopTime(GetTimerKey);
                StopUseDevice();
            }

            if (GetTransform.gameObject.activeSelf != isActive)
                GetTransform.gameObject.SetActive(isActive);
        }

        if (isActive && GetDeviceCompent != null && !string.IsNullOrEmpty(modelName))
        {
            GetDeviceCompent.Show(modelName);
        }
    }

    /// <summary>
    /// Same deactivation cleanup as the overload above, but StopUseDevice runs after the object is
    /// hidden, and no model is shown on activation.
    /// </summary>
    public void SetActive(bool isActive)
    {
        if (GetTransform.gameObject.activeSelf != isActive)
        {
            if (GetAnimator && !isActive)
            {
                foreach (var item in GetModelDic)
                {
                    GameObject.Destroy(item.Value);
                }
                GetModelDic.Clear();
            }

            if (!isActive)
            {
                SingletonBehaviour<TimeHelper>.inst.StopTime(GetTimerKey);
            }

            if (GetTransform.gameObject.activeSelf != isActive)
                GetTransform.gameObject.SetActive(isActive);

            if (!isActive)
                StopUseDevice();
        }
    }

    //关于的模型Model的相关信息
    Dictionary<string, GameObject> modelDic;
    /// <summary>
    /// The getter creates the dictionary on first use, so callers never receive null from it.
    /// </summary>
    public Dictionary<string, GameObject> GetModelDic
    {
        get
        {
            if (modelDic == null)
            {
                modelDic = new Dictionary<string, GameObject>();
            }
            return modelDic;
        }
        set
        {
            if (modelDic == null)
            {
                modelDic = new Dictionary<string, GameObject>();
            }
            modelDic = value;

        }
    }
    /// <summary>
    /// Returns the cached instance for the name or instantiates and caches a new one. An empty name
    /// logs an error and returns null without touching the cache.
    /// </summary>
    public GameObject GetModelItem(string modelName)
    {
        if (string.IsNullOrEmpty(modelName))
        {
            Debug.LogErrorFormat("id:<{0}> charges control get model item is faile ! because modelName is null !", soleID);
            return null;
        }

        if (GetModelDic.TryGetValue(modelName, out GameObject target))
        {
            return target;
        }
        target = CreateGameObject(modelName);
        modelDic.Add(modelName, target);
        return target;
    }

    DeviceCompent deviceCompent;
    /// <summary>
    /// The true argument lets the search include inactive children; the result is cached after the
    /// first successful lookup.
    /// </summary>
    DeviceCompent GetDeviceCompent
    {
        get
        {
            if (deviceCompent == null)
            {
                deviceCompent = GetTransform.GetComponentInChildren<DeviceCompent>(true);
            }

            return deviceCompent;
        }
    }

    /// <summary>
    /// 动态更新模型
    /// </summary>
    /// <returns></returns>
    bool RefreshModel(string modelName)
    {
        if (GetDeviceCompent == null || string.IsNullOrEmpty(modelName))
        {
            Debug.LogErrorFormat("<{0}> device compent is null , Or model name is null !", modelName);
            return false;
        }

        GetDeviceCompent.Show(modelName);

        GameObject curModelObj = GetDeviceCompent.GetModel(modelName);
        if (!curModelObj)
        {
            Debug.LogErrorFormat("<{0}> is null !!", modelName);
            return false;
        }

        animator = curModelObj.transform.GetComponentInChildren<Animator>();


        // The height is flattened to 0 so the effect sits on the ground plane under the model. For
        // example, a model at (3, 2, 5) gives (3, 0, 5).
        Vector3 effectPosition = new Vector3(curModelObj.transform.position.x, 0, curModelObj.transform.position.z);
        SingletonTemplate<EventManager>.inst.Dispatch("SHOW_DEVICE_EFFECT_UNLOCK", new EffectInfo { showTime = 0.5f, prefabName = "effect_UnlockDevice", targetPosition = effectPosition, targetRotation = Quaternion.Euler(0, -45, 0) });

        foreach (var item in GetModelDic)
        {
            if (!item.Value)
            {
                Debug.LogErrorFormat("<{0}> is null !!", item.Key);
            }
            else
            {
                if (!item.Value.activeSelf)
                    item.Value.SetActive(true);
            }
        }

        // The model is hidden here so the timer below can reveal it after the unlock effect has
        // started.
        if (curModelObj.activeSelf)
        {
            curModelObj.SetActive(false);
        }

        // This uses the same GetTimerKey that SetActive(false) stops, so deactivating the device
        // cancels the pending reveal.
        SingletonBehaviour<TimeHelper>.inst.PlayTime(GetTimerKey, 0.3f, param =>
        {
            if (curModelObj && !curModelObj.gameObject.activeSelf)
            {
                curModelObj.SetActive(true);
            }

            consumerControl?.TransState(ConsumerStateType.MoveEnd);
        });

        return true;
    }

    /// <summary>
    /// Gets or creates the model for GetCurModelName and hides every cached model, including that
    /// one. After 0.3 s it reveals the model again. The model prefab needs a child named "Model",
    /// because its position is read without a null check.
    /// </summary>
    void RefreshModel(bool isUpgrade = false)
    {
        GameObject curModelObj = GetModelItem(GetCurModelName);
        if (!curModelObj)
        {
            Debug.LogErrorFormat("<{0}> is null !!", GetCurModelName);
            return;
        }

        //关闭其他
        foreach (var item in GetModelDic)
        {
            if (!item.Value)
            {
                Debug.LogErrorFormat("<{0}> is null !!", item.Key);
            }
            else
            {
                if (item.Value.activeSelf)
                    item.Value.SetActive(false);
            }
        }

        animator = curModelObj.transform.GetComponentInChildren<Animator>();
        var model = curModelObj.transform.Find("Model");
        Vector3 effectPosition = new Vector3(model.position.x, 0, model.position.z);
        SingletonTemplate<EventManager>.inst.Dispatch("SHOW_DEVICE_EFFECT_UNLOCK", new EffectInfo { showTime = 0.5f, prefabName = "effect_UnlockDevice", targetPosition = effectPosition, targetRotation = Quaternion.Euler(0, -45, 0) });

        SingletonBehaviour<TimeHelper>.inst.PlayTime(GetTimerKey, 0.3f, param =>
        {
            if (curModelObj)
            {
                curModelObj.SetActive(true);
            }

            // MoveEnd is sent only for upgrades; the constructor's initial build stays silent.
            if (isUpgrade)
            {
                consumerControl?.TransState(ConsumerStateType.MoveEnd);
            }
        });
    }

    /// <summary>
    /// 动态创建物体
    /// </summary>
    /// <param name="modelName"></param>
    /// <returns></returns>
    GameObject CreateGameObject(string modelName)
    {
        GameObject asset = SingletonTemplate<LoadAssetManager>.inst.LoadPrefab(modelName, LoadAssetManager.PrefabConfigDataType.Game);
        if (!asset)
        {
            Debug.LogError(" <" + modelName + "> 这个预制体未找到！！！");
            return null;
        }

        GameObject obj = GameObject.Instantiate(asset);
        obj.transform.SetParent(GetTransform);
        obj.transform.localPosition = Vector3.zero;
        obj.transform.localRotation = new Quaternion();
        obj.transform.localScale = localScale;
        obj.layer = GameManager.layer_Model;

        return obj;
    }

    Animator animator;
    /// <summary>
    /// The animator is cached, and Unity's destroyed-object test rebuilds the cache after the
    /// models are destroyed. It returns null when the current model cannot be created or has no
    /// Animator in its children; either case logs.
    /// </summary>
    public Animator GetAnimator
    {
        get
        {
            if (!animator)
            {
                GameObject model = GetModelItem(GetCurModelName);
                if (!model)
                {
                    Debug.LogErrorFormat("id：<{0}> chapter control get animator failed ! because model item is null !", soleID);
                    return null;
                }

                if (!model.transform.GetComponentInChildren<Animator>())
                {
                    Debug.LogFormat("id：<{0}> chapter control get animator failed ! because model item GetComponentInChildren failed !", soleID);
                    return null;
                }

                animator = model.transform.GetComponentInChildren<Animator>();
            }

            return animator;
        }
    }

    bool isPlayAnimation;
    public bool GetIsPlayAnimation
    {
        get
        {
            return isPlayAnimation;
        }
    }

    string playBlend;
    /// <summary>
    /// Activates the current model and records the play state and blend before touching the
    /// animator, so emoji lookups and gating work even without an Animator. The blend becomes the
    /// emoji key as text: 2 gives "2".
    /// </summary>
    public void ControlAnimator(bool isPlay, float playBlend = 1)
    {
        GameObject model = GetModelItem(GetCurModelName);
        if (model && !model.activeSelf)
        {
            model.SetActive(true);
        }

        isPlayAnimation = isPlay;
        this.playBlend = playBlend.ToString();
        if (GetAnimator == null)
        {
            return;
        }

        string target = isPlay ? "play" : "idle";
        // If the state on layer 0 already has the wanted tag, the method returns before
        // re-triggering. In that case playBlend is not pushed to the animator either.
        if (GetAnimator.GetCurrentAnimatorStateInfo(0).IsTag(target))
        {
            return;
        }
        GetAnimator.SetTrigger(target);

        if (isPlay)
        {
            GetAnimator.SetFloat("playBlend", playBlend);
        }
    }

    /// <summary>
    /// 设置使用时间或使用次数的特效
    /// </summary>
    /// <param name="fill"></param>
    public void SetDeviceUseTimePlan(float fill = -1)
    {
        if (fill == -1)
        {
            if (GetEffectControl_DeviceUseTimePlan.gameObject.activeSelf)
            {
                GetEffectControl_DeviceUseTimePlan.gameObject.SetActive(false);
            }
        }
        else
        {
            GetEffectControl_DeviceUseTimePlan.Show(fill);
        }
    }

    /// <summary>
    /// 设置动画播放速度
    /// </summary>
    /// <param name="speed"></param>
    public void SetAnimationSpeed(float speed)
    {
        if (GetAnimator)
        {
            var target = Math.Max(speed, 1f);
            if (GetAnimator.speed != target)
            {
                GetAnimator.speed = target;
            }
        }
    }

    Dictionary<string, string> emojiTextDic;
    /// <summary>
    /// Built once on first access. Each config key loses its configID prefix plus one following
    /// character; for example, with configID "d1", the key "d1_2" becomes "2". Two config entries
    /// that reduce to the same key make Add throw.
    /// </summary>
    Dictionary<string, string> EmojiTextDic
    {
        get
        {
            if (emojiTextDic == null)
            {
                emojiTextDic = new Dictionary<string, string>();
                foreach (var item in ConfigEmoji.Lis(configID))
                {
                    var key = item.key.Remove(0, configID.Length + 1);
                    var text = SingletonTemplate<ConfigManager>.inst.GetLanguage(item.text);
                    emojiTextDic.Add(key, text);
                }
            }
            return emojiTextDic;
        }
    }

    Dictionary<string, Sprite> emojiSpriteDic;
    /// <summary>
    /// Uses the same key stripping as EmojiTextDic but maps to loaded UI sprites, so both
    /// dictionaries share keys.
    /// </summary>
    Dictionary<string, Sprite> EmojiSpriteDic
    {
        get
        {
            if (emojiSpriteDic == null)
            {
                emojiSpriteDic = new Dictionary<string, Sprite>();
                foreach (var item in ConfigEmoji.Lis(configID))
                {
                    var key = item.key.Remove(0, configID.Length + 1);
                    var sprite = SingletonTemplate<LoadAssetManager>.inst.LoadUISprite(item.sprite);
                    emojiSpriteDic.Add(key, sprite);
                }
            }
            return emojiSpriteDic;
        }
    }

    string curEmojiText;
    /// <summary>
    /// Looked up once from the current playBlend and kept until OnComplete_Emoji clears it. A
    /// playBlend with no matching entry makes the indexer throw.
    /// </summary>
    public string CurEmojiText
    {
        get
        {
            if (string.IsNullOrEmpty(curEmojiText) && !string.IsNullOrEmpty(playBlend))
            {
                curEmojiText = EmojiTextDic[playBlend];
            }

            return curEmojiText;
        }
    }

    Sprite curEmojiSprite;
    /// <summary>
    /// Cached like CurEmojiText and cleared at the same point, so text and sprite are re-read
    /// together on the next show.
    /// </summary>
    public Sprite CurEmojiSprite
    {
        get
        {
            if (!curEmojiSprite && !string.IsNullOrEmpty(playBlend))
            {
                curEmojiSprite = EmojiSpriteDic[playBlend];
            }

            return curEmojiSprite;
        }
    }

    Handler onComplete_Emoji;
    Handler onComplete_ShowLastEmoji;
    EffectControlBase emojiEffectControl;
    /// <summary>
    /// Created on first use with OnComplete_Emoji and OnComplete_LastEmoji as its callbacks, so
    /// completions route back through this class to the handlers stored by ShowEmoji.
    /// </summary>
    public EffectControlBase EmojiEffectControl
    {
        get
        {
            if (emojiEffectControl == null)
            {
                emojiEffectControl = new EffectControlBase(soleID, GetTransform, new Handler(OnComplete_Emoji), new Handler(OnComplete_LastEmoji));
            }
            return emojiEffectControl;
        }
    }

    /// <summary>
    /// Clearing the cached text and sprite makes the next ShowEmoji read them again for whatever
    /// playBlend is current at that time. The caller's handler receives soleID.
    /// </summary>
    void OnComplete_Emoji(object param)
    {
        curEmojiText = null;
        curEmojiSprite = null;

        onComplete_Emoji?.Invoke(soleID);
    }

    void OnComplete_LastEmoji(object param)
    {
        onComplete_ShowLastEmoji?.Invoke(null);
    }

    /// <summary>
    /// Does nothing unless the animation is in play state. The handlers passed here replace any
    /// stored by an earlier call.
    /// </summary>
    public void ShowEmoji(Handler onComplete_ShowLastEmoji, Handler onComplete_Emoji)
    {
        if (!GetIsPlayAnimation)
        {
            return;
        }

        this.onComplete_Emoji = onComplete_Emoji;
        this.onComplete_ShowLastEmoji = onComplete_ShowLastEmoji;
        EmojiEffectControl.Show(CurEmojiText, CurEmojiSprite);
    }

    /// <summary>
    /// 设备被点击特效
    /// </summary>
    Transform touchSpeedUpEffectObj;
    /// <summary>
    /// Instantiated on first access directly under GetTransform at zero local position and reused
    /// afterwards.
    /// </summary>
    Transform GetTouchSpeedUpEffectObj
    {
        get
        {
            if (!touchSpeedUpEffectObj)
            {
                GameObject asset = SingletonTemplate<LoadAssetManager>.inst.LoadPrefab("effect_TouchSpeedUp", LoadAssetManager.PrefabConfigDataType.Game);

                touchSpeedUpEffectObj = GameObject.Instantiate(asset, GetTransform).transform;
                touchSpeedUpEffectObj.transform.localPosition = Vector3.zero;
            }

            return touchSpeedUpEffectObj;
        }
    }

    /// <summary>
    /// This key is separate from GetTimerKey, so the touch timer and the model reveal timer cannot
    /// stop each other.
    /// </summary>
    string GetTimeKey
    {
        get
        {
            return soleID + "timeKeyToucheSpeedUp";
        }
    }

    float intervalTime_OpenOrCloseEmojiEffect = 0.2f;
    float showTime_ShowEmojiEffect = 0.5f;
    Tween tween;
    float startValue;
    bool inTouchSpeedUp;
    /// <summary>
    /// Syncs the flag and the effect's active state. Turning it off also ends play state, stops the
    /// pending shrink timer and kills the running scale tween.
    /// </summary>
    void SetTouchSpeedUpActive(bool isActive)
    {
        if (inTouchSpeedUp != isActive)
        {
            inTouchSpeedUp = isActive;
        }

        if (GetTouchSpeedUpEffectObj?.gameObject.activeSelf != inTouchSpeedUp)
        {
            GetTouchSpeedUpEffectObj?.gameObject.SetActive(inTouchSpeedUp);
        }

        if (!isActive)
        {
            if (isPlayAnimation)
            {
                isPlayAnimation = false;
            }
            SingletonBehaviour<TimeHelper>.inst.StopTime(GetTimeKey);

            tween?.Pause();
            tween?.Kill();
        }
    }


    /// <summary>
    /// Ignored unless the animation is playing. The first touch shows the effect and grows its
    /// scale toward 1 over 0.2 s. Each call then schedules a 0.5 s timer under GetTimeKey.
    /// </summary>
    public void TouchSpeedUp()
    {
        if (!GetIsPlayAnimation)
        {
            return;
        }

        if (!inTouchSpeedUp)
        {
            SetTouchSpeedUpActive(true);
            DoTween(1, intervalTime_OpenOrCloseEmojiEffect, () => { });
        }


        // When the timer fires, the flag is cleared before the shrink starts, so a touch during
        // the 0.2 s shrink counts as a new first touch and grows again from the current scale. The
        // object is hidden only after the shrink completes.
        SingletonBehaviour<TimeHelper>.inst.PlayTime(GetTimeKey, showTime_ShowEmojiEffect, _null =>
        {
            if (inTouchSpeedUp)
            {
                inTouchSpeedUp = false;
                DoTween(0, intervalTime_OpenOrCloseEmojiEffect, () =>
                {
                    GetTouchSpeedUpEffectObj.gameObject.SetActive(inTouchSpeedUp);
                });
            }
        });
    }


    /// <summary>
    /// Each tween starts from startValue, the last scale written, so a reversal continues from
    /// where the previous tween stopped. For example, a shrink interrupted at 0.6 grows from 0.6 to
    /// 1 over the full duration. The field starts at 0, so the first grow runs from 0 to 1.
    /// </summary>
    void DoTween(float endValue, float duration, TweenCallback onComplete)
    {
        tween = DOTween.To(value =>
        {
            startValue = value;
            GetTouchSpeedUpEffectObj.localScale = new Vector3(value, value, value);
        }, startValue, endValue, duration);

        // The completion kills its own tween, not a newer one that has replaced it in the field.
        var curTween = tween;
        tween.onComplete = () =>
        {
            onComplete();
            curTween.Kill();
        };
    }
}
