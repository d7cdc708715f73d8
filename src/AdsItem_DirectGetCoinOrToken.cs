/*
 * Ad that pays coins or tokens once per activation. A weighted roll over the "ads" config list
 * picks the money entry, and that entry's money type decides the kind of reward. A coin reward is
 * the chapter's current output times that entry's multiplier, while a token reward comes from a
 * separate roll over the "diamond" list. Both rolls are cached, so the icon, name and value read
 * before watching match what OnActive pays. ClearRewardValue drops them after payment or close, so
 * the next cycle rolls again.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Config;

[System.Serializable]
public class AdsItem_DirectGetCoinOrToken : AdsItemBase
{
    #region 属性

    private int GetRandomIndexMax(List<ConfigDirectGetCoinOrToken> configList)
    {
        int res = 0;
        foreach(var o in configList)
        {
            // Each probability is truncated to int before summing, so for example 2.7 counts as 2.
            res += (int)o.probabilityValue;
        }
        return res;
    }
    private int RandomIndex(List<ConfigDirectGetCoinOrToken> configList) 
    {
        // Random.Range with int bounds excludes the maximum, so the roll lies in [0, total).
        int random = UnityEngine.Random.Range(0, GetRandomIndexMax(configList));

        // Walks the cumulative weights and returns the first entry whose running total exceeds the
        // roll. Example: with weights 10, 30 and 60 and a roll of 35, the running totals are 10
        // and then 40, so the result is index 1.
        var curRandomCount = 0;
        for(var i = 0; i < configList.Count; i++)
        {
            var item = configList[i];
            curRandomCount += (int)item.probabilityValue;
            if(random < curRandomCount)
            {
                return i;
            }
        }
        // Reached when no running total exceeds the roll, for example when every weight is zero.
        return 0;
    }

    private List<ConfigDirectGetCoinOrToken> configList_Money;
    public List<ConfigDirectGetCoinOrToken> GetConfigList_Money
    {
        get
        {
            if(configList_Money == null)
            {
                configList_Money = new List<ConfigDirectGetCoinOrToken>();
                // The list created on the line above is replaced by the config list.
                configList_Money = ConfigDirectGetCoinOrToken.Lis("ads");
            }
            return configList_Money;
        }
    }

    private ConfigDirectGetCoinOrToken config_Money;
    public ConfigDirectGetCoinOrToken GetCurMoneyInfo
    {
        get
        {
            if(config_Money == null)
            {
                // Rolled once and kept until ClearRewardValue.
                int index = RandomIndex(GetConfigList_Money);
                config_Money = GetConfigList_Money[index];
            }
            return config_Money;
        }
    }

    private ConfigDirectGetCoinOrToken config_Diamond;
    public ConfigDirectGetCoinOrToken GetCurDiamondInfo
    {
        get
        {
            if(config_Diamond == null)
            {
                int index = RandomIndex(GetConfigList_Diamond);
                config_Diamond = GetConfigList_Diamond[index];
            }
            return config_Diamond;
        }
    }

    private List<ConfigDirectGetCoinOrToken> configList_Diamond;
    private List<ConfigDirectGetCoinOrToken> GetConfigList_Diamond
    {
        get
        {
            if(configList_Diamond == null)
            {
                configList_Diamond = new List<ConfigDirectGetCoinOrToken>();
                configList_Diamond = ConfigDirectGetCoinOrToken.Lis("diamond");
            }
            return configList_Diamond;
        }
    }

    public override string GetCurRewardIconName
        {
            get
            {
                string resName = null;
                CommonEnum.MoneyType currentType = GetCurMoneyType;
                switch (currentType)
                {
                    case CommonEnum.MoneyType.Coin:
                        {
                            resName = "icon_jinbi";
                        }
                        break;
                    case CommonEnum.MoneyType.Token:
                        {
                            resName = "icon_zuanshi2";
                        }
                        break;
                }
                return resName;
            }
        }

    public override string GetRewardValue
    {
        get
        {
            string value = null;
            CommonEnum.MoneyType currentType = GetCurMoneyType;
            switch (currentType)
            {
                case CommonEnum.MoneyType.Coin:
                    {
                        // The chapter output is a string. It is parsed as a decimal, scaled by the
                        // rolled entry's multiplier and returned as a string. Example: output
                        // "1500" with multiplier 2 gives "3000"; a failed parse returns "0".
                        value = SingletonBehaviour<ChapterManager>.inst.GetCurChapterControl.GetOutput;
                        if (!decimal.TryParse(value,out var coin))
                        {
                            Debug.LogError("<" + value + "> 转化失败！！！");
                            return "0";
                        }
                        var rewardValue = coin * (decimal)GetCurMoneyInfo.outputTimeValue;
                        value = rewardValue.ToString();
                    }
                    break;
                case CommonEnum.MoneyType.Token:
                    {
                        // The token amount comes from the diamond roll, not from the money roll
                        // that chose the type.
                        value = GetCurDiamondInfo.targetValue.ToString();
                    }
                    break;
            }
            return value;
        }
    }

        public override string GetCurMoneyName => SingletonTemplate<ConfigManager>.inst.GetLanguage(GetCurMoneyInfo.languageKey);

        public CommonEnum.MoneyType GetCurMoneyType
        {
            get
            {
                var moneyType = CommonEnum.MoneyType.Default;
                // On failure, TryParse writes the enum's zero value into moneyType, replacing the
                // initial Default.
                if (!Enum.TryParse(GetCurMoneyInfo.moneyType, out moneyType))
                {
                    Debug.LogError("<" + GetCurMoneyInfo.moneyType + "> 转化enum 失败！");
                }
                return moneyType;
            }
        }

    #endregion

    #region 外部接口

    public AdsItem_DirectGetCoinOrToken(AdsType type = AdsType.DirectGetCoinOrToken) : base(type)
        {
            this.maxActiveTime = 60;
        }

        public override void Kill()
        {
            base.Kill();
        }

        public override void OnActive(double activeTime, Handler callBack)
        {
            // The reward is paid before base.OnActive records the activation. The cached rolls are
            // cleared only afterwards, so the payment uses the same roll the player saw.
            var type = GetCurMoneyType;
            switch (type)
            {
                case CommonEnum.MoneyType.Coin:
                    {
                        SingletonBehaviour<ChapterManager>.inst.GetCurChapterControl.AddCoin = GetRewardValue;
                        SingletonTemplate<EventManager>.inst.Dispatch("ShowRewardCoinEffect", null);
                    }
                    break;
                case CommonEnum.MoneyType.Token:
                    {
                        SingletonBehaviour<ChapterManager>.inst.AddToken(GetRewardValue, CommonEnum.MT_source_GetDiamond.Ads, null, false);
                    }
                    break;
            }
            base.OnActive(activeTime, callBack);
            ClearRewardValue();
        }

        public override void OnClose()
        {
            base.OnClose();
            ClearRewardValue();
        }

        /// <summary>
        /// Dropping the cached entries makes the next read of GetCurMoneyInfo or GetCurDiamondInfo
        /// roll again.
        /// </summary>
        public void ClearRewardValue()
        {
            rewardValue = null;
            config_Money = null;
            config_Diamond = null;
        }

    #endregion
}
