/*
 * Drives one consumer in the scene. The constructor takes a random ConsumerAttribute from
 * ConsumerManager, instantiates its model under the manager's parent object and hands it to the
 * base Awake. InitState fills a state table with Start, Queue, MoveEnter, Fitness and MoveEnd,
 * InitCurState enters Start, and TransState switches between them. AddExp and Output show reward
 * effects and add experience or coins to the current chapter control, with output scaled by the
 * gift bag multiplier and the device level. Kill drops the attribute and destroys the model.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ConsumerControl : Consumer.ConsumerStateControl
{
    /// <summary> 消费者等级 </summary>
    public int level;
    /// <summary> 输出产出倍数基数 </summary>
    public float outputMultiply;
    /// <summary> 操作速度倍数基数 </summary>
    public float speedMultiply;
    /// <summary> 生产力 </summary>
    public string outputCoefficient;
    /// <summary> 消费者的工作速度系数 (动画速度) </summary>
    public float speedCoefficient;
    /// <summary> 消费者类型 </summary>
    public int consumerType;
    /// <summary> transfrom组件 </summary>
    public Transform transform;

    // ———————————— 参数值 ————————————

    private const string animNameOutPut = "play";
    /// <summary>
    /// Actor ID of the chosen attribute; this instance's own soleID is the uid passed to the
    /// constructor.
    /// </summary>
    private string consumerID;
    private ConsumerAttribute consumerAttribute;
    private int ads2Multiplying;
    private const float expValueBase = 10;

    /// <summary>
    /// 2 while the gift bag ad item exists and is Active, otherwise 1; it is read fresh on each
    /// access.
    /// </summary>
    public int Ads2Multiplying
    {
        get 
        {
            AdsItemBase adsBase;
            if (SingletonBehaviour<AdsManager>.inst.GetAdsControlItem(AdsType.GiftBag, out adsBase))
            {
                if (adsBase.state != AdsState.Active)
                {
                    return 1;
                }
                return 2;
            }
            return 1;
        }
    }

    public ConsumerControl(string uid, bool isInit = false)
    {
        ChapterControl chapterConfig = SingletonBehaviour<ChapterManager>.inst.GetCurChapterControl;        

        //1、做实例化
        consumerAttribute = SingletonBehaviour<ConsumerManager>.inst.GetCreateConsumer_Random;        // 获取一个随机的消费者属性
																											
        // If the prefab does not load, this only logs: transform stays null and Awake still
        // receives it.
        GameObject originalGo = SingletonTemplate<LoadAssetManager>.inst.LoadPrefab(consumerAttribute.GetModelID, LoadAssetManager.PrefabConfigDataType.Game);
        // uid becomes both the soleID used for queue counts and the name of the instantiated
        // GameObject.
        soleID = this.uid = uid;

        if (originalGo)
        {
            transform = ((GameObject)GameObject.Instantiate(originalGo)).transform;
            transform.gameObject.name = uid;
            transform.SetParent(SingletonBehaviour<ConsumerManager>.inst.GetGameObjectParent);
        }
        else
        {
            Debug.LogError("当前id<" + consumerAttribute.GetModelID + "> 再配置表中找不到对应的GameObject ! ");
        }

        consumerID = consumerAttribute.soleID;
        // Without an actor config the constructor returns before Awake, so the state machine is
        // not set up.
        if (SingletonTemplate<ConfigDataManagerRoot_Au>.inst.GetActor(consumerID) == null)
        {
            Debug.LogError(consumerID + " not get config !!!");
            return;
        }

        Awake(transform, isInit);
    }

    /// <summary> 增加经验 </summary>
    public void AddExp(object[] param)
    {
        // param[0] is the experience amount as text; it is both shown on the effect and handed to
        // the chapter.
        string msg = param[0].ToString();

        // The effect is placed over the Main part of the consumer component at a fixed height of
        // 1.5, turned -45 degrees around Y.
        ConsumerCompent.Info mainInfo = consumerCompent.infos_Root.Find(targetValue => { return targetValue.type == ConsumerCompent.Type.Main; });
        Transform mainTransform = mainInfo.gameObject.transform;

        SingletonTemplate<EventManager>.inst.Dispatch("SHOW_CONSUMER_EFFECT_OUTPUT_EXP", new EffectInfo()
        {
            message = msg,
            showTime = 1f,
            prefabName = "effect_RewardExp",
            targetPosition = new Vector3(mainTransform.position.x, 1.5f, mainTransform.position.z),
            targetRotation = Quaternion.Euler(0, -45f, 0)
        });

        // The amount goes to the current chapter through its AddExp property.
        SingletonBehaviour<ChapterManager>.inst.GetCurChapterControl.AddExp = msg;
    }

    /// <summary>显示设备特效</summary>
    public void ShowDeviceEffect(bool isAction)
    {
        // Does nothing without a device control or a DeviceCompent under it; inactive children are
        // searched too.
        if (deviceControl != null)
        {
            DeviceCompent deviceCompent = deviceControl.GetTransform.GetComponentInChildren<DeviceCompent>(true);
            if (deviceCompent != null)
            {
                deviceCompent.PlayEffect(isAction);
            }
        }
    }

    /// <summary>获取当前指定零件产量</summary>
    public decimal GetCurOutputValue
    {
        get
        {
            string value = null;
            ChapterControl chapterControl = SingletonBehaviour<ChapterManager>.inst.GetCurChapterControl;
            if (chapterControl == null)
            {
                Debug.LogError("chapterControl  is null  !!");
                return 0;
            }
            // Same lookup as ConsumerAttribute.GetCurOutputValue with this consumer's attribute
            // bonus, but scaled by Ads2Multiplying alone: 120 becomes 240 with an active gift bag.
            if (!chapterControl.GetCurOutput(consumerAttribute.GetOutputValueUp.ToString(), out value))
            {
                Debug.LogError("读取当前产出数值失败！");
                return 0;
            }

            decimal outputValue;
            if (!decimal.TryParse(value, out outputValue))
            {
                Debug.LogError("<" + value + "> 这个值转化失败！");
                return 0;
            }
            outputValue *= Ads2Multiplying;

            return outputValue;
        }
    }

    /// <summary>设备输出</summary>
    /// <param name="outputValue">输出产量</param>
    public bool Output(out string outputValue)
    {
        outputValue = null;
        string finalValue = "";
        // The result is the consumer's output times the device level, so 240 at device level 3
        // yields 720. deviceControl must be set before this runs.
        decimal agentValue = GetCurOutputValue * deviceControl.GetLevel;
        // The formatted string is used only for the floating coin effect; the chapter receives the
        // raw decimal as text.
        if (!AuHelper.TryStringToString(agentValue.ToString(), out finalValue))
        {
            Debug.LogError("<GetCurOutputValue> 这个值转化失败！");
            return false;
        }
        SingletonTemplate<EventManager>.inst.Dispatch("SHOW_CONSUMER_EFFECT_OUTPUT_COIN", new EffectInfo()
        {
            message = finalValue,
            showTime = 1f,
            prefabName = "effect_RewardCoin",
            targetPosition = new Vector3(transform.position.x, 1.5f, transform.position.z),
            targetRotation = Quaternion.Euler(0, -45f, 0)
        });
        SingletonBehaviour<ChapterManager>.inst.GetCurChapterControl.AddCoin = agentValue.ToString();
        return true;
    }

    public override void Kill()
    {
        // Base teardown runs first. The model is deactivated before Destroy because Unity destroys
        // objects only at the end of the frame, so it disappears at once.
        base.Kill();
        consumerAttribute = null;
        consumerID = null;

        if (transform)
        {
            transform.gameObject.SetActive(false);
            UnityEngine.Object.Destroy(transform.gameObject);
            transform = null;
        }
    }

    // 消费者在场景里增加一个人
    public void AddShowQueueNumber()
    {
        // Queue counts in the chapter are keyed by this instance's soleID, which is its uid.
        SingletonBehaviour<ChapterManager>.inst.GetCurChapterControl.AddShowQueueNumber(soleID);        
    }

    // 消费者在场景里减去一个人
    public void RemoveShowQueueNumber()
    {
        SingletonBehaviour<ChapterManager>.inst.GetCurChapterControl.RemoveShowQueueNumber(soleID);        
    }

    // 初始化
    protected override void InitState()
    {
        // Indexer assignment replaces any existing entry, so running this again swaps in fresh
        // state objects.
        actorStateDic[Consumer.ConsumerStateType.Start] = new Consumer.StartState();   // 启动
        actorStateDic[Consumer.ConsumerStateType.Queue] = new Consumer.QueueState();     // 排队
        actorStateDic[Consumer.ConsumerStateType.MoveEnter] = new Consumer.MoveEnter();   // 进入场景
        actorStateDic[Consumer.ConsumerStateType.Fitness] = new Consumer.FitnessState();   // 健身
        actorStateDic[Consumer.ConsumerStateType.MoveEnd] = new Consumer.MoveEnd();     // 离开场景
    }

    // 开始的时候用这个方法
    protected override void InitCurState()
    {
        // Relies on InitState having filled the Start entry.
        CurState = actorStateDic[Consumer.ConsumerStateType.Start];
        CurState.Enter(this);
    }
    
    // 状态转化器 -- 外部状态调用的方法
    public override void TransState(Consumer.ConsumerStateType stateType)
    {
        // With no current state, the requested state is entered directly and nothing is exited.
        if (CurState == null)
        {
            if (actorStateDic == null)
            {
                Debug.LogErrorFormat("actorStateDic is null !  -->> soleID:{0} -- stateType:{1}", soleID, stateType.ToString());
                return;
            }
            CurState = actorStateDic[stateType];
            CurState.Enter(this);
            return;
        }

        // Requesting the state that is already active does nothing, so Enter is not run again.
        if (CurState.StateType == stateType)
        {
            return;
        }
        
        Consumer.ConsumerStateBase state;                                             // 用来暂存下一个状态
        // Unknown state types are ignored. A real switch always exits the old state before
        // entering the new one, then copies its type into stateType.
        if (actorStateDic.TryGetValue(stateType, out state))                        // 如果能找到
        {
            CurState.Exit();                                                         //先让当前状态退退出
            CurState = state;                                                        // 切换状态
            CurState.Enter(this);                                                     //在进入该状态
            this.stateType = CurState.StateType;
        }
    }
}
