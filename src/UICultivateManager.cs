/*
 * Runs the cultivate window, which has bottom toggles for the WashBathThings, Decoration,
 * Equipment and Props categories, a middle scroll view that shows one category's item container,
 * and a top panel that describes the selected item and has an action button. Containers, their
 * RectTransforms and the top buttons are built on first access, and the containers and top buttons
 * are created by class name from the CultivateType names. Selecting a category goes through
 * OnFlush(CultivateType), which hides the other containers and redraws the top panel through
 * FlushTop from the container's selected item. It then shows the matching rect and points the
 * scroll view at it, while FlushTop picks the curTopButton that a click on the common button is
 * forwarded to. Open starts on WashBathThings and subscribes to three events, and Close hides the
 * containers and unsubscribes.
 */
using Cultivate;
using System;
using System.Collections.Generic;
using System.Linq;
using UICultivate;
using UnityEngine;
using UnityEngine.UI;

public class UICultivateManager : UIBase
{
    /// <summary>
    /// Widget references are built in Init, so every lazy getter below needs Init to have run
    /// first.
    /// </summary>
    UICultivateManager_View view;

    /// <summary>
    /// The category shown now; OnFlush(CultivateType) sets it, and the event-driven OnFlush(object)
    /// and SwitchOnFlush read it.
    /// </summary>
    CultivateType curCultivateType;

    #region Bottom

    List<UIBottomButtonBase> bottomBtns;
    /// <summary>
    /// The four toggles map one-to-one to the categories, and each is given SwitchOnFlush as its
    /// callback together with its own type. They are built on the first read, which happens in
    /// Open.
    /// </summary>
    List<UIBottomButtonBase> GetBottomBtns
    {
        get
        {
            if (bottomBtns == null)
            {
                bottomBtns = new List<UIBottomButtonBase>()
                {
                    new UIBottomButtonBase(CultivateType.WashBathThings, view._Toggle_Bottom_a, SwitchOnFlush),
                    new UIBottomButtonBase(CultivateType.Decoration, view._Toggle_Bottom_b, SwitchOnFlush),
                    new UIBottomButtonBase(CultivateType.Equipment, view._Toggle_Bottom_c, SwitchOnFlush),
                    new UIBottomButtonBase(CultivateType.Props, view._Toggle_Bottom_d, SwitchOnFlush),
                };
            }
            return bottomBtns;
        }
    }

    #endregion

    #region Middle

    const string classNamePrefix_UIContainersBase = "UIContainers_";
    const string nameSpace_UIContainersBase = "UICultivate";
    Dictionary<CultivateType, RectTransform> rectContainers;
    /// <summary>
    /// Holds one clone of the middle-container template per CultivateType name, Default included,
    /// each named after its category and parented beside the template. The template is deactivated
    /// once the first clone exists, so it stays hidden and only the clones are switched on and off
    /// by OnFlush.
    /// </summary>
    Dictionary<CultivateType, RectTransform> GetRectContainers
    {
        get
        {
            if(rectContainers == null)
            {
                rectContainers = new Dictionary<CultivateType, RectTransform>();
                foreach (var type in Enum.GetNames(typeof(CultivateType)))
                {
                    CultivateType cultivateType = (CultivateType)Enum.Parse(typeof(CultivateType), type);
                    RectTransform rectTransform = GameObject.Instantiate(view._Rect_MiddleContainer, view._Rect_MiddleContainer.transform.parent);
                    rectTransform.name = type;
                    rectContainers.Add(cultivateType, rectTransform);
                    if (view._Rect_MiddleContainer.gameObject.activeSelf)
                        view._Rect_MiddleContainer.gameObject.SetActive(false);
                }
            }
            return rectContainers;
        }
    }

