/*
 * Plays the particle systems assigned in the inspector, or sets a "_Fill" float on the material of
 * the child sprite at Parent/Bg/Fill.
 */
using UnityEngine;


public class EffectControl_MonoBehaviour : MonoBehaviour
{

    public ParticleSystem[] effectParticle;

    private const string fillMaterialPath = "Parent/Bg/Fill";
    private Material fillMaterial;
    public void Show()
    {
        if (effectParticle != null)
        {
            foreach (ParticleSystem item in effectParticle)
            {
                item.Play();
            }
        }

    }
    public void Show(string type)
    {
        if (effectParticle != null)
        {
            foreach (ParticleSystem item in effectParticle)
            {
                item.Play();
            }
        }

    }

    public Material GetMaterial
    {
        get
        {
            // The material is looked up once and then cached; if the child path is missing, null
            // is returned.
            if (!fillMaterial && transform.Find(fillMaterialPath))
            {
                // Renderer.material gives this renderer its own material instance, so fill changes
                // affect only this object.
                fillMaterial = transform.Find(fillMaterialPath).GetComponent<SpriteRenderer>().material;
            }
            return fillMaterial;
        }
    }
    public void Show(float fill)
    {
        GetMaterial.SetFloat("_Fill", fill);
    }
}
