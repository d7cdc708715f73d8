/*
 * Marks a UI element that a guide step highlights and makes clickable. OnActive lifts it above the
 * guide layer by giving it its own Canvas with overrideSorting and a GraphicRaycaster so it still
 * receives clicks, and it wires its Button to report the step to GuideManager. OnKill drops the
 * sorting back and unhooks the click. Start activates it at once if GuideManager already has a
 * guide running, so an element created during a step still joins it. The Canvas, raycaster and
 * button are looked up lazily and cached.
 */
using UnityEngine;
using UnityEngine.UI;
using static CommonEnum;

/// <summary> 引导相关的配置 </summary>
public class GuideComponent : MonoBehaviour
{
    /// <summary>
    /// Step number for this element; OnActive and OnKill compare it with their index, and OnClick
    /// reports it to GuideManager.
    /// </summary>
    public int guideIndex;

    private GuideType guideType;

    private GuideMethodType guideMethodType;

    private GuideTriggerType guideTriggerType;

    /// <summary> 射线 </summary>
    private GraphicRaycaster graphicRaycaster;
    /// <summary> 界面 </summary>
    private Canvas canvas;

    /// <summary> 按钮 </summary>
    private Button button;

    private bool isActive;

    public GraphicRaycaster GetGraphicRaycaster
    {
        get
        {
            // Unity's bool test also counts a destroyed component as missing, so a destroyed
            // cached raycaster is looked up or added again here.
            if (!graphicRaycaster)
            {
                if (!gameObject.GetComponent<GraphicRaycaster>())
                {
                    graphicRaycaster = gameObject.AddComponent<GraphicRaycaster>();
                }
                else
                {
                    graphicRaycaster = gameObject.GetComponent<GraphicRaycaster>();
                }

                if (!graphicRaycaster)
                {
                    Debug.LogError($"<{guideIndex}>  --  <{transform.name}>  graphicRaycaster is null !!!");
                }
            }
            return graphicRaycaster;
        }
    }

    public Canvas GetCanvas
    {
        get
        {
            if (!canvas)
            {
                if (!gameObject.GetComponent<Canvas>())
                {
                    canvas = gameObject.AddComponent<Canvas>();
                }
                else
                {
                    canvas = gameObject.GetComponent<Canvas>();
                }

                if (!canvas)
                {
                    Debug.LogError($"<{guideIndex}>  --  <{transform.name}>  canvas is null !!!");
                }
            }
            return canvas;
        }
    }

    public Button GetButton
    {
        get
        {
            if (!button)
            {
                // GetComponentInChildren checks this GameObject itself before its children, and by
                // default only active ones.
                button = transform.GetComponentInChildren<Button>();

                if (!button)
                {
                    Debug.LogError($"<{guideIndex}>  --  <{transform.name}>  Button is null !!!");
                }
            }
            return button;
        }
    }

    private void Start()
    {
        //  當前是引導中
        if (SingletonBehaviour<GuideManager>.inst.GetCurIsTrigger)
        {
            this.OnActive(SingletonBehaviour<GuideManager>.inst.GetCurGuideIndex);
        }
    }
    
    /// <summary> 点击 </summary>
    private void OnClick()
    {
        SingletonBehaviour<GuideManager>.inst.OnMethod(this.guideIndex);
    }

    /// <summary> 激活引导 </summary>
    public void OnActive(int index = -1)
    {
        // Index -1 acts as a wildcard; any other index only affects the component whose guideIndex
        // matches, e.g. OnActive(3) is ignored by a component with guideIndex 2.
        if (index != -1 && index != this.guideIndex)
        {
            return;
        }

        //  激活
        if (!this.gameObject.activeSelf)
        {
            this.gameObject.SetActive(true);
        }

        // Removing before adding keeps exactly one OnClick listener when OnActive runs more than
        // once for the same step.
        this.GetButton?.onClick.RemoveListener(OnClick);
        this.GetButton?.onClick.AddListener(OnClick);
        this.GetGraphicRaycaster.enabled = true;
        this.GetCanvas.enabled = true;
        this.GetCanvas.overrideSorting = true;
        // One above the guide layer's order so this element draws over the guide overlay;
        // overrideSorting must be true for the nested Canvas to use its own order.
        this.GetCanvas.sortingOrder = SingletonBehaviour<UIManager>.inst.GetUISortingOrder(UILayer.Guide) + 1;
    }

    /// <summary> 结束引导 </summary>
    public void OnKill(int index = -1)
    {
        if (index != -1 && index != this.guideIndex)
        {
            return;
        }
        
        // The Canvas and raycaster stay enabled; only the sorting override and the click hook are
        // undone.
        this.GetCanvas.sortingOrder = 0;
        this.GetCanvas.overrideSorting = false;
        this.GetButton?.onClick.RemoveListener(OnClick);
    }
}