    List<UIContainersBase> containers;
    /// <summary>
    /// The chapter ID the current containers were built under; Open compares it to decide whether
    /// they must be rebuilt.
    /// </summary>
    string containersChapterID;
    /// <summary>
    /// Creates one container per category except Default, by class name and namespace; for example
    /// Props gives UIContainers_Props in UICultivate. Each gets that category's cloned
    /// RectTransform as its one constructor argument, so reading this also builds
    /// GetRectContainers.
    /// </summary>
    List<UIContainersBase> GetContainers
    {
        get
        {
            if(containers == null)
            {
                containers = new List<UIContainersBase>();
                foreach (var name in Enum.GetNames(typeof(CultivateType)))
                {
                    if (name != CultivateType.Default.ToString())
                    {                        
                        object[] param_ = null;
                        CultivateType type = CultivateType.Default;
                        string className = $"{classNamePrefix_UIContainersBase}{name}";
                        // The names come from Enum.GetNames, so parsing succeeds and param_
                        // receives the rect for that category.
                        if (Enum.TryParse<CultivateType>(name, out type))
                        {
                            param_ = new object[] { GetRectContainers[type] };
                        }

                        containers.Add(AuHelper.CreateInstance<UIContainersBase>(nameSpace_UIContainersBase, className, param_));
                    }
                }
            }
            return containers;            
        }
    }

    #endregion

    #region top

    const string classNamePrefix_UITopButtonBase = "UITopButton_";
    const string nameSpace_UITopButtonBase = "UICultivate";
    List<UITopButtonBase> topButtons;
    UITopButtonBase curTopButton;
    /// <summary>
    /// Creates one top button per category except Default, as UITopButton_ plus the name in
    /// UICultivate. Each receives the child of the top common button named after its category, or
    /// null when there is no such child.
    /// </summary>
    List<UITopButtonBase> GetTopButtons
    {
        get
        {
            if (topButtons == null)
            {
                topButtons = new List<UITopButtonBase>();
                foreach (var name in Enum.GetNames(typeof(CultivateType)))
                {
                    if (name != CultivateType.Default.ToString())
                    {
                        string className = $"{classNamePrefix_UITopButtonBase}{name}";
                        Transform transform = view._Btn_TopCommonBtn.transform.Find(name) ? view._Btn_TopCommonBtn.transform.Find(name) : null;
                        topButtons.Add(AuHelper.CreateInstance<UITopButtonBase>(nameSpace_UITopButtonBase, className, new object[] { transform }));
                    }
                }
            }
            return topButtons;
        }
    }


    #endregion

    /// <summary>
    /// The view is built before base.Init and before any handler is wired, because the listeners
    /// and every lazy getter read its fields.
    /// </summary>
    public override void Init(Transform transform, UIType uiType)
    {
        view = new UICultivateManager_View(transform);

        base.Init(transform, uiType);

        view._Btn_Close.onClick.AddListener(delegate ()
        {
            Close();
        });

        view._Btn_TopCommonBtn.onClick.AddListener(OnClick_TopCommonBtn);
    }

    /// <summary>
    /// Forwards the click to the top button that FlushTop last made current, and redraws whatever
    /// category that button reports back through OnFlush. Nothing happens until FlushTop has picked
    /// a button.
    /// </summary>
    private void OnClick_TopCommonBtn()
    {      
        curTopButton?.OnClick(delegate (CultivateType type)
        {
            OnFlush(type);
        });
    }


