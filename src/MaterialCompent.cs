/*
 * Swaps the materials of this object's mesh and skinned-mesh renderers between their shared
 * originals and per-object copies using the "LoadBalancer" shader, and fades the copies in a loop.
 * Renderers, original materials and copies are cached lazily in three lists that share one index
 * order, so entry i of each list belongs to the same renderer. Show activates the object, records
 * the state, stops any running fade, applies the matching material set and restarts the fade only
 * for UIShow. Hide stops the fade and deactivates the object, and OnDestroy frees the copies.
 */
using DG.Tweening;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// 控制当前物体的显示材质状态<para />
/// 用于界面显示切换30装饰物材质
/// </summary>
public class MaterialCompent : MonoBehaviour
{
    /// <summary>
    /// Looping fade started by PlayColorAnimation; stopped before every state change and on Hide so
    /// two fades never run at once.
    /// </summary>
    private Tween colorAnimation;
    /// <summary>
    /// The renderers' sharedMaterial values, in GetRenderers order; ResetMaterial relies on that
    /// order to put each renderer's own material back.
    /// </summary>
    private List<Material> materials_Root;
    /// <summary>
    /// One copy per entry of materials_Root, at the same index, with only the shader swapped.
    /// </summary>
    private List<Material> materials_Alpha;
    private const string shaderName_Alpha = "LBShader/Color";
    private List<Renderer> renderers;
    /// <summary>
    /// Starts as Default, which ResetMaterial treats as leaving the current materials in place.
    /// </summary>
    private DecorationState curState;

    private List<Material> GetMaterials_Root
    {
        get
        {
            // An empty list counts as unbuilt, so an object with no renderers rescans on every
            // read.
            if (materials_Root == null || materials_Root.Count < 1)
            {
                materials_Root = new List<Material>();
                for (int i = 0; i < GetRenderers.Count; i++)
                {
                    materials_Root.Add(GetRenderers[i].sharedMaterial);
                }
            }
            return materials_Root;
        }
    }

    private List<Material> GetMaterials_Alpha
    {
        get
        {
            if (materials_Alpha == null || materials_Alpha.Count < 1)
            {
                materials_Alpha = new List<Material>();
                for (int i = 0; i < GetMaterials_Root.Count; i++)
                {
                    // new Material(source) copies the source's properties, so each copy starts
                    // with its original's textures and colour.
                    materials_Alpha.Add(new Material(GetMaterials_Root[i]) { shader = Shader.Find(shaderName_Alpha) });
                }
            }
            return materials_Alpha;
        }
    }

    /// <summary>
    /// Clears all caches, then rebuilds renderers and originals at once; copies are rebuilt only
    /// when UIShow next reads them.
    /// </summary>
    public void LoadAll()
    {
        materials_Alpha = null;
        renderers = null;
        materials_Root = null;
        _ = GetMaterials_Root;
    }

    private List<Renderer> GetRenderers
    {
        get
        {
            if (renderers == null || renderers.Count < 1)
            {
                renderers = new List<Renderer>();
                Renderer[] all = transform.GetComponentsInChildren<Renderer>(true);
                if (all != null)
                {
                    // Matches exact types, so subclasses of MeshRenderer are left out; inactive
                    // children are included, and any renderer named "RootPosition" is excluded.
                    renderers = all.Where(value =>
                        (value.GetType() == typeof(MeshRenderer) || typeof(SkinnedMeshRenderer) == value.GetType())
                        && value.name != "RootPosition").ToList();
                }
            }
            return renderers;
        }
    }

    private void StopColorAnimation()
    {
        colorAnimation?.Pause();
        colorAnimation?.Kill();
    }

    private void PlayColorAnimation()
    {
        // Alpha goes from opaque white to 0 over 1.5 s with InQuart easing, and the infinite loop
        // count restarts it from white each cycle.
        float duration = 1.5f;
        float endAlpha = 0f;
        colorAnimation = DOTween.ToAlpha(() => Color.white, setColor =>
        {
            foreach (Renderer item in GetRenderers)
            {
                // Writes only when the colour changed, skipping a redundant set on each tween
                // update.
                if (item.material.color != setColor)
                {
                    item.material.color = setColor;
                }
            }
        }, endAlpha, duration).SetEase(Ease.InQuart).SetLoops(-1);
    }

    private void ResetMaterial(DecorationState state)
    {
        // For Default the target stays null and the block below is skipped, so renderers keep
        // whatever is assigned.
        List<Material> target = null;
        switch (state)
        {
            case DecorationState.UIShow:
                target = GetMaterials_Alpha;
                break;
            case DecorationState.Loading:
                target = GetMaterials_Root;
                break;
            case DecorationState.Default:
                break;
        }
        if (GetRenderers != null && target != null)
        {
            for (int i = 0; i < GetRenderers.Count; i++)
            {
                // Compares the shared material, as reading .material would make a copy each time
                // whose name never equals the target's.
                if (GetRenderers[i].sharedMaterial != target[i])
                {
                    GetRenderers[i].material = target[i];
                }
            }
        }
    }

    public void Show(DecorationState state)
    {
        if (!gameObject.activeSelf)
        {
            gameObject.SetActive(true);
        }
        if (curState != state)
        {
            curState = state;
        }
        // Stopping first matters: Show(Loading) after UIShow kills the fade before the originals
        // go back.
        StopColorAnimation();
        ResetMaterial(curState);
        if (curState == DecorationState.UIShow)
        {
            PlayColorAnimation();
        }
    }

    private void OnDestroy()
    {
        // The alpha copies belong to this object alone; the root materials are shared assets.
        for (int i = 0; materials_Alpha != null && i < materials_Alpha.Count; i++)
        {
            Destroy(materials_Alpha[i]);
        }
    }

    public void Hide()
    {
        // Materials are left as they are; the next Show picks the set.
        StopColorAnimation();
        if (gameObject.activeSelf)
        {
            gameObject.SetActive(false);
        }
    }

    public enum DecorationState
    {
        Default = 0,
        UIShow = 1,
        Loading = 2,
    }
}
