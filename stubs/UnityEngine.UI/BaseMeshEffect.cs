// Stand-in for UnityEngine.UI mesh effects (not the real library): a vertex list that effects can read and rewrite.
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public struct UIVertex
    {
        public Vector3 position;
        public Vector3 normal;
        public Vector4 tangent;
        public Vector2 uv0;
        public Vector2 uv1;
        public Vector2 uv2;
        public Vector2 uv3;
    }
}

namespace UnityEngine.UI
{
    /// <summary>A triangle list of UI vertices.</summary>
    public class VertexHelper
    {
        readonly List<UIVertex> vertices = new List<UIVertex>();

        public void Clear() { vertices.Clear(); }
        public void GetUIVertexStream(List<UIVertex> stream) { stream.Clear(); stream.AddRange(vertices); }
        public void AddUIVertexTriangleStream(List<UIVertex> verts) { vertices.AddRange(verts); }
    }

    public abstract class BaseMeshEffect : UIBehaviour
    {
        Graphic m_Graphic;

        public Graphic graphic { get { if (m_Graphic == null) m_Graphic = GetComponent<Graphic>(); return m_Graphic; } }

        public abstract void ModifyMesh(VertexHelper vh);
    }
}
