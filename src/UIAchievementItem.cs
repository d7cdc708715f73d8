/*
 * Drives one achievement row in a list and keeps it in step with its AchievementBase. The
 * constructor finds the row's widgets through UIAchievementItem_View, wires the claim button's
 * pointer-down event to GetReward, and sets the button label and the money-name label. FlushUI
 * redraws the description, progress bar, progress text, reward value and button state from the
 * control, and hides the row once the achievement is complete. GetReward asks the control to grant
 * the reward. On success it redraws the row, plays the claim effect and requests an interstitial
 * ad; on failure it opens a tip window with the id the control returned.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

 public class UIAchievementItem
    {
        private GameObject gameObject;
        private UIAchievementItem_View view;

        /// <summary>
        /// The achievement this row shows. Every value FlushUI reads and the claim in GetReward go
        /// through this object.
        /// </summary>
        private AchievementBase control;


        /// <summary>
        /// Sprite names for the claimable and not-claimable button backgrounds. FlushUI compares
        /// them with the current sprite's name, so a new sprite is loaded only when the state
        /// changes.
        /// </summary>
        private const string btnSpriteName_On = "btn_chengse";
        private const string btnSpriteName_Off = "btn_huise";

        public UIAchievementItem(Transform transform, AchievementBase control)
        {
            gameObject = transform.gameObject;
            view = new UIAchievementItem_View(transform);
             this.control = control;

            // The null-conditional means no listener is added if the button lacks a Button_Au
            // component. The handler fires on pointer down, not on a full click.
            view._Btn_GetRewrd.transform.GetComponent<Button_Au>()?.callBackOnPointerDown.AddListener(GetReward);

            view._Text_BtnGetReward.text = SingletonTemplate<ConfigManager>.inst.GetLanguage("UIAchievementItemBtnName");

            string moneyIndex = null;

            // Coin and Token rewards each select a fixed language key for the money-name label.
            // Any other reward type leaves the key null.
            switch (control.GetRewardType)
            {
                case CommonEnum.MoneyType.Coin:
                    moneyIndex = "64";
                    break;
                case CommonEnum.MoneyType.Token:
                    moneyIndex = "63";
                    break;
                default:
                    break;
            }

            view._Text_MoneyName.text = SingletonTemplate<ConfigManager>.inst.GetLanguage(moneyIndex) + ":";
        }

        /// <summary>
        /// control.GetReward reports success and hands back an id. The id is used only on failure,
        /// as the parameter of the tip window.
        /// </summary>
        private void GetReward()
        {
            if (control.GetReward(out string id))
            {
                // Passes false, so an achievement that has just completed takes the delayed hide
                // path in FlushUI instead of disappearing at once.
                FlushUI(false);
                // Checking isPlaying stops a quick second claim from restarting an effect that is
                // still running.
                if (!view._ParticleSystem_Effect_GetReward.isPlaying)
                {
                    view._ParticleSystem_Effect_GetReward.Play();
                }

                SingletonTemplate<AuAdsManager>.inst.PlayAdsInterstitial(AuAdsManager.AdsType.Interstitial_Achievement);
            }
            else
            {
                SingletonBehaviour<UIManager>.inst.OnOpen(UIType.UITip, UILayer.Top, id);
            }
        }

        /// <summary>
        /// Timer key derived from the achievement type, so rows of different types schedule their
        /// hide timers under separate keys.
        /// </summary>
        private string GetTimeKey { get { return $"{control.type}GetTimeKey"; } }

        /// <summary>
        /// With isOpenUI true (list being opened), a completed row is hidden at once. Outside
        /// opening, a completed row that is still visible disables its button and is hidden when a
        /// 1.1 second TimeHelper timer fires. A completed row that is already inactive is left
        /// alone.
        /// </summary>
        public void FlushUI(bool isOpenUI = false)
        {
            if (isOpenUI && control.IsComplete)
            {
                if (gameObject.activeSelf)
                {
                    gameObject.SetActive(false);
                }
                return;
            }

            if (control.IsComplete)
            {
                if (gameObject.activeSelf)
                {
                    view._Btn_GetRewrd.enabled = false;
                    SingletonBehaviour<TimeHelper>.inst.PlayTime(GetTimeKey, 1.1f, (_null) =>
                    {
                        gameObject.SetActive(false);
                    });
                }
                return;
            }

            // A claimable reward picks the 'on' sprite and an enabled button, otherwise 'off' and
            // disabled. The enabled flag is written only when it differs.
            string   btnSpriteName = btnSpriteName_Off;
            bool isCanGetReward = control.IsCanGetReward;
            if (isCanGetReward)
            {
                btnSpriteName = btnSpriteName_On;
            }
            if (view._Btn_GetRewrd.enabled != isCanGetReward)
            {
                view._Btn_GetRewrd.enabled = isCanGetReward;
            }
            // The progress text shows the raw values, e.g. 3 and 10 give "3 / 10".
            float pValue = control.GetCurValue;
            float pTargetValue = control.GetCurTargetValue;
            string pDescribe = SingletonTemplate<ConfigManager>.inst.GetLanguage(control.GetCurRewardConfig.languageKey);
            string progress = $"{pValue} / {pTargetValue}";

            // The description is a format template whose placeholders depend on the type. Counting
            // types take the target in {0}, unlock types take the item name, and upgrade types
            // take item name, current value and target value in {0}, {1} and {2}. Other types use
            // the text as is.
            switch (control.type)
            {
                case CommonEnum.AchievementType.TurntableNumber:
                case CommonEnum.AchievementType.WatchAdsNumber:
                    pDescribe = string.Format(pDescribe, pTargetValue);
                    break;
                case CommonEnum.AchievementType.UnlockTutor:
                case CommonEnum.AchievementType.UnlockConsumer:
                    pDescribe = string.Format(pDescribe, control.GetCurItemName);
                    break;
                case CommonEnum.AchievementType.UpgradeTutor:
                case CommonEnum.AchievementType.UpgradeConsumer:
                    pDescribe = string.Format(pDescribe, control.GetCurItemName, pValue, pTargetValue);
                    break;
                default:
                    break;
            }

            view._Text_Describe.text = pDescribe;
            // Fill is the progress ratio clamped to 0..1. With 3 of 10 it is 0.3; with 12 of 10 it
            // stays 1.
            view._Img_ProgressBar.fillAmount = Mathf.Clamp(pValue / pTargetValue, 0, 1);
            view._Text_ProgressValue.text = progress;
            view._Text_MoneyValue.text = control.GetCurRewardConfig.rewardValue;            
            
            // Comparing by sprite name avoids loading the sprite again on every flush.
            if (view._Img_BtnBg.sprite.name != btnSpriteName)
            {

                view._Img_BtnBg.sprite = SingletonTemplate<LoadAssetManager>.inst.LoadUISprite(btnSpriteName);

            }
            // The completion marker is active exactly when the reward can be claimed.
            if (view._GO_RewrdProgressComplet.activeSelf != isCanGetReward)
            {
                view._GO_RewrdProgressComplet.SetActive(isCanGetReward);
            }

        }

    }

    // 成就项目
    public class UIAchievementItem_View
    {
        // 奖励描述文本
        public Text _Text_Describe;
        // 奖励类型图标
        public Image _Img_MoneyIcon;
        // 奖励效果特效
        public ParticleSystem _ParticleSystem_Effect_GetReward;
        // 奖励类型文本
        public Text _Text_MoneyName   ;
        // 奖励奖励数值
        public Text _Text_MoneyValue   ;
        // 奖励进度--进度条
        public Image _Img_ProgressBar  ;
        // 奖励进度--进度值
        public Text _Text_ProgressValue  ;
        // 奖励进度--进度完成状态
        public GameObject _GO_RewrdProgressComplet;
        // 领取按钮--按钮
        public Button _Btn_GetRewrd    ;
        // 领取按钮--按钮背景
        public Image _Img_BtnBg        ;
        // 领取按钮--按钮文本
        public Text _Text_BtnGetReward   ;
        
        /// <summary>
        /// Each widget is found by a fixed path under the row. The effect sits under the money
        /// icon, the progress widgets under RewardContent, and the button background and label
        /// under the button.
        /// </summary>
        public UIAchievementItem_View(Transform transform)
        {
            _Text_Describe = transform.Find("_Text_Describe").GetComponent<Text>()   ;
            _Img_MoneyIcon = transform.Find("_Img_MoneyIcon").GetComponent<Image>()   ;
            _ParticleSystem_Effect_GetReward = transform.Find("_Img_MoneyIcon/Effect/_ParticleSystem_Effect_GetReward").GetComponent<ParticleSystem>()   ;
            _Text_MoneyName = transform.Find("_Text_MoneyName").GetComponent<Text>()   ;
            _Text_MoneyValue = transform.Find("_Text_MoneyValue").GetComponent<Text>()   ;
            _Img_ProgressBar = transform.Find("RewardContent/_Img_ProgressBar").GetComponent<Image>()   ;
            _Text_ProgressValue = transform.Find("RewardContent/_Text_ProgressValue").GetComponent<Text>()   ;
            _GO_RewrdProgressComplet = transform.Find("RewardContent/_GO_RewrdProgressComplet").gameObject   ;
            _Btn_GetRewrd = transform.Find("_Btn_GetRewrd").GetComponent<Button>()   ;
            _Img_BtnBg = transform.Find("_Btn_GetRewrd/_Img_BtnBg").GetComponent<Image>()   ;
            _Text_BtnGetReward = transform.Find("_Btn_GetRewrd/_Text_BtnGetReward").GetComponent<Text>()   ;
        }
    }
