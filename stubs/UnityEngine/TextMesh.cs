// Stand-in for UnityEngine.TextMesh (not the real library): holds its text.
namespace UnityEngine
{
    public class TextMesh : Component
    {
        [SerializeField] private string m_Text = "";

        public string text { get { return m_Text; } set { m_Text = value; } }
    }
}
