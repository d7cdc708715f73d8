/*
 * Three chapter attributes built on AttributeBase. Each constructor passes its own
 * CommonEnum.ChapterAttributeType uid and config id to Init, and each Upgrade runs the base
 * upgrade and then reports "uid,value" to the OnUpgrade handler. Item3 also runs the vending
 * machine. Once it is unlocked, it puts a TriggerCompent on the chapter's vending transform, shows
 * the collectable coins, and registers a TimeHelper timer that refreshes them. A tap pays the
 * coins into the chapter. Item4 also passes the current chapter's device-use time to
 * ConsumerManager after upgrading.
 */
using UnityEngine;

namespace Chapter
{
    /// <summary>
    /// 自动贩卖机（场景模型里的 Parent/{chapterID}_soda）：解锁后按时间累计金币，点一下收取。
    /// </summary>
    public class Item3 : AttributeBase
    {
        public Item3(string chapterID, Handler OnUpgrade)
        {
            mT_StatusRecordType = CommonEnum.MT_StatusRecordType.Default;
            int _uid = (int)CommonEnum.ChapterAttributeType.item3;
            string _configID = "item3";
            Init(_uid, chapterID, _configID, OnUpgrade);
        }

        private string GetTimeKey_Vending
        {
            get { return chapterID + "Vending"; }
        }

        /// <summary>
        /// 开始显示贩卖机的产出：每个产出时间基值刷新一次可收取的金币，点击贩卖机收取并重新累计。
        /// </summary>
        public void OnPlayOutput_Vending()
        {
            // A locked machine gets no trigger and no timer. Unlock calls this method again once
            // unlocking is done.
            if (!GetIsUnlock)
            {
                return;
            }
            ChapterControl chapter = SingletonBehaviour<ChapterManager>.inst.GetChapterControlDic[chapterID];
            Transform vending = chapter.GetTransformVending;
            if (!vending)
            {
                Debug.LogErrorFormat("<{0}> 没有找到贩卖机！", chapterID);
                return;
            }
            // An existing TriggerCompent is reused so repeated calls do not stack components. Its
            // callBack is replaced each time.
            TriggerCompent trigger = vending.GetComponent<TriggerCompent>();
            if (!trigger)
            {
                trigger = vending.gameObject.AddComponent<TriggerCompent>();
            }
            // This is called before the first amount is read and again after each collection,
            // before the display is cleared.
            chapter.ActiveVendingDateTime();
            trigger.callBack = param =>
            {
                string coin = GetVendingCoin(chapter);
                if (coin != null)
                {
                    chapter.AddCoin = coin;
                }
                chapter.ActiveVendingDateTime();
                // After collecting, the effect is cleared until the timer refreshes it.
                trigger.ActiveEffect(null);
            };
            trigger.ActiveEffect(GetVendingCoin(chapter));
            // The timer key contains the chapter id, so each chapter has its own timer. Its time
            // value is parsed from VendingOutputTimeBase.
            SingletonBehaviour<TimeHelper>.inst.PlayTime(GetTimeKey_Vending, double.Parse(chapter.VendingOutputTimeBase), param => trigger.ActiveEffect(GetVendingCoin(chapter)), true);
        }

        /// <summary>
        /// 可收取的金币 = 每个时间基值的产出 × 累计时长 / 时间基值；没有则为 null
        /// </summary>
        string GetVendingCoin(ChapterControl chapter)
        {
            // For example, output "50", accumulated time 90 and time base "60" give 50 × 90 / 60 =
            // 75 coins.
            decimal coin = decimal.Parse(chapter.GetVendingOtherValue) * (decimal)chapter.GetVendingOtherValueTime / decimal.Parse(chapter.VendingOutputTimeBase);
            // The amount is rounded down, so 75.9 gives "75". Anything below 1 gives null, and the
            // tap handler then pays nothing.
            return coin >= 1 ? decimal.Floor(coin).ToString() : null;
        }

        public override void Unlock(Handler callBack)
        {
            base.Unlock(callBack);
            // Starts the machine right after unlocking.
            OnPlayOutput_Vending();
        }

        public override void Upgrade(Handler callBack)
        {
            base.Upgrade(callBack);
            if (OnUpgrade != null)
            {
                OnUpgrade(string.Format("{0},{1}", uid, GetOtherValue.value));
            }
        }
    }

    /// <summary>
    /// 设备使用时间的加成（见 ChapterControl.GetOtherValue_UseDeviceTime）
    /// </summary>
    public class Item4 : AttributeBase
    {
        public Item4(string chapterID, Handler OnUpgrade)
        {
            mT_StatusRecordType = CommonEnum.MT_StatusRecordType.Default;
            int _uid = (int)CommonEnum.ChapterAttributeType.item4;
            string _configID = "item4";
            Init(_uid, chapterID, _configID, OnUpgrade);
        }

        public override void Upgrade(Handler callBack)
        {
            base.Upgrade(callBack);
            if (OnUpgrade != null)
            {
                OnUpgrade(string.Format("{0},{1}", uid, GetOtherValue.value));
            }
            // The use time is taken from the current chapter's ChapterControl and passed to
            // ConsumerManager.
            ChapterControl chapter = SingletonBehaviour<ChapterManager>.inst.GetCurChapterControl;
            SingletonBehaviour<ConsumerManager>.inst.SetUseDeviceTime(chapter.GetOtherValue_UseDeviceTime);
        }
    }

    /// <summary>
    /// 贩卖机产出的加成（见 ChapterControl.GetVendingOtherValue）
    /// </summary>
    public class Item5 : AttributeBase
    {
        public Item5(string chapterID, Handler OnUpgrade)
        {
            mT_StatusRecordType = CommonEnum.MT_StatusRecordType.Default;
            int _uid = (int)CommonEnum.ChapterAttributeType.item5;
            string _configID = "item5";
            Init(_uid, chapterID, _configID, OnUpgrade);
        }

        public override void Upgrade(Handler callBack)
        {
            base.Upgrade(callBack);
            if (OnUpgrade != null)
            {
                OnUpgrade(string.Format("{0},{1}", uid, GetOtherValue.value));
            }
        }
    }
}
