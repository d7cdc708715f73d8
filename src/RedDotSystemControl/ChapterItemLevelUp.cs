/*
 * A red-dot rule for the current chapter's attributes: it is active when any unlocked attribute
 * can be upgraded with the player's coins, or any locked attribute can be unlocked at the
 * chapter's level. It stops at the first match and is false otherwise.
 */
using Chapter;
using Config;
using UnityEngine;

namespace RedDotSystemControl
{
    public class ChapterItemLevelUp : RedDotSystemBase
    {
        public override bool IsActive
        {
            get
            {
                // This requires a current chapter control, because GetCoin is read from it right
                // away.
                var control = SingletonBehaviour<ChapterManager>.inst.GetCurChapterControl;
                var userCoin = control.GetCoin;
                foreach (var vari in control.GetAttributeInfoDic)
                {
                    var attribute = vari.Value;
                    var uid = attribute.uid;
                    //纯数值属性判断
                    if (uid == 101 || uid == 102 || uid == 103)
                    {
                        continue;
                    }

                    if (attribute.GetIsUnlock)
                    {
                        if (attribute.GetCanUpgrade(userCoin))
                        {
                            return true;
                        }
                    }
                    else
                    {
                        if (attribute.GetCanUnlock(control.GetLevel))
                        {
                            return true;
                        }
                    }
                }
                return false;
            }
        }
    }
}
