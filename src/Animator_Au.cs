/*
 * Drives a group of child Animators as one: the same controller, trigger, speed or float parameter
 * is applied to every cached Animator, and IsTag reports whether any of them is in a tagged
 * layer-0 state. GetAnimators fills the cache lazily. LoadAnimator rebuilds it, gives each
 * Animator's GameObject an AnimationOnCompelent, and links the one whose name matches this object
 * back to this component. The two CallBack methods invoke onComplete and onUpdate with a null
 * argument when they are set.
 */
using UnityEngine;

public class Animator_Au : MonoBehaviour
{
    public Handler onComplete;
    public Handler onUpdate;

    public string curTriggerName;

    [Header("所有的动画组件")]
    public Animator[] animators;
    /// <summary>
    /// Searches children, inactive ones included, only when the array is null or empty; a non-empty
    /// array set in the Inspector is returned as it is.
    /// </summary>
    public Animator[] GetAnimators
    {
        get
        {
            if (animators == null || animators.Length == 0)
            {
                animators = GetComponentsInChildren<Animator>(true);
            }

            return animators;
        }
    }
    public void CallBack_OnComplete_Au()
    {
        if (onComplete != null)
        {
            onComplete(null);
        }
    }

    public void CallBack_OnUpdate_Au()
    {
        if (onUpdate != null)
        {
            onUpdate(null);
        }
    }

    public void SetRuntimeAnimatorController(RuntimeAnimatorController runtimeAnimatorController)
    {
        if (GetAnimators != null)
        {
            foreach (var item in GetAnimators)
            {
                if(item)
                item.runtimeAnimatorController = runtimeAnimatorController;
            }
        }
    }

    /// <summary>
    /// Records the trigger name, fires it on every cached Animator, and returns false on every
    /// path.
    /// </summary>
    public virtual bool SetTrigger(string value)
    {
        if (curTriggerName != value)
        {
            curTriggerName = value;
        }

        if (GetAnimators != null)
        {
            foreach (var item in GetAnimators)
            {
                item.SetTrigger(value);
            }
        }

        return false;
    }

    public void SetSpeed(float animSpeed)
    {
        if (GetAnimators != null)
        {
            foreach (var item in GetAnimators)
            {
                // Skips destroyed entries and writes speed only when it differs.
                if (item && item.speed != animSpeed)
                {
                    item.speed = animSpeed;
                }
            }
        }
    }

    public bool IsTag(string animName)
    {
        if (GetAnimators != null)
        {
            foreach (var item in GetAnimators)
            {
                if (item.GetCurrentAnimatorStateInfo(0).IsTag(animName))
                {
                    return true;
                }
            }
        }

        return false;
    }

    public virtual void SetFloat(string animatorBlendName, int animType)
    {
        if (GetAnimators != null)
        {
            foreach (var item in GetAnimators)
            {
                item.SetFloat(animatorBlendName, animType);

                // Reads each Animator's current layer-0 state after setting the value: a Baths
                // state restarts from normalized time 0 on every call, a Shower state only when
                // animType is above 1, so 2 restarts it and 1 does not.
                if (item.GetCurrentAnimatorStateInfo(0).IsName("Baths"))
                {
                    item.Play(item.GetCurrentAnimatorStateInfo(0).fullPathHash, 0, 0f);
                }
                else if (item.GetCurrentAnimatorStateInfo(0).IsName("Shower"))
                {
                    if (animType > 1)
                    {
                        item.Play(item.GetCurrentAnimatorStateInfo(0).fullPathHash, 0, 0f);
                    }
                }
            }
        }
    }

    public void SetFloat(string animatorBlendName, float animType)
    {
        if (GetAnimators != null)
        {
            foreach (var item in GetAnimators)
            {
                item.SetFloat(animatorBlendName, animType);
            }
        }
    }

    public void LoadAnimator()
    {
        animators = GetComponentsInChildren<Animator>(true);
        if (animators != null)
        {
            foreach (var item in GetAnimators)
            {
                if (!item.gameObject.GetComponent<AnimationOnCompelent>())
                {
                    item.gameObject.AddComponent<AnimationOnCompelent>();
                }

                // Compares GameObject names, so with several matching children each one gets the
                // back-reference; every other one is set to null.
                if (item.name == name)
                {
                    item.gameObject.GetComponent<AnimationOnCompelent>().animator_Au = this;
                }
                else
                {
                    item.gameObject.GetComponent<AnimationOnCompelent>().animator_Au = null;
                }
            }
        }
    }
}
