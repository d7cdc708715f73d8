/*
 * Reveals the cards from one draw one after another. Open shows an intro with a paper model and
 * stores the card list; OnUpdate waits startAnimationTime seconds, swaps the intro for the content
 * and shows the first card. Each tap on the background then stops the running slider tween and
 * shows the next card, and after the last card the window closes itself. Close empties the list
 * and releases both rendered models.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;

/// <summary> 抽到卡片时的表现 </summary>
public class UIGetCardShow : UIBase
{
    private UIGetCardShow_View view;

    /// <summary> 当前展示到第几张 </summary>
    private int curShowCardIndex = 0;

    /// <summary> 当前的数据集合 </summary>
    private List<Card.CardData> datas;

    //  模型
    private ModelToIcon_Card modelToIcon_Player;
    /// <summary>
    /// Created in Open for the intro and released only in Close, while modelToIcon_Player is
    /// replaced for every card.
    /// </summary>
    private ModelToIcon_Card modelToIcon_Paper;

    /// <summary> 变化动画 </summary>
    private Tweener SliderFillTweenAnimation;

    /// <summary> 是否播放了开始的動畫  </summary>
    private bool playStartAnimation;
    /// <summary> 开始计时 </summary>
    private float curStartAnimationTime;
    /// <summary> 动画时间 </summary>
    private const float startAnimationTime = 1.6f;

    /// <summary>
    /// playStartAnimation is reset so OnUpdate cannot start showing cards after the window has
    /// closed.
    /// </summary>
    public override void Close()
    {
        this.datas?.Clear();
        this.playStartAnimation = false;
        base.Close();

        modelToIcon_Player?.Kill();
        modelToIcon_Player = null;

        modelToIcon_Paper?.Kill();
        modelToIcon_Paper = null;
    }

    public override void Init(Transform transform, UIType uiType)
    {
        this.view = new UIGetCardShow_View(transform);
        base.Init(transform, uiType);

        this.view._Btn_Bg.GetComponent<Button_Au>().CloseButtonSound();
        this.view._Btn_Bg.onClick.AddListener(() => {
            // A tap during the intro is ignored: its end shows the first card.
            if (this.playStartAnimation)
            {
                return;
            }
            // Killing the tween leaves the slider where it stopped; the next card resets it
            // through SetSliderFill.
            this.SliderFillTweenAnimation?.Kill();
            this.SliderFillTweenAnimation = null;
            this.ShowNextCardData();
        });
        this.view._Text_NewGet.text = ConfigManager.inst.GetLanguage("UIGetCardShow_NewGet");
    }

    public override void OnUpdate()
    {
        base.OnUpdate();

        //  播放開始動畫
        if (this.playStartAnimation && Time.time - this.curStartAnimationTime >= startAnimationTime)
        {
            // Clearing the flag first stops this branch from running again next frame and lets
            // background taps through.
            this.playStartAnimation = false;
            ShowStartAnimation(false);
            this.ShowNextCardData();
        }
    }

    public override void Open(object param)
    {
        // The intro is shown even for a null param, but then the timer below is not armed, so no
        // card is shown automatically.
        this.ShowStartAnimation(true);
        this.modelToIcon_Paper = new ModelToIcon_Card("card_Paper_1@Idle", this.view._RawImg_Paper, new Vector2(1500, 2732), 1);

        base.Open(param);
        if (param == null)
        {
            return;
        }
        // A param of any other type leaves datas null, and ShowNextCardData then returns without
        // showing anything.
        this.datas = param as List<Card.CardData>;

        this.curShowCardIndex = 0;

        this.playStartAnimation = true;
        this.curStartAnimationTime = Time.time;
    }

    /// <summary> 播放 开始的动画 -- 开始|结束 </summary>
    /// <param name="isActive"> 开始：<see langword="true"/> | 结束：<see langword="false"/>  </param>
    private void ShowStartAnimation(bool isActive)
    {
        // true hides _Tsfm_Content and shows _Tsfm_Animation_1, false does the reverse; the
        // activeSelf checks skip redundant SetActive calls.
        if (this.view._Tsfm_Content.gameObject.activeSelf == isActive)
        {
            this.view._Tsfm_Content.gameObject.SetActive(!isActive);
        }
        if (this.view._Tsfm_Animation_1.gameObject.activeSelf != isActive)
        {
            this.view._Tsfm_Animation_1.gameObject.SetActive(isActive);
        }
    }

    /// <summary> 展示下一个卡片数据 </summary>
    private void ShowNextCardData()
    {
        Common.PlaySoundEffect("Common:sound_eggmachine01");

        modelToIcon_Player?.Kill();
        modelToIcon_Player = null;
        
        if (this.datas == null)
        {
            return;
        }
        // Running past the last card is the normal exit: with 3 cards the fourth call finds index
        // 3 and closes the window.
        if (this.curShowCardIndex >= this.datas.Count)
        {
            this.Close();
            return;
        }

        var curData = this.datas[this.curShowCardIndex];

        if (this.view._Img_NewGet.gameObject.activeSelf != curData.isNewGet)
        {
            this.view._Img_NewGet.gameObject.SetActive(curData.isNewGet);
        }

        // Initial slider target: the need for the card's current level, or the unlock cost while
        // the card is still locked.
        float endValue = curData.GetLevelUPNeedValue(curData.CurrentLevel);
        if (!curData.isUnlock)
        {
            endValue = curData.GetConfigData.unlockNeedValue;
        }
        this.view._Text_CurLevel.text = curData.isUnlock ? "Lv." + curData.CurrentLevel.ToString() : ConfigManager.inst.GetLanguage("notUnlock");

        this.view._Text_GetNumber.text = $"+{curData.getNumber}";
        this.view._Text_Name.text = curData.name;
        this.SetSliderFill(curData.oldNumber, endValue, curData.oldLevel, curData.oldNumber);

        //  让数据變化
        float duration = Mathf.Clamp(curData.getNumber * 0.4f, 0.5f, 2);
        // The tween runs from oldNumber to oldNumber + getNumber (the getter only supplies the
        // start) over getNumber × 0.4 seconds clamped to 0.5–2, e.g. 1 gives 0.5 s, 3 give 1.2 s,
        // 10 give 2 s.
        this.SliderFillTweenAnimation = DOTween.To(() => 
        {
            return curData.oldNumber;
        }, delegate (float rootValue)
        {
            // The value is rounded up and then consumed level by level from needValueList,
            // starting at oldLevel. Example: oldLevel 0, needs 5 then 10, rootValue 7.2: number 8
            // ≥ 5 leaves number 3, rootValue 2.2, level 1, need 10, so the slider shows fill 0.22,
            // "3/10" and "2". needValueList needs an entry one past the highest level reached.
            int number = (int)Mathf.Ceil(rootValue);
            int level = curData.oldLevel;
            int needNumber = curData.needValueList[level];
            while (number >= needNumber)
            {
                number = number - needNumber;
                // rootValue is reduced alongside the rounded count so the fill moves smoothly
                // while the text shows whole numbers.
                rootValue = rootValue - needNumber;

                level++;
                needNumber = curData.needValueList[level];
            }

            this.SetSliderFill(number, needNumber, level, rootValue);
        }, curData.getNumber + curData.oldNumber, duration);
        this.SliderFillTweenAnimation.Play();

        // Key "9" is the default label; Consumer cards use key "10".
        string languageKey = "9";
        if (curData.GetConfigData.cardType == Card.CardType.Consumer.ToString())
        {
            languageKey = "10";
        }
        view._Text_EarningsType.text = ConfigManager.inst.GetLanguage(languageKey);

        //  设置 模型
        this.modelToIcon_Player = new ModelToIcon_Card(curData.GetConfigData.modelName, this.view._RawImg_Model, new Vector2(1000, 1000), 1);
        this.modelToIcon_Player.RotateModel(true);

        string foundationName = curData.GetConfigData.foundationName;
        GameObject basePrefab = SingletonTemplate<LoadAssetManager>.inst.LoadPrefab(foundationName, LoadAssetManager.PrefabConfigDataType.Game);
        this.modelToIcon_Player.SetBaseModel(GameObject.Instantiate(basePrefab).transform);

        // Locked cards draw the model with the UIGray material; a null material returns the
        // RawImage to its default.
        this.view._RawImg_Model.material = curData.isUnlock ? null : Resources.Load<Material>("Material/UIGray");

        //  是否显示底盘边框
        if (this.view._Img_ModelBg.gameObject.activeSelf != curData.isUnlock)
        {
            this.view._Img_ModelBg.gameObject.SetActive(curData.isUnlock);
        }
        if (curData.isUnlock)
        {
            //  导师 专属属性
            bool isShowTutor = !string.IsNullOrEmpty(curData.attribute_Tutor);
            // Unlocked cards show exactly one attribute panel: the tutor panel when
            // attribute_Tutor is non-empty, otherwise the consumer panel; locked cards hide both.
            if (this.view._Tsfm_Tutor.gameObject.activeSelf != isShowTutor)
            {
                this.view._Tsfm_Tutor.gameObject.SetActive(isShowTutor);
            }

            if (this.view._Tsfm_Consumer.gameObject.activeSelf == isShowTutor)
            {
                this.view._Tsfm_Consumer.gameObject.SetActive(!isShowTutor);
            }

            this.modelToIcon_Player.PlayEffect();
        }
        else
        {
            if (this.view._Tsfm_Tutor.gameObject.activeSelf)
            {
                this.view._Tsfm_Tutor.gameObject.SetActive(false);
            }
            if (this.view._Tsfm_Consumer.gameObject.activeSelf)
            {
                this.view._Tsfm_Consumer.gameObject.SetActive(false);
            }
        }

        // The attribute texts are written even when their panel is hidden, and only when they
        // differ.
        if(this.view._Text_Attribute_Tutor.text != curData.attribute_Tutor)
        {
            this.view._Text_Attribute_Tutor.text = curData.attribute_Tutor;
        }

        if (this.view._Text_Attribute_Consumer_1.text != curData.attribute_Consumer_1)
        {
            this.view._Text_Attribute_Consumer_1.text = curData.attribute_Consumer_1;
        }
        if (this.view._Text_Attribute_Consumer_2.text != curData.attribute_Consumer_2)
        {
            this.view._Text_Attribute_Consumer_2.text = curData.attribute_Consumer_2;
        }

        //  数据下移
        this.curShowCardIndex++;

        //  刷新动画
        this.view._Anim_MainIcon.gameObject.SetActive(false);
        // Switching the object off and on restarts its Animator, so the entrance animation replays
        // for every card.
        this.view._Anim_MainIcon.gameObject.SetActive(true);
    }

    /// <summary> 设置 变化的滑动条 </summary>
    /// <param name="curNumber"> 当前数据 </param>
    /// <param name="needNumber"> 需要的数据 </param>
    private void SetSliderFill(float curNumber, float needNumber, int curLevel, float rootValue)
    {
        // Fill is rootValue / needNumber, e.g. 2.2 / 10 = 0.22; the right label shows the next
        // level, curLevel + 1.
        this.view._Img_SliderFill.fillAmount = rootValue / needNumber;
        this.view._Text_CurNumberAndSum_Left.text = $"{curNumber}/{needNumber}";
        this.view._Text_CurNumberAndSum_Right.text = (curLevel + 1).ToString();
    }
}
