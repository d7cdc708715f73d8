/*
 * Holds references to the named parts of a turntable panel's hierarchy, resolved once in the
 * constructor from paths under the given root transform. Every path starts at the "_Tsfm_Window"
 * child, and each field's name matches the last segment of its path. The fields cover the
 * turntable with its diamond box, jackpot texts and particle effect, the back button, and a time
 * bar with its text. They also cover an ads button and three lower sections under DownBg for
 * watching ads, claiming a gift bag and a cooldown message.
 */
using UnityEngine;
using UnityEngine.UI;

public class UITurntable_View
{
	public UnityEngine.Transform _Tsfm_Window;	

	public UnityEngine.Transform _Tsfm_Turntable;	

	public Animator_Au _Anim_DiamondBox;	

	public UnityEngine.Transform _Tsfm_TokenPool;	

	public UnityEngine.UI.Text _Text_JackpotValue;	

	public UnityEngine.UI.Text _Text_Jackpot;	

	public UnityEngine.ParticleSystem _ParticleSystem_GetDiamond_Item;	

	public UnityEngine.UI.Button _Btn_Back;	

	public UnityEngine.Transform _Tsfm_Time;	

	public UnityEngine.UI.Image _Img_Bar;	

	public UnityEngine.UI.Text _Text_Time;	

	public UnityEngine.UI.Text _Text_Content_Item1;	

	public UnityEngine.UI.Button _Btn_WatchAds;	

	public UnityEngine.UI.Image _Img_WatchAdsBtnBg;	

	public UnityEngine.UI.Text _Text_CommonGetCoin;	

	public UnityEngine.UI.Text _Text_GiftBagContent;	

	public UnityEngine.ParticleSystem _ParticleSystem_GetDiamond_Pool;	

	public UnityEngine.Transform _Tsfm_DownType_WatchAds;	

	public UnityEngine.UI.Text _Text_Content_Item2;	

	public UnityEngine.Transform _Tsfm_WatchNumber_Content;	

	public UnityEngine.Transform _Tsfm_DownType_Get;	

	public UnityEngine.UI.Button _Btn_GetGiftBag;	

	public UnityEngine.UI.Text _Text_GetGiftBag;	

	public UnityEngine.Transform _Tsfm_DownType_CD;	

	public UnityEngine.UI.Text _Text_NotWatchAds;	

	public UnityEngine.UI.Text _Text_WatchAdsNumberCdDate;	


	/// <summary>
	/// Each lookup expects the prefab to match these paths. transform.Find returns null for a
	/// missing path, and the GetComponent call chained onto it then throws, so renaming or moving a
	/// node makes construction fail.
	/// </summary>
	public UITurntable_View(UnityEngine.Transform transform)
	{
		_Tsfm_Window = transform.Find("_Tsfm_Window");
		_Tsfm_Turntable = transform.Find("_Tsfm_Window/Turntable/_Tsfm_Turntable");
		// The box uses the project's Animator_Au component; the token pool and both jackpot texts
		// sit under it, so their paths run through the box.
		_Anim_DiamondBox = transform.Find("_Tsfm_Window/Turntable/_Anim_DiamondBox").GetComponent<Animator_Au>();
		_Tsfm_TokenPool = transform.Find("_Tsfm_Window/Turntable/_Anim_DiamondBox/_Tsfm_TokenPool");
		_Text_JackpotValue = transform.Find("_Tsfm_Window/Turntable/_Anim_DiamondBox/_Tsfm_TokenPool/_Text_JackpotValue").GetComponent<Text>();
		_Text_Jackpot = transform.Find("_Tsfm_Window/Turntable/_Anim_DiamondBox/_Text_Jackpot").GetComponent<Text>();
		_ParticleSystem_GetDiamond_Item = transform.Find("_Tsfm_Window/Turntable/Effect/_ParticleSystem_GetDiamond_Item").GetComponent<ParticleSystem>();
		_Btn_Back = transform.Find("_Tsfm_Window/_Btn_Back").GetComponent<Button>();
		// The time bar image and its text are both children of _Tsfm_Time.
		_Tsfm_Time = transform.Find("_Tsfm_Window/Down/_Tsfm_Time");
		_Img_Bar = transform.Find("_Tsfm_Window/Down/_Tsfm_Time/_Img_Bar").GetComponent<Image>();
		_Text_Time = transform.Find("_Tsfm_Window/Down/_Tsfm_Time/_Text_Time").GetComponent<Text>();
		_Text_Content_Item1 = transform.Find("_Tsfm_Window/Down/_Text_Content_Item1").GetComponent<Text>();
		_Btn_WatchAds = transform.Find("_Tsfm_Window/Down/_Btn_WatchAds").GetComponent<Button>();
		_Img_WatchAdsBtnBg = transform.Find("_Tsfm_Window/Down/_Btn_WatchAds/_Img_WatchAdsBtnBg").GetComponent<Image>();
		_Text_CommonGetCoin = transform.Find("_Tsfm_Window/Down/_Btn_WatchAds/_Text_CommonGetCoin").GetComponent<Text>();
		_Text_GiftBagContent = transform.Find("_Tsfm_Window/Down/DownBg/ContentBg/_Text_GiftBagContent").GetComponent<Text>();
		_ParticleSystem_GetDiamond_Pool = transform.Find("_Tsfm_Window/Down/DownBg/ContentBg/Effect/_ParticleSystem_GetDiamond_Pool").GetComponent<ParticleSystem>();
		// The three _Tsfm_DownType_* transforms are siblings under DownBg, and each holds its own
		// texts or button.
		_Tsfm_DownType_WatchAds = transform.Find("_Tsfm_Window/Down/DownBg/_Tsfm_DownType_WatchAds");
		_Text_Content_Item2 = transform.Find("_Tsfm_Window/Down/DownBg/_Tsfm_DownType_WatchAds/_Text_Content_Item2").GetComponent<Text>();
		_Tsfm_WatchNumber_Content = transform.Find("_Tsfm_Window/Down/DownBg/_Tsfm_DownType_WatchAds/_Tsfm_WatchNumber_Content");
		_Tsfm_DownType_Get = transform.Find("_Tsfm_Window/Down/DownBg/_Tsfm_DownType_Get");
		_Btn_GetGiftBag = transform.Find("_Tsfm_Window/Down/DownBg/_Tsfm_DownType_Get/_Btn_GetGiftBag").GetComponent<Button>();
		_Text_GetGiftBag = transform.Find("_Tsfm_Window/Down/DownBg/_Tsfm_DownType_Get/_Btn_GetGiftBag/_Text_GetGiftBag").GetComponent<Text>();
		_Tsfm_DownType_CD = transform.Find("_Tsfm_Window/Down/DownBg/_Tsfm_DownType_CD");
		_Text_NotWatchAds = transform.Find("_Tsfm_Window/Down/DownBg/_Tsfm_DownType_CD/_Text_NotWatchAds").GetComponent<Text>();
		_Text_WatchAdsNumberCdDate = transform.Find("_Tsfm_Window/Down/DownBg/_Tsfm_DownType_CD/_Text_WatchAdsNumberCdDate").GetComponent<Text>();
		
	}
}
