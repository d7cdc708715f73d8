/*
 * Speed-up ad. While Active, besides the base chapter speed-up it runs an endless DOTween loop
 * that touches the speed-up and shows an emoji every 0.4 s; Close and Kill stop the loop.
 */
using UnityEngine;
using DG.Tweening;

[System.Serializable]
public class AdsItem_SpeedUp : AdsItemBase
{
    #region Òôµµ

    private string GetTimeKey_Effect => "GetTimeKey_Effect:AdsItem_SpeedUp";

    private Tween SpeedUpEffectLoops;
    #endregion

    #region Íâ²¿½Ó¿Ú

        public AdsItem_SpeedUp(AdsType type = AdsType.SpeedUp) : base(type)
        {
            this.maxActiveTime = 60;
        }

        public override void Active(double activeTime)
        {
            // Also checked here so that a negative duration starts no loop.
            if (activeTime < 0)
            {
                return;
            }

            base.Active(activeTime);
            // The tweened value is ignored; the end of each 0.4 s loop triggers the speed-up and
            // the emoji. SetLoops(-1) repeats until Kill.
            SpeedUpEffectLoops = DOTween.To((value) => { }, 0, 0.5f, 0.4f)
            .SetLoops(-1)
            .OnStepComplete(() =>
            {
                SingletonTemplate<ChargesManager>.inst.TouchSpeedUp();
                SingletonTemplate<ChargesManager>.inst.ShowEmoji();
            });
        }

        public override void Kill()
        {
            base.Kill();
            // The loop is paused before it is killed; both calls are skipped when no loop was
            // created.
            SpeedUpEffectLoops?.Pause();
            SpeedUpEffectLoops?.Kill();
        }

        public override void Close(double cdTime)
        {
            base.Close(cdTime);
            SpeedUpEffectLoops?.Pause();
            SpeedUpEffectLoops?.Kill();
        }

    #endregion
}
