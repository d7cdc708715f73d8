/*
 * Puts this object's Canvas into the sort order of its UI layer. Start calls OnActive, which
 * enables the GraphicRaycaster and the Canvas, turns on override sorting and takes sortingOrder
 * from UIManager for uiLayout. OnKill sets the order back to 0 and turns override sorting off,
 * leaving both components enabled.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// UI相关
/// </summary>
[RequireComponent(typeof(Canvas))]
[RequireComponent(typeof(GraphicRaycaster))]

public class UILayoutComponent : MonoBehaviour
{
    public UILayer uiLayout; // 渲染层级

    private GraphicRaycaster graphicRaycaster; // 射线
    private Canvas canvas; // 画布

    #region 属性

    public GraphicRaycaster GetGraphicRaycaster
    {
        get
        {
            // Caches the component on first access, adding one if the object has none.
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
            }

            return graphicRaycaster;
        }
    }

    public Canvas GetCanvas
    {
        get
        {
            // Same lazy lookup as the raycaster: found or added once, then reused.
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
            }

            return canvas;
        }
    }
    #endregion

    private void Start()
    {
        OnActive();
    }

    /// <summary>
    /// 激活
    /// </summary>
    public void OnActive()
    {
        if (!GetGraphicRaycaster.enabled)
        {
            GetGraphicRaycaster.enabled = true;
        }

        if (!GetCanvas.enabled)
        {
            GetCanvas.enabled = true;
        }

        // Without override sorting a nested Canvas uses its parent's order, and the sortingOrder
        // set below has no effect.
        if (!GetCanvas.overrideSorting)// 是否更改排序  // 强制覆盖广告 Rendereder
        {
            GetCanvas.overrideSorting = true;
        }

        // Each property write here happens only when the value differs.
        if (GetCanvas.sortingOrder != SingletonBehaviour<UIManager>.inst.GetUISortingOrder(uiLayout))
        {
            GetCanvas.sortingOrder = SingletonBehaviour<UIManager>.inst.GetUISortingOrder(uiLayout);
        }
    }

    /// <summary>
    /// 关闭
    /// </summary>
    public void OnKill()
    {
        if (GetCanvas.sortingOrder != 0)
        {
            GetCanvas.sortingOrder = 0;
        }

        if (GetCanvas.overrideSorting)// 是否更改排序
        {
            GetCanvas.overrideSorting = false;
        }
    }
}