    public override void Open(object param)
    {
        // The cells belong to the chapter they were built in; after a chapter switch they are
        // built again from the new chapter's data.
        if (containers != null && containersChapterID != SingletonBehaviour<ChapterManager>.inst.GetCurChapterID)
        {
            // Destroys the GameObject of every item in every container. Dropping the list makes
            // the next GetContainers read create fresh containers, while the rect clones are kept.
            containers.ForEach(container => container.itemDatas?.ForEach(item => Destroy(item.info.transform.gameObject)));
            containers = null;
        }
        // Recorded after the check, so the next Open compares against the chapter these containers
        // belong to.
        containersChapterID = SingletonBehaviour<ChapterManager>.inst.GetCurChapterID;
        base.Open(param);
        // Every open starts on WashBathThings. OnFlush builds the containers on first use, and the
        // bottom toggles are then synced to that category.
        CultivateType type = CultivateType.WashBathThings;
        OnFlush(type);
        foreach (var button in GetBottomBtns)
        {
            button.IsOn(type);
        }
        // curCultivateType is WashBathThings after the OnFlush above, so this resets the item
        // selection of that container.
        GetContainers.Find(value => value.type == curCultivateType).InitItemIsOn();
        // The listener takes an object, so OnFlush binds to the OnFlush(object) overload, which
        // redraws whichever category is current. These three listeners are the ones Close removes.
        SingletonTemplate<EventManager>.inst.AddListener(EventName.REFRESH_DATA_PLAYER_COIN, OnFlush);
        SingletonTemplate<EventManager>.inst.AddListener(EventName.FlushUICultivateManager, OnFlush);
        SingletonTemplate<EventManager>.inst.AddListener(EventName.ShowGetWashBathThingsNumberEffect_UI, ShowGetWashBathThingsNumberEffect_UI);       
    }
    /// <summary>
    /// Hides every container, which also builds them if they do not exist yet, then unsubscribes
    /// the three events Open added.
    /// </summary>
    public override void Close()
    {
        foreach (var container in GetContainers)
        {
            container.Hide();
        }
        SingletonTemplate<EventManager>.inst.RemoveListener(EventName.REFRESH_DATA_PLAYER_COIN, OnFlush);
        SingletonTemplate<EventManager>.inst.RemoveListener(EventName.FlushUICultivateManager, OnFlush);
        SingletonTemplate<EventManager>.inst.RemoveListener(EventName.ShowGetWashBathThingsNumberEffect_UI, ShowGetWashBathThingsNumberEffect_UI);
        base.Close();
    }

    public override void OnUpdate()
    {
        base.OnUpdate();
    }

    /// <summary>
    /// Finds the WashBathThings item whose info.soleID equals the string form of the payload and
    /// plays its number effect. The search runs even when another category is showing.
    /// </summary>
    void ShowGetWashBathThingsNumberEffect_UI(object uiItemWashBathThing_SoleID)
    {
        // The early return only applies while WashBathThings is the current category; a null
        // payload in any other category gives a null id, which matches no item.
        if (uiItemWashBathThing_SoleID == null && curCultivateType == CultivateType.WashBathThings)
        {
            return;
        }
        string soleID = uiItemWashBathThing_SoleID?.ToString();
        var container = GetContainers.Find(value => value.type == CultivateType.WashBathThings);
        if (container != null)
        {
            var itemBase = container.GetItemDatas.Find(value => value.info.soleID == soleID);
            if (itemBase != null)
            {
                (itemBase as UIItem_WashBathThings)?.ShowGetWashBathThingsNumberEffect_UI();
            }
        }       
    }

