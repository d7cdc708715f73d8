/*
 * Caches the main game screen's UI references by looking each one up once, relative to the screen
 * root, when the view is built. Fields fall into a top bar (left token, middle coin, right level
 * button with experience bar), a settings and actor-manager row, an ad-item container, a bottom
 * row of create and cultivate buttons with gray overlays, and a few effect objects. UIMainGame
 * reads and writes these fields directly.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIMainGame_View
{
    /// <summary>
    /// Top bar: left and middle containers each hold a number text and an add button; the right
    /// holds the level-up button.
    /// </summary>
    public Transform _Tsfm_Top;
    public GameObject _GO_TopContainerLeft;
    public Text _Text_TopLeftNumber;
    public Button _Btn_TopLeftBtn_AddBtn;
    public GameObject _GO_Effect_GetDiamond_Wind;
    public GameObject _GO_TopContainerMiddle;
    public Text _Text_TopMiddleNumber;
    public Button _Btn_TopMiddle_AddBtn;
    public Button _Btn_LevelUp;
    public Image _Img_TopRight_Bar;
    public Text _Text_TopRight_LevelNumber;
    public Image _Img_Red_LevelUp;
    public GameObject _GO_DoubleExp;
    public Text _Text_;
    public GameObject _GO_BtnLevelUp_ImgBtnBg_mask;
    public Button _Btn_Setting;
    public Button _Btn_ActorManager;
    /// <summary>
    /// Parent under which UIMainGame instantiates its ad items.
    /// </summary>
    public Transform _Tsfm_TopRightADs;
    /// <summary>
    /// Bottom bar: each create button has a child gray overlay that UIMainGame toggles to show the
    /// locked state.
    /// </summary>
    public Transform _Tsfm_Down;
    public Button _Btn_OpenCultivateUI;
    public Image _Img_Red_OpenCultivateUI;
    public Text _Text_OpenCultivateUIBtnName;
    public Button _Btn_WatchAdsCreateActor;
    public GameObject _GO_BtnWatchAdsCreateActor_Gray;
    public Text _Text_WatchAdsCreateActorUIBtnName;
    public Transform _Tsfm_CreatePlayer;
    public Button _Btn_CreatePlayer;
    public GameObject _GO_BtnCreatePlayer_Gray;
    public Text _Text_CreatePlayerBtnName;
    /// <summary>
    /// Image whose fillAmount shows progress toward the next 14-step creation.
    /// </summary>
    public Image _Img_CreatePlayerBar;
    public ParticleSystem _ParticleSystem_Effect_GetReward;
    public Transform _Tsfm_RewardCoinEffect;
    public GameObject _GO_Effect_SpeedUp_UseDevice;

    /// <summary>
    /// Every path is resolved from the given root, so lookup order does not matter; a wrong path
    /// makes Find return null and the following GetComponent or gameObject access throw a
    /// NullReferenceException.
    /// </summary>
    public UIMainGame_View(Transform transform)
    {
        _Tsfm_Top = transform.Find("_Tsfm_Top");
        // Objects kept as GameObject take .gameObject of the found Transform; components use
        // GetComponent, which gives null if the node lacks that component.
        _GO_TopContainerLeft = transform.Find("_Tsfm_Top/Container/_GO_TopContainerLeft").gameObject;
        _Text_TopLeftNumber = transform.Find("_Tsfm_Top/Container/_GO_TopContainerLeft/_Text_TopLeftNumber").GetComponent<Text>();
        _Btn_TopLeftBtn_AddBtn = transform.Find("_Tsfm_Top/Container/_GO_TopContainerLeft/_Btn_TopLeftBtn_AddBtn").GetComponent<Button>();
        _GO_Effect_GetDiamond_Wind = transform.Find("_Tsfm_Top/Container/_GO_TopContainerLeft/_GO_Effect_GetDiamond_Wind").gameObject;
        _GO_TopContainerMiddle = transform.Find("_Tsfm_Top/Container/_GO_TopContainerMiddle").gameObject;
        _Text_TopMiddleNumber = transform.Find("_Tsfm_Top/Container/_GO_TopContainerMiddle/_Text_TopMiddleNumber").GetComponent<Text>();
        _Btn_TopMiddle_AddBtn = transform.Find("_Tsfm_Top/Container/_GO_TopContainerMiddle/_Btn_TopMiddle_AddBtn").GetComponent<Button>();
        _Btn_LevelUp = transform.Find("_Tsfm_Top/Container/Right/_Btn_LevelUp").GetComponent<Button>();
        // The experience bar sits inside an Image_Bg child of the level-up button.
        _Img_TopRight_Bar = transform.Find("_Tsfm_Top/Container/Right/_Btn_LevelUp/Image_Bg/_Img_TopRight_Bar").GetComponent<Image>();
        _Text_TopRight_LevelNumber = transform.Find("_Tsfm_Top/Container/Right/_Btn_LevelUp/_Text_TopRight_LevelNumber").GetComponent<Text>();
        _Img_Red_LevelUp = transform.Find("_Tsfm_Top/Container/Right/_Btn_LevelUp/_Img_Red_LevelUp").GetComponent<Image>();
        _GO_DoubleExp = transform.Find("_Tsfm_Top/Container/Right/_Btn_LevelUp/_GO_DoubleExp").gameObject;
        _Text_ = transform.Find("_Tsfm_Top/Container/Right/_Btn_LevelUp/_GO_DoubleExp/_Text_").GetComponent<Text>();
        _GO_BtnLevelUp_ImgBtnBg_mask = transform.Find("_Tsfm_Top/Container/Right/_GO_BtnLevelUp_ImgBtnBg_mask").gameObject;
        _Btn_Setting = transform.Find("_Tsfm_Top/Container/_Btn_Setting").GetComponent<Button>();
        _Btn_ActorManager = transform.Find("_Tsfm_Top/Container/_Btn_ActorManager").GetComponent<Button>();
        // The ad container sits directly under the top root, outside Container.
        _Tsfm_TopRightADs = transform.Find("_Tsfm_Top/_Tsfm_TopRightADs");
        _Tsfm_Down = transform.Find("_Tsfm_Down");
        _Btn_OpenCultivateUI = transform.Find("_Tsfm_Down/_Btn_OpenCultivateUI").GetComponent<Button>();
        _Img_Red_OpenCultivateUI = transform.Find("_Tsfm_Down/_Btn_OpenCultivateUI/_Img_Red_OpenCultivateUI").GetComponent<Image>();
        _Text_OpenCultivateUIBtnName = transform.Find("_Tsfm_Down/_Btn_OpenCultivateUI/_Text_OpenCultivateUIBtnName").GetComponent<Text>();
        _Btn_WatchAdsCreateActor = transform.Find("_Tsfm_Down/_Btn_WatchAdsCreateActor").GetComponent<Button>();
        _GO_BtnWatchAdsCreateActor_Gray = transform.Find("_Tsfm_Down/_Btn_WatchAdsCreateActor/_GO_BtnWatchAdsCreateActor_Gray").gameObject;
        _Text_WatchAdsCreateActorUIBtnName = transform.Find("_Tsfm_Down/_Btn_WatchAdsCreateActor/_Text_WatchAdsCreateActorUIBtnName").GetComponent<Text>();
        _Tsfm_CreatePlayer = transform.Find("_Tsfm_Down/_Tsfm_CreatePlayer");
        _Btn_CreatePlayer = transform.Find("_Tsfm_Down/_Tsfm_CreatePlayer/_Btn_CreatePlayer").GetComponent<Button>();
        _GO_BtnCreatePlayer_Gray = transform.Find("_Tsfm_Down/_Tsfm_CreatePlayer/_Btn_CreatePlayer/_GO_BtnCreatePlayer_Gray").gameObject;
        _Text_CreatePlayerBtnName = transform.Find("_Tsfm_Down/_Tsfm_CreatePlayer/_Btn_CreatePlayer/_Text_CreatePlayerBtnName").GetComponent<Text>();
        _Img_CreatePlayerBar = transform.Find("_Tsfm_Down/_Tsfm_CreatePlayer/CreatePlayerBar/_Img_CreatePlayerBar").GetComponent<Image>();
        // Effect objects live beside the top and bottom roots; the particle system is under an
        // Effect node.
        _ParticleSystem_Effect_GetReward = transform.Find("Effect/_ParticleSystem_Effect_GetReward").GetComponent<ParticleSystem>();
        _Tsfm_RewardCoinEffect = transform.Find("_Tsfm_RewardCoinEffect");
        _GO_Effect_SpeedUp_UseDevice = transform.Find("_GO_Effect_SpeedUp_UseDevice").gameObject;
    }
}
