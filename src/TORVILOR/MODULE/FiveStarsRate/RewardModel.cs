/*
 * Holds whether a reward button shows and its close countdown.
 */
namespace TORVILOR.MODULE.FiveStarsRate
{
    public class RewardModel
    {
        // 是否显示按键
        public bool ifButtShow;
        // 显示按键，倒计秒数。
        public int buttCloseCountdown;
    }
}