    /// <summary>
    /// Redraws the top panel from one item, or blanks it when itemBase is null, in which case type
    /// and state stay Default and all texts stay null. It also picks curTopButton, sets whether the
    /// common button is clickable and, for Equipment only, shows the level badge.
    /// </summary>
    void FlushTop(UIItemBase itemBase)
    {
        CultivateType type = CultivateType.Default;
        UIItemBase.UIState state = UIItemBase.UIState.Default;
        ItemDataBase itemData = null;
        string icon = null;
        string name = null;
        string describe = null;
        bool isEquipment = false;
        string level = null;
        if (itemBase != null)
        {
            itemData = itemBase.GetCultivateItemData;
            isEquipment = itemBase.info.type == CultivateType.Equipment ? true : false;
            type = itemBase.info.type;
        }            

        if (itemData != null)
        {
            state = itemData.GetState();
            icon = itemData.GetIcon;
            name = itemData.GetName;
            describe = itemData.GetDescribe;
            level = itemData.GetLevel.ToString();

        }

        // Each top button decides through Active(type) whether it belongs to this category. Every
        // one that answers true is flushed, and the last such button becomes curTopButton; if none
        // answers true, curTopButton keeps its earlier value.
        foreach (var button in GetTopButtons)
        {
            if (button.Active(type))
            {
                curTopButton = button;
                button.Flush(itemBase);
            }
        }

        // The common button is enabled only for CanUpgrade, CanUse, CanUnlock or CanGet, and it is
        // flipped only when its current state differs from that.
        bool enabled = view._Btn_TopCommonBtn.enabled;
        if ((state == UIItemBase.UIState.CanUpgrade ||
            state == UIItemBase.UIState.CanUse ||
            state == UIItemBase.UIState.CanUnlock || state == UIItemBase.UIState.CanGet) != enabled)
            view._Btn_TopCommonBtn.enabled = !view._Btn_TopCommonBtn.enabled;
        // Equipment replaces that rule with its own set of CanUpgrade, CanUnlock or NotShow. For
        // example, an Equipment item in CanUse is enabled by the check above and then disabled
        // here.
        if (type == CultivateType.Equipment)
        {
            enabled = view._Btn_TopCommonBtn.enabled;
            if ((state == UIItemBase.UIState.CanUpgrade || state == UIItemBase.UIState.CanUnlock || state == UIItemBase.UIState.NotShow) != enabled)
                view._Btn_TopCommonBtn.enabled = !view._Btn_TopCommonBtn.enabled;
        }
           

        if (!view._Img_TopShowItemIcon.gameObject.activeSelf)
        {
            view._Img_TopShowItemIcon.gameObject.SetActive(true);
        }
        // With no icon, the image component is turned off but its GameObject stays active.
        if (!string.IsNullOrEmpty(icon) && view._Img_TopShowItemIcon != null)
        {
            if (!view._Img_TopShowItemIcon.enabled)
            {
                view._Img_TopShowItemIcon.enabled = true;
            }
            // The sprite is loaded and resized only when its name differs from the icon key, so
            // repeated redraws of the same item skip the load.
            if (view._Img_TopShowItemIcon.sprite == null || view._Img_TopShowItemIcon.sprite.name != icon)
            {
                view._Img_TopShowItemIcon.sprite = SingletonTemplate<LoadAssetManager>.inst.LoadUISprite(icon);
                view._Img_TopShowItemIcon.SetNativeSize();
            }               
        }
        else
        {
            if (view._Img_TopShowItemIcon.enabled)
            {
                view._Img_TopShowItemIcon.enabled = false;
            }
        }
        
        view._Text_TopShowItemName.text = name;
        view._Text_TopShowItemDescription.text = describe;

        // The attribute panel is kept hidden on every redraw.
        if (view._GO_TopShowItemAttribute.gameObject.activeSelf)
        {
            view._GO_TopShowItemAttribute.gameObject.SetActive(false);
        }

        if (view._GO_TopShowItemIconLevel.gameObject.activeSelf != isEquipment)
        {
            view._GO_TopShowItemIconLevel.gameObject.SetActive(isEquipment);
        }
        if(isEquipment)
        {
            // For Equipment, NotUnlock and NotGet show the localized notUnlock string and MaxLevel
            // shows Max. Any other state shows the level with a prefix, so level 3 gives Lv.3 and
            // a missing item data gives just Lv.
            switch (state)
            {
                case UIItemBase.UIState.NotUnlock:
                case UIItemBase.UIState.NotGet:
                    level = SingletonTemplate<ConfigManager>.inst.GetLanguage("notUnlock");
                    break;
                case UIItemBase.UIState.MaxLevel:
                    level = "Max";
                    break;
                default:
                    level = $"Lv.{level}";
                    break;
            }
            if (view._Text_TopShowItemLevel.text != level)
            {
                view._Text_TopShowItemLevel.text = level;
            }
        }        
    }

