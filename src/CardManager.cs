using System.Collections.Generic;
using System.Linq;
using Card;
using UnityEngine;

/// <summary>
/// Draws cards for tokens: one for 80, or GetDrawACardMoreNumber for 720. Each draw picks a
/// ConfigCard row with a chance of its weight over the sum of all weights.
/// </summary>
public class CardManager : SingletonBehaviour<CardManager>
{
    private const string drawOneNeedToken = "80";
    private const string drawMoreNeedToken = "720";

    private List<ConfigCard> configList;

    public int GetDrawACardMoreNumber { get { return 10; } }

    public List<ConfigCard> GetConfigList
    {
        get { return configList ??= ConfigCard.Lis(); }
    }

    public bool DrawACard_One(out CardData cardData, out object failTipParam)
    {
        cardData = null;
        if (!Pay(drawOneNeedToken, out failTipParam))
            return false;
        cardData = new CardData(RandomSoleID());
        cardData.AddNumber(1);
        return true;
    }

    /// <summary>
    /// The same card drawn several times comes back once, with getNumber its count, in the order
    /// first drawn.
    /// </summary>
    public bool DrawACard_More(out List<CardData> cardDatas, out object failTipParam)
    {
        cardDatas = null;
        if (!Pay(drawMoreNeedToken, out failTipParam))
            return false;
        cardDatas = new List<CardData>();
        var soleIDs = Enumerable.Range(0, GetDrawACardMoreNumber).Select(_ => RandomSoleID());
        foreach (var group in soleIDs.GroupBy(soleID => soleID))
        {
            CardData cardData = new CardData(group.Key);
            cardData.AddNumber(group.Count());
            cardDatas.Add(cardData);
        }
        return true;
    }

    /// <summary>
    /// Spends the tokens, or gives the tip text when there are too few.
    /// </summary>
    private bool Pay(string needToken, out object failTipParam)
    {
        failTipParam = null;
        if (!ChapterManager.inst.IsUseToken(needToken))
        {
            failTipParam = ConfigManager.inst.GetLanguage("NotEnoughToken");
            return false;
        }
        ChapterManager.inst.MinusToken(needToken);
        return true;
    }

    private string RandomSoleID()
    {
        int value = Random.Range(0, GetConfigList.Sum(config => config.weight));
        foreach (var config in GetConfigList)
        {
            value -= config.weight;
            if (value < 0)
                return config.soleID;
        }
        return GetConfigList.Last().soleID;
    }
}
