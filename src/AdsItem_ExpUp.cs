/*
 * Experience-boost ad that keeps the base cycle; the base Active and StopActive switch double
 * experience on and off.
 */
using UnityEngine;

[System.Serializable]
public class AdsItem_ExpUp : AdsItemBase
{
    public AdsItem_ExpUp(AdsType type = AdsType.ExpUp) : base(type)
    {
        this.maxActiveTime = 60;
    }

    public override void Kill()
    {
        base.Kill();
    }

    public override void Close(double cdTime)
    {
        base.Close(cdTime);
    }
}
