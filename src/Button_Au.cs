/*
 * Extends Button so that a press, not the release, plays the click sound, an impact haptic when
 * the player's setting allows it, and callBackOnPointerDown; onClick still follows on release
 * through Button. Start forces the Animation transition, adds an Animator with the Btn_Base
 * controller when the object has none, and ensures an Image whose alpha it sets to 0. Flags track
 * whether the pointer is over the button and whether it was pressed, and they are cleared on
 * release, disable and destroy. LoopOnClick repeats clicks at a shrinking interval.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

[RequireComponent(typeof(ButtonHaptic))]
public class Button_Au : Button
{
    private bool isOnClick; // 是否点击过
    private bool inButtonArea; // 是否在按钮区域

    private bool isLoopOnClick; // 是否长按重复click

    public ButtonClickedEvent callBackOnPointerDown;

    #region 可配置项

    /// <summary>
    /// LoopOnClick subtracts the decrease once per repeated click, not per second, clamped to
    /// 0.1–0.5: intervals run about 0.5, 0.4, 0.3, 0.2, then stay at 0.1.
    /// </summary>
    private const float intervalMaxTime_LoopOnClick = 0.5f;// 时间间隔越来
    private const float intervalMinTime_LoopOnClick = 0.1f;// 时间间隔越来
    private const float decreaseIntervalTime_LoopOnClick = 0.1f;// 每一秒减少间隔

    private Animator _animator;
    #endregion 可配置项

    #region 动画

    private float curIntervalTime_LoopOnClick;// 当前时间间隔
    private float curTime_LoopOnClick; // 用于计算当前的时间
    #endregion

    #region Event

    public override bool IsActive()
    {
        return base.IsActive();
    }

    /// <summary>
    /// Sound, haptics and callBackOnPointerDown fire on press, not on release; onClick still fires
    /// through the base release handling. Like onClick, they fire only on an active, interactable
    /// button.
    /// </summary>
    public override void OnPointerDown(PointerEventData eventData)
    {
        base.OnPointerDown(eventData);
        if (!IsActive() || !IsInteractable())
        {
            return;
        }
        // Restarts repeat timing from this press, at the longest interval.
        curIntervalTime_LoopOnClick = intervalMaxTime_LoopOnClick;
        curTime_LoopOnClick = Time.time;

        OnClick();
    }

    public override void OnPointerEnter(PointerEventData eventData)
    {
        base.OnPointerEnter(eventData);
        if (!inButtonArea)
        {
            inButtonArea = true;
        }
    }

    public override void OnPointerExit(PointerEventData eventData)
    {
        base.OnPointerExit(eventData);
        if (inButtonArea)
        {
            inButtonArea = false;
        }
    }

    public override void OnPointerUp(PointerEventData eventData)
    {
        base.OnPointerUp(eventData);
        if (isOnClick)
        {
            isOnClick = false;
        }
    }

    #endregion Event

    #region 生命周期

    protected override void Awake()
    {
        base.Awake();
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        isOnClick = false;
        inButtonArea = false;
    }

    protected override void OnDisable()
    {
        base.OnDisable();
        isOnClick = false;
        inButtonArea = false;
    }

    protected override void OnEnable()
    {
        base.OnEnable();
    }

    protected override void Start()
    {
        base.Start();

        transition = Transition.Animation;

        if (!gameObject)
        {
            return;
        }

        // An Animator already on the object is left as it is, and _animator then stays null.
        if (!_animator && !gameObject.GetComponent<Animator>())
        {
            _animator = gameObject.AddComponent<Animator>();


            _animator.runtimeAnimatorController = Resources.Load<RuntimeAnimatorController>("UI/Animation/Btn_Base");
        }

        if (!image)
        {
            if (transform.GetComponent<Image>())
            {
                image = transform.GetComponent<Image>();
            }
            else
            {
                image = gameObject.AddComponent<Image>();
            }
        }

        // Alpha 0 hides the Image while it stays on the button.
        Color color = image.color;
        image.color = new Color(color.r, color.g, color.b, 0);

    }

    #endregion 生命周期

    #region 业务逻辑相关
    private void LoopOnClick()
    {
        // Fires when the time since the last fire reaches the current interval. It calls onClick
        // directly as well as the press effects, then shortens the interval for the next fire.
        if (Time.time - curTime_LoopOnClick >= curIntervalTime_LoopOnClick)
        {
            curTime_LoopOnClick = Time.time;
            OnClick();
            onClick?.Invoke();
            GetCurIntervalTime();
        }

        float GetCurIntervalTime()
        {
            if (curIntervalTime_LoopOnClick < intervalMinTime_LoopOnClick)
            {
                curIntervalTime_LoopOnClick = intervalMaxTime_LoopOnClick;
            }
            else
            {
                curIntervalTime_LoopOnClick = Mathf.Clamp(curIntervalTime_LoopOnClick - decreaseIntervalTime_LoopOnClick, intervalMinTime_LoopOnClick, intervalMaxTime_LoopOnClick);
            }

            return curIntervalTime_LoopOnClick;
        }
    }

    private bool isCloseButtonSound; // 是否 关闭按钮绑定 音乐 

    /// <summary>
    /// One-way: no member of this class clears the flag, so the button stays silent afterwards.
    /// </summary>
    public void CloseButtonSound()
    {
        if (!isCloseButtonSound)
        {
            isCloseButtonSound = true;
        }
    }

    void OnClick()
    {
        if (!isCloseButtonSound)
        {
            Common.PlaySoundEffect("Common:button");
        }

        if(GameManager.inst.CurSettingHaptic)
        {
            WJUtils.PlayUIImpactFeedback(1);
        }

        callBackOnPointerDown?.Invoke();


        // Stays true until the pointer is released or the button is disabled or destroyed.
        if (!isOnClick)
        {
            isOnClick = true;
        }
    }


    #endregion
}
