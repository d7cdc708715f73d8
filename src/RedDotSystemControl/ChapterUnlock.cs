/*
 * A red-dot rule across all chapters: it is active when some chapter is unlocked and its
 * construction is complete but its completion reward has not been taken.
 */
using Chapter;
using UnityEngine;
using UnityEngine.UI;

namespace RedDotSystemControl
{
    public class ChapterUnlock : RedDotSystemBase
    {
        public override bool IsActive
        {
            get
            {
                var dic = SingletonBehaviour<ChapterManager>.inst.GetChapterControlDic;
                foreach (var control in dic)
                {
                    if (control.Value.isUnlock && !control.Value.IsGetCompleteReward && control.Value.GetIsCompleteConstruction)
                    {
                        return true;
                    }
                }
                return false;
            }
        }
    }
}
