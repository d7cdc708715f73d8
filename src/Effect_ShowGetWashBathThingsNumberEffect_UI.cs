/*
 * Pulses its own transform with DOTween. Play resets the scale to one and grows it to twice the
 * size over 0.3 seconds, then snaps it back to one. Disabling or destroying the object stops the
 * tween and restores the scale.
 */
using UnityEngine;
using DG.Tweening;

public class Effect_ShowGetWashBathThingsNumberEffect_UI : MonoBehaviour
{
    private Tween effectAnimation;

    /// <summary>
    /// 播放动画
    /// </summary>
    public void Play()
    {
        effectAnimation?.Pause();
        effectAnimation?.Kill();
        this.transform.localScale = Vector3.one;
        effectAnimation = this.transform.DOScale(2f, 0.3f);
        effectAnimation.onComplete = onComplete;
    }

    private void onComplete()
    {
        this.transform.localScale = Vector3.one;
    }

    // 处理自动销毁

    private void OnDisable()
    {
        Kill();
    }

    private void OnDestroy()
    {
        Kill();
    }

    private void Kill()
    {
        effectAnimation?.Pause();
        effectAnimation?.Kill();
        this.transform.localScale = Vector3.one;
    }
}
