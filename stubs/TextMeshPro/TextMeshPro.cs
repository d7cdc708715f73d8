// Stand-in for TextMeshPro (not the real library): a 3D text component that holds its text and alignment.
using UnityEngine;

namespace TMPro
{
    public enum TextAlignmentOptions { TopLeft, CenterGeoAligned }

    public class TextMeshPro : MonoBehaviour
    {
        [SerializeField] private string m_text = "";
        [SerializeField] private TextAlignmentOptions m_textAlignment = TextAlignmentOptions.TopLeft;

        public string text { get { return m_text; } set { m_text = value; } }
        public TextAlignmentOptions alignment { get { return m_textAlignment; } set { m_textAlignment = value; } }
    }
}
