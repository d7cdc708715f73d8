using UnityEngine;

/// <summary>
/// 加在每个子 Animator 上（见 Animator_Au.LoadAnimator），把动画事件转给所属的 Animator_Au。
/// </summary>
public class AnimationOnCompelent : MonoBehaviour
{
    public Animator_Au animator_Au;

    /// <summary> 动画事件：播放完 </summary>
    public void OnComplete()
    {
        if (animator_Au)
        {
            animator_Au.CallBack_OnComplete_Au();
        }
    }

    /// <summary> 动画事件：播放中 </summary>
    public void OnUpdate()
    {
        if (animator_Au)
        {
            animator_Au.CallBack_OnUpdate_Au();
        }
    }
}
