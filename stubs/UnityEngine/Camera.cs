// Stand-in for UnityEngine.Camera (not the real library): holds its settings; nothing is rendered.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        [SerializeField] private float m_OrthographicSize = 5f;
        [SerializeField] private RenderTexture m_TargetTexture;

        public float orthographicSize { get { return m_OrthographicSize; } set { m_OrthographicSize = value; } }
        public RenderTexture targetTexture { get { return m_TargetTexture; } set { m_TargetTexture = value; } }
        public int pixelHeight { get { return m_TargetTexture != null ? m_TargetTexture.height : Screen.height; } }
    }
}
