/*
 * Makes this object clickable and lets it show a coin effect, forwarding clicks to two optional
 * callbacks. Clicks are ignored until canOnClick is set, either by AddListener_TouchSpeedUp or by
 * ActiveEffect with a non-empty value; ActiveEffect with no value clears it again. Both paths call
 * AddComponent so the object has an event system, input module and box collider to receive pointer
 * events. On a click, callBack runs first, then the speed-up callback, which runs only when the
 * SpeedUp ad item exists and is not Active. Losing application focus while clickable also invokes
 * callBack.
 */
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;

public class TriggerCompent : MonoBehaviour, IBeginDragHandler, IEventSystemHandler, IDragHandler, IEndDragHandler, IPointerEnterHandler, IPointerExitHandler, IPointerClickHandler
{
    private EventSystem eventSystem;
    private StandaloneInputModule standaloneInputModule;
    private BoxCollider boxCollider;
    /// <summary>
    /// Replaced, not combined, by each AddListener_TouchSpeedUp call.
    /// </summary>
    private Handler callBack_TouchSpeedUp;
    public Handler callBack;
    /// <summary>
    /// Gate read by OnPointerClick and OnApplicationFocus.
    /// </summary>
    private bool canOnClick;
    private Animator vendingAnimator;
    private GameObject effectObj;
    private TextMeshPro textMeshPro;
    private const string VendingEffectPrefabName = "effect_VendingEffect";
    private Vector3 targetScreenPoint;
    private Vector3 offset;
    private bool isDrag;

    private void OnApplicationFocus(bool focus)
    {
        // Fires callBack with null when the app loses focus, but only while clicks are allowed.
        if (!focus && callBack != null && canOnClick)
        {
            callBack.Invoke(null);
        }
    }

    //防止系统事件没收到
    private void AddComponent()
    {
        // EventSystem and input module are checked only through the cached fields, so repeat calls
        // on one instance add nothing new; the collider reuses one already present.
        if (!eventSystem)
        {
            eventSystem = gameObject.AddComponent<EventSystem>();
        }
        if (!standaloneInputModule)
        {
            standaloneInputModule = gameObject.AddComponent<StandaloneInputModule>();
        }
        if (!boxCollider)
        {
            if (!gameObject.GetComponent<BoxCollider>())
            {
                boxCollider = gameObject.AddComponent<BoxCollider>();
                return;
            }
            boxCollider = gameObject.GetComponent<BoxCollider>();
        }
    }

    public void AddListener_TouchSpeedUp(Handler callBack)
    {
        AddComponent();
        callBack_TouchSpeedUp = callBack;
        canOnClick = true;
    }

    private Animator GetVendingAnimator
    {
        get
        {
            if (!vendingAnimator)
            {
                // Null when there is no child "soda", in which case ActiveEffect leaves animation
                // alone.
                vendingAnimator = transform.Find("soda")?.GetComponent<Animator>();
            }
            return vendingAnimator;
        }
    }

    private GameObject GetEffectObj
    {
        get
        {
            if (!effectObj)
            {
                GameObject prefab = SingletonTemplate<LoadAssetManager>.inst.LoadPrefab(VendingEffectPrefabName, LoadAssetManager.PrefabConfigDataType.Game);
                // A failed load logs and returns null, so the next access tries again.
                if (!prefab)
                {
                    Debug.LogError("没有找到<effect_VendingEffect>预制体！");
                    return null;
                }
                effectObj = Instantiate(prefab, transform);
                effectObj.transform.localPosition = new Vector3(0f, 0.5f, 0f);
                effectObj.transform.localRotation = default(Quaternion);
                // Creating the effect also ensures the object can receive clicks.
                AddComponent();
            }
            return effectObj;
        }
    }

    /// <summary>
    /// Example: ActiveEffect("100") sets the text, shows the effect, enables the animator and
    /// allows clicks; ActiveEffect() hides the effect, stops the animator and blocks clicks,
    /// overriding AddListener_TouchSpeedUp.
    /// </summary>
    public void ActiveEffect(string coinValue = null)
    {
        if (!textMeshPro)
        {
            // Looks up the child named "TextMeshPro" inside the effect instance once and caches
            // it.
            textMeshPro = GetEffectObj.transform.Find("TextMeshPro").GetComponent<TextMeshPro>();
        }
        bool active = !string.IsNullOrEmpty(coinValue);
        if (active)
        {
            textMeshPro.text = AuHelper.TryStringToString(coinValue);
        }
        canOnClick = active;
        if (GetEffectObj.gameObject.activeSelf != active)
        {
            GetEffectObj.gameObject.SetActive(active);
        }
        if (GetVendingAnimator && GetVendingAnimator.enabled != active)
        {
            GetVendingAnimator.enabled = active;
        }
    }

    public void OnBeginDrag(PointerEventData eventData) { }

    public void OnDrag(PointerEventData eventData) { }

    public void OnEndDrag(PointerEventData eventData)
    {
        isDrag = false;
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (!canOnClick)
        {
            return;
        }
        // callBack runs even when the speed-up path below returns early.
        if (callBack != null)
        {
            callBack.Invoke(null);
        }
        if (callBack_TouchSpeedUp != null)
        {
            AdsItemBase adsItem;
            // No SpeedUp ad item registered means no speed-up.
            if (!SingletonBehaviour<AdsManager>.inst.GetAdsControlItem(AdsType.SpeedUp, out adsItem))
            {
                return;
            }
            // While the speed-up ad is already Active, further clicks do not trigger it again.
            if (adsItem.state == AdsState.Active)
            {
                return;
            }
            if (GameManager.inst.CurSettingHaptic)
            {
                WJUtils.PlayUIImpactFeedback(1);
            }
            callBack_TouchSpeedUp.Invoke(null);
        }
    }

    public void OnPointerEnter(PointerEventData eventData) { }

    public void OnPointerExit(PointerEventData eventData) { }

    private bool CheckGameObject() { return false; }
}