    /// <summary>
    /// Switches to a category by hiding all other containers, redrawing the top panel from the
    /// container's selected item and activating only the matching rect. It then makes the
    /// container's transform the scroll view's content and flushes the container. For a type with
    /// no container, such as Default, it logs an error and stops.
    /// </summary>
    public void OnFlush(CultivateType type)
    {
        if (curCultivateType != type)
        {
            curCultivateType = type;
        }
            

        GetContainers.Where(value => value.type != type)?.ToList().ForEach(value => value.Hide());

        var container = GetContainers.Find(value => value.type == type);
        if (container == null)
        {
            Debug.LogErrorFormat($"GetContainers.Find({type}) failed !");
            return;
        }
        FlushTop(container.curSelectItem);
        bool isActive = false;
        foreach (var rect in GetRectContainers)
        {
            isActive = rect.Key == type;
            if (rect.Value.gameObject.activeSelf != isActive)
            {
                rect.Value.gameObject.SetActive(isActive);
            }
        }
        // The content is reassigned only when it changes.
        if (view._ScrollRect_MiddleScrollView.content != container.transform)
        {
            view._ScrollRect_MiddleScrollView.content = container.transform;
        }

        container.Flush();
    }

    /// <summary>
    /// Event handler that ignores its payload and redraws curCultivateType the same way as
    /// OnFlush(CultivateType), except that it does not hide the other containers. It does nothing
    /// while curCultivateType is Default.
    /// </summary>
    public void OnFlush(object _null)
    {
        if (curCultivateType == CultivateType.Default)
        {
            return;
        }
        var type = curCultivateType;
        var container = GetContainers.Find(value => value.type == type);
        if (container == null)
        {
            Debug.LogErrorFormat($"GetContainers.Find({type}) failed !");
            return;
        }
        FlushTop(container.curSelectItem);
        bool isActive = false;
        foreach (var rect in GetRectContainers)
        {
            isActive = rect.Key == type;
            if (rect.Value.gameObject.activeSelf != isActive)
            {
                rect.Value.gameObject.SetActive(isActive);
            }
        }
        if (view._ScrollRect_MiddleScrollView.content != container.transform)
        {
            view._ScrollRect_MiddleScrollView.content = container.transform;
        }

        container.Flush();
    }

    /// <summary>
    /// Callback for the bottom toggles, which switches category and then resets that container's
    /// item selection.
    /// </summary>
    void SwitchOnFlush(CultivateType type)
    {
        OnFlush(type);
        GetContainers.Find(value => value.type == curCultivateType).InitItemIsOn();
    }
}

