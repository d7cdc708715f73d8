// Stand-in for UnityEngine.UI graphics (not the real library): Graphic, Image, RawImage and Text hold their values; nothing is drawn.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public abstract class Graphic : UIBehaviour
    {
        [SerializeField] protected Color m_Color = Color.white;
        [SerializeField] protected Material m_Material;

        public virtual Color color { get { return m_Color; } set { m_Color = value; } }
        public virtual Material material { get { return m_Material; } set { m_Material = value; } }
        public Canvas canvas { get { return gameObject.GetComponentInParent<Canvas>(); } }
        public RectTransform rectTransform { get { return transform as RectTransform; } }

        /// <summary>No mesh is built here, so there is nothing to rebuild.</summary>
        public virtual void SetVerticesDirty() { }
    }

    public abstract class MaskableGraphic : Graphic { }

    public class Image : MaskableGraphic
    {
        [SerializeField] private Sprite m_Sprite;
        [SerializeField] private float m_FillAmount = 1f;

        public Sprite sprite { get { return m_Sprite; } set { m_Sprite = value; } }
        public float fillAmount { get { return m_FillAmount; } set { m_FillAmount = Mathf.Clamp(value, 0f, 1f); } }

        /// <summary>Placeholder sprites have no size, so the rect keeps its own.</summary>
        public void SetNativeSize() { }
    }

    public class RawImage : MaskableGraphic
    {
        [SerializeField] private Texture m_Texture;

        public Texture texture { get { return m_Texture; } set { m_Texture = value; } }
    }

    public class Text : MaskableGraphic
    {
        [SerializeField] protected string m_Text = "";

        public virtual string text { get { return m_Text; } set { m_Text = value ?? ""; } }
    }
}
