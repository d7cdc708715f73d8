// Stand-in for the Unity canvas components (not the real library): Canvas, CanvasGroup, raycaster, scroll view and layout hold their settings only.
using System;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    [Flags]
    public enum AdditionalCanvasShaderChannels { None = 0, TexCoord1 = 1, TexCoord2 = 2, TexCoord3 = 4, Normal = 8, Tangent = 16 }

    public class Canvas : Behaviour
    {
        [SerializeField] private bool m_OverrideSorting;
        [SerializeField] private int m_SortingOrder;
        [SerializeField] private AdditionalCanvasShaderChannels m_AdditionalShaderChannels;

        public bool overrideSorting { get { return m_OverrideSorting; } set { m_OverrideSorting = value; } }
        public int sortingOrder { get { return m_SortingOrder; } set { m_SortingOrder = value; } }
        public AdditionalCanvasShaderChannels additionalShaderChannels { get { return m_AdditionalShaderChannels; } set { m_AdditionalShaderChannels = value; } }
    }

    public class CanvasGroup : Behaviour
    {
        [SerializeField] private float m_Alpha = 1f;

        public float alpha { get { return m_Alpha; } set { m_Alpha = Mathf.Clamp(value, 0f, 1f); } }
    }
}

namespace UnityEngine.UI
{
    public abstract class BaseRaycaster : UIBehaviour { }

    public class GraphicRaycaster : BaseRaycaster { }

    public class ScrollRect : UIBehaviour
    {
        [SerializeField] private RectTransform m_Content;

        public RectTransform content { get { return m_Content; } set { m_Content = value; } }
    }

    /// <summary>Children keep the positions they are given; no layout is computed.</summary>
    public class LayoutGroup : UIBehaviour { }

    public static class LayoutRebuilder
    {
        /// <summary>
        /// Does nothing, whereas Unity recomputes the layout of the root and its children at once.
        /// </summary>
        public static void ForceRebuildLayoutImmediate(RectTransform layoutRoot) { }
    }
}
