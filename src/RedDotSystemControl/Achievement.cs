/*
 * A red-dot rule for achievements: it is active when any achievement can give its reward and is
 * not yet complete. It stops at the first such achievement and is false when none match or the
 * dictionary is empty.
 */
namespace RedDotSystemControl
{
    public class Achievement : RedDotSystemBase
    {
        public override bool IsActive
        {
            get
            {
                var dic = SingletonBehaviour<AchievementManager>.inst.GetAchievementControlDic;
                foreach (var vari in dic)
                {
                    var control = vari.Value;
                    if (control.IsCanGetReward && !control.IsComplete)
                    {
                        return true;
                    }
                }
                return false;
            }
        }
    }
}
