/*
 * A mesh effect that grows every UI triangle outward by an outline width and packs the outline
 * settings into extra vertex channels for the outline shader. Awake makes sure the graphic uses
 * that shader and that the canvas passes the extra channels through, then marks the vertices
 * dirty. ModifyMesh expands the mesh into a triangle list in a shared static buffer, rewrites each
 * triangle's positions and UVs, and rebuilds the mesh from it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


namespace TooSimpleFramework.UI
{
  public class OutlineEx : BaseMeshEffect
  {
    protected override void Awake()
    {
      base.Awake();
      if (graphic)
      {
        // A material whose shader is not the outline shader loaded below is replaced, so any
        // custom material set on the graphic is discarded here.
        if (graphic.material == null || graphic.material.shader.name != "TSF Shaders/UI/OutlineEx")
        {
          Shader shader = Shader.Find("TSF Shaders/UI/OutlineEx");
          graphic.material = new Material(shader);
        }
        if (graphic.canvas)
        {
          // The canvas drops uv1, uv2, uv3, normal and tangent unless their channels are enabled,
          // and the processed vertices carry data in all five.
          var channels = graphic.canvas.additionalShaderChannels;
          var flag1 = AdditionalCanvasShaderChannels.TexCoord1;
          var flag2 = AdditionalCanvasShaderChannels.TexCoord2;
          var flag3 = AdditionalCanvasShaderChannels.TexCoord3;
          var flag4 = AdditionalCanvasShaderChannels.Normal;
          var flag5 = AdditionalCanvasShaderChannels.Tangent;

          if ((channels & flag1) != flag1) graphic.canvas.additionalShaderChannels |= flag1;
          if ((channels & flag2) != flag2) graphic.canvas.additionalShaderChannels |= flag2;
          if ((channels & flag3) != flag3) graphic.canvas.additionalShaderChannels |= flag3;
          if ((channels & flag4) != flag4) graphic.canvas.additionalShaderChannels |= flag4;
          if ((channels & flag5) != flag5) graphic.canvas.additionalShaderChannels |= flag5;
        }
        // Marking the vertices dirty makes ModifyMesh run with the new material and channels.
        _Refresh();
      }
    }

    private void _Refresh()
    {
      graphic.SetVerticesDirty();
    }

    public override void ModifyMesh(VertexHelper vh)
    {
      // The triangle-list form gives three vertices per triangle with no shared indices, so each
      // triangle can be grown independently.
      vh.GetUIVertexStream(m_VetexList);
      _ProcessVertices();
      vh.Clear();
      vh.AddUIVertexTriangleStream(m_VetexList);
    }

    private void _ProcessVertices()
    {
      // Walks whole triangles. An empty list gives max -3 and no iterations, and a trailing
      // partial triangle is skipped.
      for (int index = 0, max = m_VetexList.Count - 3; index <= max; index += 3)
      {
        var v1 = m_VetexList[index];
        var v2 = m_VetexList[index + 1];
        var v3 = m_VetexList[index + 2];


        float minX = _Min(v1.position.x, v2.position.x, v3.position.x);
        float minY = _Min(v1.position.y, v2.position.y, v3.position.y);
        float maxX = _Max(v1.position.x, v2.position.x, v3.position.x);
        float maxY = _Max(v1.position.y, v2.position.y, v3.position.y);
        var posCenter = new Vector2(minX + maxX, minY + maxY) * 0.5f;

        Vector2 triangleToUse1;
        Vector2 triangleToUse2;

        Vector2 uvToUse1;
        Vector2 uvToUse2;


        Vector2 p1 = v1.position;
        Vector2 p2 = v2.position;
        Vector2 p3 = v3.position;
        // The edge more aligned with the x axis, judged by its absolute cosine with it, becomes
        // the x direction and the other edge the y direction. Each comes with its matching UV
        // delta, so UV shifts follow the sprite's orientation.
        if (Mathf.Abs(Vector2.Dot((p2 - p1).normalized, Vector2.right)) >
          Mathf.Abs(Vector2.Dot((p3 - p2).normalized, Vector2.right)))
        {
          triangleToUse1 = p2 - p1;
          triangleToUse2 = p3 - p2;

          uvToUse1 = v2.uv0 - v1.uv0;
          uvToUse2 = v3.uv0 - v2.uv0;
        }
        else
        {
          triangleToUse1 = p3 - p2;
          triangleToUse2 = p2 - p1;

          uvToUse1 = v3.uv0 - v2.uv0;
          uvToUse2 = v2.uv0 - v1.uv0;
        }

        // Original UV bounds of the triangle, stored in uv1 and uv2 of all three vertices.
        Vector2 uvOriginMin = _Min(v1.uv0, v2.uv0, v3.uv0);
        Vector2 uvOriginMax = _Max(v1.uv0, v2.uv0, v3.uv0);

        // Outline color r and g go to uv3, b and a to tangent z and w, and the width to normal z.
        Vector2 shadowOffset = new Vector2(OutlineColor.r, OutlineColor.g);
        Vector4 shadowColor = new Vector4(0, 0, OutlineColor.b, OutlineColor.a);
        Vector3 normalToUse = new Vector3(0, 0, OutlineWidth);

        v1 = _SetNewPosAndUV(v1, OutlineWidth, posCenter, triangleToUse1, triangleToUse2, uvToUse1, uvToUse2, uvOriginMin, uvOriginMax);
        v1.uv3 = shadowOffset;
        v1.tangent = shadowColor;
        v1.normal = normalToUse;

        v2 = _SetNewPosAndUV(v2, OutlineWidth, posCenter, triangleToUse1, triangleToUse2, uvToUse1, uvToUse2, uvOriginMin, uvOriginMax);
        v2.uv3 = shadowOffset;
        v2.tangent = shadowColor;
        v2.normal = normalToUse;

        v3 = _SetNewPosAndUV(v3, OutlineWidth, posCenter, triangleToUse1, triangleToUse2, uvToUse1, uvToUse2, uvOriginMin, uvOriginMax);
        v3.uv3 = shadowOffset;
        v3.tangent = shadowColor;
        v3.normal = normalToUse;

        m_VetexList[index] = v1;
        m_VetexList[index + 1] = v2;
        m_VetexList[index + 2] = v3;
      }
    }

    private static UIVertex _SetNewPosAndUV(UIVertex pVertex, int pOutLineWidth, Vector2 pPosCenter, Vector2 pTriangleX, Vector2 pTriangleY, Vector2 pUVX, Vector2 pUVY, Vector2 pUVOriginMin, Vector2 pUVOriginMax)
    {
      var pos = pVertex.position;
      // Each vertex moves by the width on each axis, away from the triangle's bounding-box center;
      // for example, width 2 moves a top-right vertex by (+2, +2).
      int sideX = pos.x > pPosCenter.x ? pOutLineWidth : -pOutLineWidth;
      int sideY = pos.y > pPosCenter.y ? pOutLineWidth : -pOutLineWidth;

      pos.x += sideX;
      pos.y += sideY;
      pVertex.position = pos;

      Vector2 uv = pVertex.uv0;
      // UV moves by the edge's UV change per unit of edge length, times the offset, with the sign
      // flipped for an edge pointing left or down, so the texture stays aligned with the moved
      // position. Example: an edge 10 units long spanning 0.1 in u, with width 2, shifts u by
      // 0.02.
      uv += pUVX / pTriangleX.magnitude * sideX * (Vector2.Dot(pTriangleX, Vector2.right) > 0 ? 1 : -1);
      uv += pUVY / pTriangleY.magnitude * sideY * (Vector2.Dot(pTriangleY, Vector2.up) > 0 ? 1 : -1);
      pVertex.uv0 = uv;

      pVertex.uv1 = pUVOriginMin;
      pVertex.uv2 = pUVOriginMax;

      return pVertex;
    }

    private static float _Min(float pA, float pB, float pC)
    {
      return Mathf.Min(Mathf.Min(pA, pB), pC);
    }

    private static float _Max(float pA, float pB, float pC)
    {
      return Mathf.Max(Mathf.Max(pA, pB), pC);
    }

    private static Vector2 _Min(Vector2 pA, Vector2 pB, Vector2 pC)
    {
      return new Vector2(_Min(pA.x, pB.x, pC.x), _Min(pA.y, pB.y, pC.y));
    }

    private static Vector2 _Max(Vector2 pA, Vector2 pB, Vector2 pC)
    {
      return new Vector2(_Max(pA.x, pB.x, pC.x), _Max(pA.y, pB.y, pC.y));
    }

    /// <summary>
    /// Outline size in mesh units, which is also the per-axis vertex offset.
    /// </summary>
    [Range(0, 6)]
    public int OutlineWidth;

    public Color OutlineColor = Color.white;
    /// <summary>
    /// Shared by all instances and overwritten on every ModifyMesh call.
    /// </summary>
    private static List<UIVertex> m_VetexList = new List<UIVertex>();
  }
}
