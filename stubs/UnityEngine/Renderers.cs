// Stand-in for the Unity renderers (not the real library): they hold their materials and sprite; nothing is drawn.
namespace UnityEngine
{
    public class Renderer : Component
    {
        [SerializeField] private Material m_Material;
        Material instance;

        public Material sharedMaterial { get { return m_Material; } set { m_Material = value; instance = null; } }

        /// <summary>The renderer's own copy of its shared material, made on first use.</summary>
        public Material material
        {
            get
            {
                if (instance == null && m_Material != null)
                {
                    instance = new Material(m_Material);
                    instance.name = m_Material.name + " (Instance)";
                    m_Material = instance;
                }
                return instance;
            }
            set { m_Material = instance = value; }
        }

        /// <summary>No mesh: an empty box at the object's position.</summary>
        public Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
    }

    public class MeshRenderer : Renderer { }

    public class SkinnedMeshRenderer : Renderer { }

    public class SpriteRenderer : Renderer
    {
        [SerializeField] private Sprite m_Sprite;

        public Sprite sprite { get { return m_Sprite; } set { m_Sprite = value; } }
    }
}