/// <summary>
/// Resolves each widget from a fixed path under the root transform, so the prefab hierarchy has to
/// match these paths for the window to build.
/// </summary>
public class UICultivateManager_View
{
    public Transform _Tsfm_Window;
    public Button _Btn_Close;
    public GameObject _GO_TopShowItemIcon;
    public Image _Img_TopShowItemIcon;
    public GameObject _GO_TopShowItemIconLevel;
    public Text _Text_TopShowItemLevel;
    public GameObject _GO_TopShowItemDescription;
    public Text _Text_TopShowItemName;
    public Text _Text_TopShowItemDescription;
    public GameObject _GO_TopShowItemAttribute;
    public Image _Img_TopShowItemAttribute_a_Icon;
    public Text _Text_TopShowItemAttribute_a_Value;
    public Image _Img_TopShowItemAttribute_b_Icon;
    public Text _Text_TopShowItemAttribute_b_Value;
    public Button _Btn_TopCommonBtn;
    public ScrollRect _ScrollRect_MiddleScrollView;
    public RectTransform _Rect_MiddleContainer;
    public Toggle _Toggle_Bottom_a;
    public Toggle _Toggle_Bottom_b;
    public Toggle _Toggle_Bottom_c;
    public Toggle _Toggle_Bottom_d;
    public ParticleSystem _ParticleSystem_Effect_GetReward;
    public Transform _Tsfm_RewardCoinEffect;
    public GameObject _GO_Effect_SpeedUp_UseDevice;
    public UICultivateManager_View(Transform transform)
    {
        this._Tsfm_Window = (transform.Find("_Tsfm_Window"));
        this._Btn_Close = (transform.Find("_Tsfm_Window/Top/_Btn_Close").GetComponent<Button>());
        this._GO_TopShowItemIcon = (transform.Find("_Tsfm_Window/Top/_GO_TopShowItemIcon").gameObject);
        this._Img_TopShowItemIcon = (transform.Find("_Tsfm_Window/Top/_GO_TopShowItemIcon/_Img_TopShowItemIcon").GetComponent<Image>());
        this._GO_TopShowItemIconLevel = (transform.Find("_Tsfm_Window/Top/_GO_TopShowItemIcon/_GO_TopShowItemIconLevel").gameObject);
        this._Text_TopShowItemLevel = (transform.Find("_Tsfm_Window/Top/_GO_TopShowItemIcon/_GO_TopShowItemIconLevel/_Text_TopShowItemLevel").GetComponent<Text>());
        this._GO_TopShowItemDescription = (transform.Find("_Tsfm_Window/Top/_GO_TopShowItemDescription").gameObject);
        this._Text_TopShowItemName = (transform.Find("_Tsfm_Window/Top/_GO_TopShowItemDescription/_Text_TopShowItemName").GetComponent<Text>());
        this._Text_TopShowItemDescription = (transform.Find("_Tsfm_Window/Top/_GO_TopShowItemDescription/_Text_TopShowItemDescription").GetComponent<Text>());
        this._GO_TopShowItemAttribute = (transform.Find("_Tsfm_Window/Top/_GO_TopShowItemDescription/_GO_TopShowItemAttribute").gameObject);
        this._Img_TopShowItemAttribute_a_Icon = (transform.Find("_Tsfm_Window/Top/_GO_TopShowItemDescription/_GO_TopShowItemAttribute/_Img_TopShowItemAttribute_a_Icon").GetComponent<Image>());
        this._Text_TopShowItemAttribute_a_Value = (transform.Find("_Tsfm_Window/Top/_GO_TopShowItemDescription/_GO_TopShowItemAttribute/_Img_TopShowItemAttribute_a_Icon/_Text_TopShowItemAttribute_a_Value").GetComponent<Text>());
        this._Img_TopShowItemAttribute_b_Icon = (transform.Find("_Tsfm_Window/Top/_GO_TopShowItemDescription/_GO_TopShowItemAttribute/_Img_TopShowItemAttribute_b_Icon").GetComponent<Image>());
        this._Text_TopShowItemAttribute_b_Value = (transform.Find("_Tsfm_Window/Top/_GO_TopShowItemDescription/_GO_TopShowItemAttribute/_Img_TopShowItemAttribute_b_Icon/_Text_TopShowItemAttribute_b_Value").GetComponent<Text>());
        this._Btn_TopCommonBtn = (transform.Find("_Tsfm_Window/Top/_Btn_TopCommonBtn").GetComponent<Button>());
        this._ScrollRect_MiddleScrollView = (transform.Find("_Tsfm_Window/Middle/_ScrollRect_MiddleScrollView").GetComponent<ScrollRect>());
        this._Rect_MiddleContainer = (transform.Find("_Tsfm_Window/Middle/_ScrollRect_MiddleScrollView/Viewport/_Rect_MiddleContainer").GetComponent<RectTransform>());
        this._Toggle_Bottom_a = (transform.Find("_Tsfm_Window/Bottom/BtnContainer/_Toggle_Bottom_a").GetComponent<Toggle>());
        this._Toggle_Bottom_b = (transform.Find("_Tsfm_Window/Bottom/BtnContainer/_Toggle_Bottom_b").GetComponent<Toggle>());
        this._Toggle_Bottom_c = (transform.Find("_Tsfm_Window/Bottom/BtnContainer/_Toggle_Bottom_c").GetComponent<Toggle>());
        this._Toggle_Bottom_d = (transform.Find("_Tsfm_Window/Bottom/BtnContainer/_Toggle_Bottom_d").GetComponent<Toggle>());
        this._ParticleSystem_Effect_GetReward = (transform.Find("Effect/_ParticleSystem_Effect_GetReward").GetComponent<ParticleSystem>());
        this._Tsfm_RewardCoinEffect = (transform.Find("_Tsfm_RewardCoinEffect"));
        this._GO_Effect_SpeedUp_UseDevice = (transform.Find("_GO_Effect_SpeedUp_UseDevice").gameObject);
    }

}
