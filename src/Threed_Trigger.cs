/*
 * Makes a 3D object tappable and drives a vending-machine coin effect on it. AddComponent attaches
 * an EventSystem, an input module and a BoxCollider to this object. Both AddListener_TouchSpeedUp
 * and ActiveEffect turn taps on or off through the shared canOnClick flag, and OnPointerClick then
 * invokes callBack and callBack_TouchSpeedUp. Losing focus while tappable fires both callbacks as
 * if the object had been tapped.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.EventSystems;
using TMPro;

public class Threed_Trigger : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler, IPointerEnterHandler, IPointerExitHandler, IPointerClickHandler
{
	private EventSystem eventSystem;
	private StandaloneInputModule standaloneInputModule;
	private BoxCollider boxCollider;

	#region ---TouchDeviceTimeSpeedUp
	private Handler callBack_TouchSpeedUp;
	#endregion


	private void OnApplicationFocus(bool focus)
	{
		if (!focus)
		{
			// A pending tap is delivered when the app loses focus, passing null just as
			// OnPointerClick does.
			if (callBack != null && canOnClick)
				callBack(null);
			if (callBack_TouchSpeedUp != null && canOnClick)
				callBack_TouchSpeedUp(null);
		}
	}

	#region Add_Component
	private void AddComponent()
	{
		// Each component is added only while its cached field is empty, so repeated calls from
		// AddListener_TouchSpeedUp and GetEffectObj add nothing new.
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
			boxCollider = gameObject.AddComponent<BoxCollider>();
		}
	}
	#endregion

	#region TouchDeviceTimeSpeedUp
	public void AddListener_TouchSpeedUp(Handler callBack)
	{
		AddComponent();
		callBack_TouchSpeedUp = callBack;
		// canOnClick is shared, so this also lets callBack fire, and a later ActiveEffect(null)
		// disables the speed-up callback too.
		canOnClick = true;
	}
	#endregion

	#region -----show_Coin
	public Handler callBack;
	private bool canOnClick = false;

	Animator vendingAnimator;
	Animator GetVendingAnimator
    {
        get
        {
			if (!vendingAnimator)
			{
				vendingAnimator = transform.Find("Street_02_soda").GetComponent<Animator>();
			}
			return vendingAnimator;
		}
    }

	const string VendingEffectPrefabName = "effect_VendingEffect";

	GameObject effectObj;
	GameObject GetEffectObj
	{
		get
		{
			if (!effectObj)
			{
				// The effect is created on first use as a child of this object at its local
				// origin. If the prefab can't be loaded, the getter logs an error and returns
				// null, and the next access tries again.
				GameObject tempPrefab = SingletonTemplate<LoadAssetManager>.inst.LoadPrefab(VendingEffectPrefabName, LoadAssetManager.PrefabConfigDataType.Game);
				if (tempPrefab == null)
				{
					Debug.LogError("没有找到<effect_VendingEffect>预制体！");
					return null;
				}
				effectObj = Instantiate(tempPrefab, transform);
				effectObj.transform.localPosition = Vector3.zero;
				effectObj.transform.localRotation = new Quaternion();

				AddComponent();
			}
			return effectObj;
		}
	}


	TextMeshPro textMeshPro;

	public void ActiveEffect(string coinValue = null)
    {
		if (!textMeshPro)
        {
			textMeshPro = GetEffectObj.transform.Find("TextMeshPro").GetComponent<TextMeshPro>();
		}
		// A null or empty value hides the effect, stops the vending animator and turns taps off.
		// Any other value shows the effect and sets its text. Hiding leaves the previous text in
		// place.
		bool active = !string.IsNullOrEmpty(coinValue);
		if (active)
        {
			textMeshPro.text = coinValue.TryStringToString();
		}

		canOnClick = active;
		if (GetEffectObj.gameObject.activeSelf != active)
        {
			GetEffectObj.gameObject.SetActive(active);
		}
		if(GetVendingAnimator.enabled!=active)
        {
			GetVendingAnimator.enabled = active;
		}
    }
	#endregion

	///拖拽部分
	public void OnBeginDrag(PointerEventData eventData)
	{
	}

	private Vector3 targetScreenPoint;
	private Vector3 offset;
	
	public void OnDrag(PointerEventData eventData)
	{
	}

	public void OnEndDrag(PointerEventData eventData)
	{
		isDrag = false;
	}

	bool isDrag = false;

	public void OnPointerClick(PointerEventData eventData)
    {
        if (callBack != null && canOnClick)
        {
            callBack(null);
        }

		// Both callbacks can fire on one click. Haptic feedback plays only before the speed-up
		// callback, and only when the haptic setting is on.
		if (callBack_TouchSpeedUp != null && canOnClick)
		{
			if (GameManager.inst.CurSettingHaptic) WJUtils.PlayUIImpactFeedback(1);
			callBack_TouchSpeedUp(null);
		}
    }

    public void OnPointerEnter(PointerEventData eventData)
    {

    }

    public void OnPointerExit(PointerEventData eventData)
    {

    }


    private bool CheckGameObject()
	{
		return false;
	}
}
