/*
 * Shows four kinds of pooled effects in response to EventManager events registered in Init: exp
 * output, coin output, device unlock and touch speed-up. Each kind keeps a list of idle
 * EffectControlBase instances. A handler takes element 0, creating a new numbered instance if the
 * list is empty. It calls Show with a recycle callback and then removes that element from the
 * list. When the effect's timer ends, Kill passes the instance to the recycle method, which adds
 * it back for reuse. Every effect object sits under one shared parent.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 特效管理类
/// </summary>
public class EffectManager: SingletonTemplate<EffectManager>
{


    /// <summary>
    /// Name given to the shared parent GameObject.
    /// </summary>
    const string parentName = "EffectManager";
    /// <summary>
    /// 获得货币的特效的名称
    /// </summary>
    public const string coinEffectObjName = "effect_RewardCoin";
    /// <summary>
    /// 获得经验值的特效的名称
    /// </summary>
    public const string expEffectObjName = "effect_RewardExp";
    /// <summary>
    /// 解锁 Device的状态
    /// </summary>
    public const string unlockDeviceEffectObjName = "effect_UnlockDevice";
    /// <summary>
    /// 任务提示升级的提示
    /// </summary>
    public const string touchSpeedUpEffectObjName = "effect_TouchSpeedUp";
    Transform parent;
    /// <summary>
    /// Created on first use at the origin with unit scale and identity rotation. DontDestroyOnLoad
    /// keeps it, and every effect under it, across scene loads.
    /// </summary>
    Transform GetParent
    {
        get
        {
            if (!parent)
            {
                parent = new GameObject(parentName).transform;
                parent.position = Vector3.zero;
                parent.localScale = Vector3.one;
                parent.rotation = new Quaternion();
                UnityEngine.Object.DontDestroyOnLoad(parent);
            }
            return parent;
        }
    }
    /// <summary>
    /// This counter only increases, so each newly created exp instance gets a distinct uid.
    /// </summary>
    int effectIndex_Exp;
    List<EffectControlBase> consumerEffects_Exp;
    EffectControlBase GetConsumerEffects_Exp
    {
        get
        {
            if (consumerEffects_Exp == null)
            {
                consumerEffects_Exp = new List<EffectControlBase>();
            }
            // Example: the first exp event finds the pool empty, raises the counter to 1 and adds
            // "ConsumerEffects_Exp:1". If a second event arrives while that instance is still out,
            // the pool is empty again and "ConsumerEffects_Exp:2" is made. Once the first instance
            // expires and is recycled, the next event reuses it.
            if (consumerEffects_Exp.Count <= 0)
            {
                effectIndex_Exp++;
                string consumerEffectsUid = string.Format("ConsumerEffects_Exp:{0}", effectIndex_Exp);
                consumerEffects_Exp.Add(new EffectControlBase(consumerEffectsUid, GetParent));
            }
            return consumerEffects_Exp[0];
        }
    }
    /// <summary>
    /// Drops the head element after it has been shown, marking it as in use. Returns false for a
    /// null or empty list.
    /// </summary>
    private bool RemoveConsumerEffects_Exp()
    {
        if (consumerEffects_Exp == null)
        {
            return false;
        }
        if(consumerEffects_Exp.Count<=0)
        {
            return false;
        }
        consumerEffects_Exp.RemoveAt(0);
        return true;
    }
    int effectIndex;
    List<EffectControlBase> consumerEffects;
    /// <summary>
    /// Same pool scheme as the exp pool, with its own counter and uid prefix, so coin and exp
    /// instances never mix.
    /// </summary>
    EffectControlBase GetConsumerEffects
    {
        get
        {
            if (consumerEffects == null)
            {
                consumerEffects = new List<EffectControlBase>();
            }
            if (consumerEffects.Count <= 0)
            {
                effectIndex++;
                string consumerEffectsUid = string.Format("ConsumerEffects:{0}", effectIndex);
                consumerEffects.Add(new EffectControlBase(consumerEffectsUid, GetParent));
            }
            return consumerEffects[0];
        }
    }
    private bool RemoveConsumerEffects()
    {
        if (consumerEffects == null)
        {
            return false;
        }
        if (consumerEffects.Count <= 0)
        {
            return false;
        }
        consumerEffects.RemoveAt(0);
        return true;
    }

    int touchSpeedUpEffectIndex;
    List<EffectControlBase> touchSpeedUpEffects;
    EffectControlBase GetTouchSpeedUpEffects
    {
        get
        {
            if (touchSpeedUpEffects == null)
            {
                touchSpeedUpEffects = new List<EffectControlBase>();
            }
            if (touchSpeedUpEffects.Count <= 0)
            {
                touchSpeedUpEffectIndex++;
                string effectsUid = string.Format("TouchSpeedUpEffects:{0}", touchSpeedUpEffectIndex);
                touchSpeedUpEffects.Add(new EffectControlBase(effectsUid, GetParent));
            }
            return touchSpeedUpEffects[0];
        }
    }

    int deviceUnlockEffectIndex;
    List<EffectControlBase> deviceUnlockEffects;
    /// <summary>
    /// Pool for device-unlock effects, following the same take-show-remove pattern.
    /// </summary>
    EffectControlBase GetDeviceUnlockEffects
    {
        get
        {
            if (deviceUnlockEffects == null)
            {
                deviceUnlockEffects = new List<EffectControlBase>();
            }
            if (deviceUnlockEffects.Count <= 0)
            {
                deviceUnlockEffectIndex++;
                string effectsUid = string.Format("DeviceUnlockEffects:{0}", deviceUnlockEffectIndex);
                deviceUnlockEffects.Add(new EffectControlBase(effectsUid, GetParent));
            }
            return deviceUnlockEffects[0];
        }
    }
    private bool RemoveDeviceUnlockEffects()
    {
        if (deviceUnlockEffects == null)
        {
            return false;
        }
        if (deviceUnlockEffects.Count <= 0)
        {
            return false;
        }
        deviceUnlockEffects.RemoveAt(0);
        return true;
    }

    /// <summary>
    /// 初始化
    /// </summary>
    public void Init()
    {
        // Nothing is shown until Init has registered these four handlers.
        SingletonTemplate<EventManager>.inst.AddListener("SHOW_CONSUMER_EFFECT_OUTPUT_EXP", ShowConsumerEffectOutputExp);
        SingletonTemplate<EventManager>.inst.AddListener("SHOW_CONSUMER_EFFECT_OUTPUT_COIN", ShowConsumerEffectOutputCoin);
        SingletonTemplate<EventManager>.inst.AddListener("SHOW_DEVICE_EFFECT_UNLOCK", ShowDeviceEffectUnlock);
        SingletonTemplate<EventManager>.inst.AddListener("SHOW_DEVICE_EFFECT_TOUCH_SPEED_UP", ShowTouchSpeedUpEffect);
    }
    /// <summary>
    /// 展示触碰时的数值提升的效果
    /// </summary>
    void ShowTouchSpeedUpEffect(object param)
    {
        // A null param logs an error and returns without touching the pool.
        if (param == null)
        {
            Debug.LogError("param is null !!!");
            return;
        }
        var info = param as EffectInfo;
        if (info == null)
        {
            Debug.LogError("effectInfo is null !!!");
        }
        // Show must run before the removal. The getter's element 0 is the instance shown, and
        // RemoveTouchSpeedUpEffects then drops that same element. Swapping the two lines would
        // remove the instance unshown and display a different one.
        GetTouchSpeedUpEffects.Show(info, Recycle_TouchSpeedUp);
        RemoveTouchSpeedUpEffects();
    }
    private bool RemoveTouchSpeedUpEffects()
    {
        if (touchSpeedUpEffects == null)
        {
            return false;
        }
        if (touchSpeedUpEffects.Count <= 0)
        {
            return false;
        }
        touchSpeedUpEffects.RemoveAt(0);
        return true;
    }
    /// <summary>
    /// 展示解锁设备时的效果
    /// </summary>
    void ShowDeviceEffectUnlock(object effectInfo)
    {
        if (effectInfo == null)
        {
            Debug.LogError("param is null !!!");
            return;
        }
        var info = effectInfo as EffectInfo;
        if (info == null)
        {
            Debug.LogError("effectInfo is null !!!");
        }
        // The instance is recycled through Recycle_Device, which returns it to
        // deviceUnlockEffects.
        GetDeviceUnlockEffects.Show(info, Recycle_Device);
        RemoveDeviceUnlockEffects();
    }

    /// <summary>
    /// 展示消费设备经验值的特效
    /// </summary>
    void ShowConsumerEffectOutputExp(object consumerEffectInfo)
    {
        if (consumerEffectInfo == null)
        {
            Debug.LogError("param is null !!!");
            return;
        }
        var info = consumerEffectInfo as EffectInfo;
        if (info == null)
        {
            Debug.LogError("consumerEffectInfo is null !!!");
        }
        // Exp effects recycle through Recycle_Consumer_EXP, so they return to the exp pool, not
        // the coin pool.
        GetConsumerEffects_Exp.Show(info, Recycle_Consumer_EXP);
        RemoveConsumerEffects_Exp();
    }
    /// <summary>
    /// 展示消费设备产出货币的特效
    /// </summary>
    void ShowConsumerEffectOutputCoin(object consumerEffectInfo)
    {
        if (consumerEffectInfo == null)
        {
            Debug.LogError("param is null !!!");
            return;
        }
        var info = consumerEffectInfo as EffectInfo;
        if (info == null)
        {
            Debug.LogError("consumerEffectInfo is null !!!");
        }
        // Coin effects go back to consumerEffects through Recycle_Consumer.
        GetConsumerEffects.Show(info, Recycle_Consumer);
        RemoveConsumerEffects();
    }

    /// <summary>
    /// Called from EffectControlBase.Kill with the finished instance. Appending it makes it
    /// available to the next getter call, so no new prefab is instantiated.
    /// </summary>
    private void Recycle_TouchSpeedUp(object effectControl)
    {
        EffectControlBase effectEntity = effectControl as EffectControlBase;
        //classic 直接进行放入
        touchSpeedUpEffects.Add(effectEntity);
    }
    private void Recycle_Device(object effectControl)
    {
        EffectControlBase effectEntity = effectControl as EffectControlBase;
        //classic 直接进行放入
        deviceUnlockEffects.Add(effectEntity);
    }
    private void Recycle_Consumer(object consumerEffectControl)
    {
        EffectControlBase effectEntity = consumerEffectControl as EffectControlBase;
        //classic 直接进行放入
        consumerEffects.Add(effectEntity);
    }
    private void Recycle_Consumer_EXP(object consumerEffectControl)
    {
        EffectControlBase effectEntity = consumerEffectControl as EffectControlBase;
        //classic 直接进行放入
        consumerEffects_Exp.Add(effectEntity);
    }


}
