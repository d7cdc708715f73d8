/*
 * Drives one chapter entry on a world map screen. UIWorldMapItemInfo takes a snapshot of a
 * chapter's state from a ChapterControl. UIWorldMapItem.Show writes that snapshot onto the widgets
 * that UIWorldMapItem_View resolved by hierarchy path. Button presses go back out through the
 * OnEnter and GetUnlockReward handlers. Show is meant to be called again whenever the chapter
 * state changes, and it skips widget writes whose value already matches.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class UIWorldMapItem
{
	/// <summary>
	/// Widget references resolved once in the constructor and reused by every Show call.
	/// </summary>
	UIWorldMapItem_View view;
	public Handler OnEnter;
	public Handler GetUnlockReward;
	Animator canRewardAnim; 
	string chapterOutputParamValue;
	/// <summary>
	/// Lazily loads and caches the localized format string for the output text. If the lookup
	/// returns empty, it is fetched again on the next access.
	/// </summary>
	string GetChapterOutputParamValue{
		get{
			if(string.IsNullOrEmpty(chapterOutputParamValue)){
				chapterOutputParamValue = SingletonTemplate<ConfigManager>.inst.GetLanguage("chapterOutputParamValue");
			}
			return chapterOutputParamValue;
		}
	}
	/// <summary>
	/// Fills the fixed localized labels and hooks the pointer-down callbacks. The unlock button and
	/// the load-scene button both route to OnUnlock. A button without a Button_Au component gets no
	/// listener, because the null-conditional skips it.
	/// </summary>
	public UIWorldMapItem(Transform transform)
	{
		view = new UIWorldMapItem_View (transform);
		view._Text_NotScene.text = SingletonTemplate<ConfigManager>.inst.GetLanguage ("NotOpenedChapter");
		view._Text_OutputTypeName.text = SingletonTemplate<ConfigManager>.inst.GetLanguage ("34");
		view._Text_ProgressTitle.text = SingletonTemplate<ConfigManager>.inst.GetLanguage ("35");
		view._Text_BtnUnlock.text = SingletonTemplate<ConfigManager>.inst.GetLanguage ("39");
		view._Text_CurSelect.text = SingletonTemplate<ConfigManager>.inst.GetLanguage ("67");
		view._Text_Btn_LoaaScene.text = SingletonTemplate<ConfigManager>.inst.GetLanguage ("GOTO");

		view._Btn_Reward.transform.GetComponent<Button_Au> ()?.callBackOnPointerDown.AddListener (GetReward);
		view._Btn_Unlock.transform.GetComponent<Button_Au> ()?.callBackOnPointerDown.AddListener (OnUnlock);
		view._Btn_LoaaScene.transform.GetComponent<Button_Au> ()?.callBackOnPointerDown.AddListener (OnUnlock);
		// May be null if _GO_Reward has no Animator; Show checks this before using it.
		canRewardAnim = view._GO_Reward.GetComponent<Animator> ();
	}
	/// <summary>
	/// Fires the chapter's enter handler first, then opens the loading UI and hands it this item's
	/// interstitial callback.
	/// </summary>
	void OnUnlock(){
		OnEnter?.Invoke (null);
		SingletonBehaviour<UIManager>.inst.OnOpen(UIType.UILoading, UILayer.Loading, null);
		((UILoading)SingletonBehaviour<UIManager>.inst.GetUIBase (UIType.UILoading)).PlayAdsInterstitial = PlayAdsInterstitial;
	}
	void PlayAdsInterstitial(){
	}
	void GetReward(){
		GetUnlockReward?.Invoke (null);
	}
	/// <summary>
	/// A null info marks an empty slot: it shows the not-opened placeholder, hides the selected
	/// highlight and leaves all other widgets as they were.
	/// </summary>
	public void Show(UIWorldMapItemInfo info){
		if(info == null){
			if(!view._GO_NotScene.activeSelf){
				view._GO_NotScene.SetActive (true);
			}
			if(view._GO_IsOn.activeSelf){
				view._GO_IsOn.SetActive (false);
			}
			return;
		}
		// The reward animator is driven to "play" while a reward can be claimed and to "idle"
		// otherwise; see the trigger check at the end.
		string animTag = "idle";
		if (info.isCanGetReward) {
			animTag = "play";
		}
		if(view._GO_IsOn.activeSelf != info.isOn)
		{
			view._GO_IsOn.SetActive (info.isOn);
		}
		if(view._GO_CurSelect.gameObject.activeSelf != info.isOn)
		{
			view._GO_CurSelect.gameObject.SetActive (info.isOn);
			AuHelper.ForceRebuildLayoutImmediate (view._Tsfm_CurSelectAndOutput);
		}

		// The go-to-scene button appears only for an unlocked chapter that is not the current one.
		bool isShowLoadSceneBtn = false;
		if(info.unlock && !info.isOn){
			isShowLoadSceneBtn = true;
		}
		if(view._GO_Btn_LoaaScene.activeSelf != isShowLoadSceneBtn)
		{
			view._GO_Btn_LoaaScene.SetActive (isShowLoadSceneBtn);
		}
		// Handlers are copied only while unset, so once this item has received them, later infos
		// with different handlers do not replace them.
		if(OnEnter == null){
			OnEnter =  info.OnEnter;
		}

		if(GetUnlockReward == null){
			GetUnlockReward =  info.GetUnlockReward;
		}

		if(view._GO_Unlock_Mask.activeSelf!= info.unlock)
		{
			view._GO_Unlock_Mask.SetActive (info.unlock);
		}
		// _GO_NotUnlock is the inverse of unlock; the equality test means it is out of sync and
		// must be flipped.
		if(view._GO_NotUnlock.activeSelf == info.unlock)
		{
			view._GO_NotUnlock.SetActive (!info.unlock);
		}
		// Comparing by sprite name avoids reloading the same icon on every refresh.
		if(view._Img_Icon.sprite.name != info.iconName)
		{
			view._Img_Icon.sprite = SingletonTemplate<LoadAssetManager>.inst.LoadUISprite(info.iconName);
		}
		if(view._Text_Title.text != info.title)
		{
			view._Text_Title.text = info.title;
		}
		if(info.unlock)
		{
			if(view._Text_ProgressValue.text != info.SteroidsValue)
			{
				view._Text_ProgressValue.text = info.SteroidsValue;
			}
			// The reward area stays visible until the completion reward has been taken.
			if(view._GO_Reward.gameObject.activeSelf == info.isGetCompleteReward)
			{
				view._GO_Reward.gameObject.SetActive (!info.isGetCompleteReward);
			}
			// The can-claim and not-claimable panels are kept mutually exclusive from the same
			// flag.
			if(view._GO_CanGetReward.activeSelf != info.isCanGetReward)
			{
				view._GO_CanGetReward.SetActive (info.isCanGetReward);
			}
			if(view._GO_NotGetReward.activeSelf == info.isCanGetReward)
			{
				view._GO_NotGetReward.SetActive (!info.isCanGetReward);
			}

			// SteroidsValue has the form "current/total", built by UIWorldMapItemInfo. For
			// example, "3/5" gives 3 / 5 = 0.6 as the fill amount. A total of 0 makes float
			// division yield infinity, or NaN for "0/0", instead of throwing.
			string[] progressParts = info.SteroidsValue.Split('/');
			float progressValue =  float.Parse(progressParts[0]) / float.Parse(progressParts[1]);

			// Once the completion reward is taken, the reward label keeps whatever text it last
			// showed.
			if(!info.isGetCompleteReward)
			{
				if(view._Text_BtnReward.text != info.rewardValue)
				{
					view._Text_BtnReward.text = info.rewardValue;
				}
			}
			view._Img_ProgressFli.fillAmount = progressValue;
			view._Text_OutputValue.text = string.Format(GetChapterOutputParamValue,info.outputValue);
		}
		else{
			view._Text_UnlockCondition.text = info.unlockCondition;
			// The locked branch picks the button background from isCanUnlock and enables the
			// button only when unlocking is possible.
			string  spriteName = null;
			spriteName = "guanggao_btn_hui";
			if(info.isCanUnlock)
			{
				spriteName = "guanggao_btn_chen";
			}
			if(view._Img_BtnUnlockBG.sprite.name != spriteName){
				view._Img_BtnUnlockBG.sprite = SingletonTemplate<LoadAssetManager>.inst.LoadUISprite (spriteName);
			}
			view._Btn_Unlock.enabled = info.isCanUnlock;
		}
		// A trigger is set only when the layer-0 state is not already tagged with the wanted tag,
		// so repeated refreshes do not restart the animation.
		if (canRewardAnim) {
			if(!canRewardAnim.GetCurrentAnimatorStateInfo(0).IsTag(animTag)){
				canRewardAnim.SetTrigger (animTag);
			}
		}
		// Rebuilds layout after the toggles above so the unlocked panel reflects the new sizes at
		// once.
		AuHelper.ForceRebuildLayoutImmediate (view._GO_Unlock_Mask.transform);
	}
}
/// <summary>
/// Snapshot of one chapter's display state, taken when it is constructed; it does not update when
/// the ChapterControl changes.
/// </summary>
public class UIWorldMapItemInfo{
	public  string chapterID;

	public  string title;
	public  bool    unlock;
	public  string iconName;
	public  string unlockCondition;
	public  string outputValue;
	public  string rewardValue;
	public  string SteroidsValue;
	public  bool   isCanUnlock;
	public bool isCanGetReward;
	public bool isGetCompleteReward;
	public bool isOn;
	public Handler OnEnter;
	public Handler GetUnlockReward;
	public UIWorldMapItemInfo(ChapterControl control){
		chapterID = control.soleID;
		// Marks the chapter that the ChapterManager reports as current.
		isOn = chapterID == SingletonBehaviour<ChapterManager>.inst.GetCurChapterID;
		title = SingletonTemplate<ConfigManager>.inst.GetLanguage(control.soleID);
		unlock = control.isUnlock;
		iconName = ConfigChapter.Tem(chapterID).iconName;
		unlockCondition = string.Format(SingletonTemplate<ConfigManager>.inst.GetLanguage("ChapterUnlockCondition"),SingletonTemplate<ConfigManager>.inst.GetLanguage(control.GetUnlockCondition));
		// Output and reward text are filled only for unlocked chapters, and Show reads them only
		// in its unlocked branch; otherwise they stay null.
		if(unlock){
			outputValue =AuHelper.TryStringToString(control.GetSpecifiedOutput(chapterID));
			rewardValue =control.GetUnlockChapterRewardValue;
		}
		int[] steroidsValues = control.GetSteroidsValues;
		// Element 1 goes first and element 0 second. For example, values {10, 4} give "4/10",
		// which Show reads back as 0.4.
		SteroidsValue = string.Format("{0}/{1}",steroidsValues[1],steroidsValues[0]);
		isCanGetReward = control.GetIsCompleteConstruction;
		isCanUnlock = control.IsCanUnlock;
		isGetCompleteReward = control.IsGetCompleteReward;
		// Wraps the control's own methods so that button presses in UIWorldMapItem act on this
		// chapter.
		OnEnter = new Handler (control.OnEnter);
		GetUnlockReward = new Handler (control.GetCompleteReward);
	}
}
/// <summary>
/// Holds direct references to every child widget of one map item, found by name under the root
/// transform given to the constructor.
/// </summary>
public class UIWorldMapItem_View{
	public GameObject _GO_IsOn;
	public Image _Img_Icon;
	public Text  _Text_Title;

	public GameObject _GO_Unlock_Mask;
	public Transform _Tsfm_CurSelectAndOutput;
	public GameObject _GO_CurSelect;
	public Text  _Text_CurSelect;
	public Text  _Text_OutputTypeName;
	public Text  _Text_OutputValue;
	public Text  _Text_ProgressTitle;
	public Image _Img_ProgressBg;
	public Image _Img_ProgressFli;
	public Text  _Text_ProgressValue;

	public GameObject _GO_Reward;
	public GameObject _GO_CanGetReward;
	public Button _Btn_Reward;
	public GameObject _GO_NotGetReward;
	public Text _Text_BtnReward;
	public Image _Img_BtnRewardTypeIcon;

	public GameObject _GO_Btn_LoaaScene;
	public Button _Btn_LoaaScene;
	public Text  _Text_Btn_LoaaScene;

	public GameObject _GO_NotUnlock;
	public Text  _Text_UnlockCondition;
	public Button _Btn_Unlock;
	public Image _Img_BtnUnlockBG;
	public Text  _Text_BtnUnlock;

	public GameObject _GO_NotScene;
	public Text  _Text_NotScene;
	/// <summary>
	/// Each lookup uses a fixed child path, so renaming or moving a child in the prefab makes
	/// construction throw on that line instead of returning a partial view.
	/// </summary>
	public UIWorldMapItem_View(Transform transform){
		_GO_IsOn = transform.Find ("_GO_IsOn").gameObject;
		_Img_Icon = transform.Find ("IconMask/_Img_Icon").GetComponent<Image> ();
		_Text_Title = transform.Find ("IconMask/TitleBg/_Text_Title").GetComponent<Text>();
		_GO_Unlock_Mask = transform.Find ("_GO_Unlock_Mask").gameObject;
		_Tsfm_CurSelectAndOutput = transform.Find ("_GO_Unlock_Mask/_Tsfm_CurSelectAndOutput");
		_GO_CurSelect = transform.Find ("_GO_Unlock_Mask/_Tsfm_CurSelectAndOutput/_GO_CurSelect").gameObject;
		_Text_CurSelect = transform.Find ("_GO_Unlock_Mask/_Tsfm_CurSelectAndOutput/_GO_CurSelect/_Text_CurSelect").GetComponent<Text>();
		_Text_OutputTypeName = transform.Find ("_GO_Unlock_Mask/_Tsfm_CurSelectAndOutput/_Text_OutputTypeName").GetComponent<Text>();
		_Text_OutputValue = transform.Find ("_GO_Unlock_Mask/_Tsfm_CurSelectAndOutput/_Text_OutputTypeName/_Text_OutputValue").GetComponent<Text>();
		_Text_ProgressTitle = transform.Find ("_GO_Unlock_Mask/Progress/_Text_ProgressTitle").GetComponent<Text>();
		_Img_ProgressBg = transform.Find ("_GO_Unlock_Mask/Progress/Progress/_Img_ProgressBg").GetComponent<Image>();
		_Img_ProgressFli  = transform.Find ("_GO_Unlock_Mask/Progress/Progress/_Img_ProgressFli").GetComponent<Image>();
		_Text_ProgressValue = transform.Find ("_GO_Unlock_Mask/Progress/Progress/_Text_ProgressValue").GetComponent<Text>();
		_GO_Reward = transform.Find ("_GO_Unlock_Mask/Progress/_GO_Reward").gameObject;
		_GO_CanGetReward = transform.Find ("_GO_Unlock_Mask/Progress/_GO_Reward/_GO_CanGetReward").gameObject;
		_Btn_Reward = transform.Find ("_GO_Unlock_Mask/Progress/_GO_Reward/_GO_CanGetReward/_Btn_Reward").GetComponent<Button>();
		_GO_NotGetReward = transform.Find ("_GO_Unlock_Mask/Progress/_GO_Reward/_GO_NotGetReward").gameObject;
		_Text_BtnReward = transform.Find ("_GO_Unlock_Mask/Progress/_GO_Reward/_Text_BtnReward").GetComponent<Text>();
		_Img_BtnRewardTypeIcon = transform.Find ("_GO_Unlock_Mask/Progress/_GO_Reward/_Img_BtnRewardTypeIcon").GetComponent<Image>();
		_GO_Btn_LoaaScene = transform.Find ("_GO_Unlock_Mask/_GO_Btn_LoaaScene").gameObject;
		_Btn_LoaaScene = transform.Find ("_GO_Unlock_Mask/_GO_Btn_LoaaScene/_Btn_LoaaScene").GetComponent<Button>();
		_Text_Btn_LoaaScene = transform.Find ("_GO_Unlock_Mask/_GO_Btn_LoaaScene/_Btn_LoaaScene/Image/_Text_Btn_LoaaScene").GetComponent<Text>();
		_GO_NotUnlock = transform.Find ("_GO_NotUnlock").gameObject;
		_Text_UnlockCondition = transform.Find ("_GO_NotUnlock/Image/_Text_UnlockCondition").GetComponent<Text>();
		_Btn_Unlock = transform.Find ("_GO_NotUnlock/_Btn_Unlock").GetComponent<Button>();
		_Img_BtnUnlockBG = transform.Find ("_GO_NotUnlock/_Btn_Unlock/_Img_BtnUnlockBG").GetComponent<Image>();
		_Text_BtnUnlock = transform.Find ("_GO_NotUnlock/_Btn_Unlock/_Text_BtnUnlock").GetComponent<Text>();
		_GO_NotScene = transform.Find ("_GO_NotScene").gameObject;
		_Text_NotScene = transform.Find ("_GO_NotScene/_Text_NotScene").GetComponent<Text>();
	}
}
