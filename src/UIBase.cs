/*
 * Base for UI panels built from prefabs. The manager calls Init once with the panel's transform
 * and type, then calls Open and Close as the panel is shown and hidden. Open resets the root's
 * local position and scale, grows an optional "_Tsfm_Window" child from zero with a DOTween scale
 * tween, activates the root and notifies the manager. Close removes the type from the manager's
 * open-panel list. It then either shrinks the window child and hides the root when the tween
 * completes, or hides the root at once. Update forwards each frame to the overridable OnUpdate.
 */
using DG.Tweening;
using UnityEngine;

public class UIBase : MonoBehaviour
{
    public GameObject Obj;
    private RectTransform rect;
    /// <summary>
    /// Length in seconds of both the open and the close scale tweens.
    /// </summary>
    public const float duration = 0.2f;

    //弹窗动画的实现
    public Transform PopupAnimationObj;

    public UIBase(GameObject go)
    {
        Obj = go;
    }
    protected UIBase()
    {
    }

    public UIType uiType;
    /// <summary>
    /// Must run before Open or Close. It sets Obj, the type that the manager's list uses, and the
    /// window child that puts Open and Close into animated mode; without a "_Tsfm_Window" child,
    /// PopupAnimationObj stays null.
    /// </summary>
    public virtual void Init(Transform transform, UIType uiType)
    {
        Obj = transform.gameObject;
        rect = transform.GetComponent<RectTransform>();
        this.uiType = uiType;
        if (transform.Find("_Tsfm_Window"))
        {
            PopupAnimationObj = transform.Find("_Tsfm_Window");
        }
    }
    public virtual void Open(object param)
    {
        if (Obj != null)
        {
            if (Obj.transform.localPosition != Vector3.zero)
            {
                Obj.transform.localPosition = Vector3.zero;
            }
            if (Obj.transform.localScale != Vector3.one)
            {
                Obj.transform.localScale = Vector3.one;
            }
            if (PopupAnimationObj)
            {
                // Starting from zero scale makes the tween grow the window from nothing to full
                // size over duration.
                PopupAnimationObj.transform.localScale = Vector3.zero;
                PlayPopupAnimation(true, PopupAnimationObj);
            }
            if (!Obj.activeSelf)
            {
                Obj.SetActive(true);
            }
            UIManager.inst.SetTopObjHierarchy(uiType, true);
        }
    }
    public virtual void Close()
    {
        // A failed removal, when the type is not in the list, is only logged, and hiding still
        // goes ahead.
        if (!UIManager.inst.GetUITypeQueue.Remove(uiType))
        {
            Debug.LogFormat("GetUITypeQueue 移除 <{0}> 失败！", uiType);
        }
        // With a window child, the root stays active until the shrink tween completes; without
        // one, it is hidden immediately.
        if (PopupAnimationObj)
        {
            PlayPopupAnimation(false, PopupAnimationObj);
        }
        else
        {
            HideWindows();
        }
        if (uiType != UIType.UILoading
            && uiType != UIType.UIGuide)
        {
            if (AbTest.IsOn)
            {
                _ = AbTest.GetTestType;
            }
        }
    }
    public virtual void OnUpdate()
    { }

    private void Update()
    {
        OnUpdate();
    }

    /// <summary>
    /// Reached directly from Close, or from the close tween's completion callback.
    /// </summary>
    private void HideWindows()
    {
        if (Obj)
        {
            if (Obj.gameObject.activeSelf)
            {
                Obj.gameObject.SetActive(false);
            }

            UIManager.inst.SetTopObjHierarchy(uiType, false);
        }
    }
    public void PlayPopupAnimation(bool isOpen, Transform targetTransform)
    {
        // A tween still running from the last open or close is killed first, so a close's
        // completion cannot hide the window opened again within the duration.
        targetTransform.DOKill();
        Tween cacheDoScale;
        if (isOpen)
        {
            cacheDoScale = targetTransform.DOScale(1, duration);
            // On completion the finished tween is killed; opening does nothing more.
            cacheDoScale.onComplete = delegate ()
            {
                cacheDoScale.Kill(false);
            };
        }
        else
        {
            cacheDoScale = targetTransform.DOScale(0, duration);
            cacheDoScale.onComplete = delegate ()
            {
                cacheDoScale.Kill(false);
                // Hiding waits for the shrink to finish, so the window visibly closes before the
                // root deactivates.
                HideWindows();
            };
        }
        cacheDoScale.Play();
    }
}
