/*
 * Plain data holders with no logic. Each row class is a set of public fields, and each container
 * wraps one Dictionary from a string key to its row class. The [Serializable] attribute on every
 * class is what lets BinaryFormatter read them, and BinaryFormatter matches stored data by field
 * name and type. Renaming, retyping or removing a field here therefore stops existing ConfigBin
 * files from loading into it.
 */
using System;
using System.Collections.Generic;

// Rows of the binary config tables in Resources/ConfigBin (read by ConfigDataManagerRoot_Au with
// BinaryFormatter): each container maps a row's id to the row.

[Serializable]
public class t_Actor
{
    public string id;
    public string soleID;
    public string modelName;
    public string unlockCondition;
    public string name;
    public string paramLanguageKey;
}

[Serializable]
public class t_Actor_Container
{
    /// <summary>
    /// BinaryFormatter runs no constructors or field initializers, so after loading, Dict is
    /// whatever the file held; the empty dictionary applies only to containers built with new.
    /// </summary>
    public Dictionary<string, t_Actor> Dict = new Dictionary<string, t_Actor>();
}

[Serializable]
public class t_Level
{
    /// <summary>
    /// Rows of this table carry only their id.
    /// </summary>
    public string id;
}

[Serializable]
public class t_Level_Container
{
    public Dictionary<string, t_Level> Dict = new Dictionary<string, t_Level>();
}

[Serializable]
public class t_CultivateEquipment
{
    public string id;
    public string name;
    public string describe;
    public string iconName;
    public int maxLevel;
    public int unlockBase;
    public float upgradeNeedBase;
    public float upgradeNeedUp;
    /// <summary> "minLevel-maxLevel,modelName;..." </summary>
    public string upgradeModel;
    /// <summary> "chapterLevel,maxLevel;..." </summary>
    public string upgradeCondition;
}

[Serializable]
public class t_CultivateEquipment_Container
{
    public Dictionary<string, t_CultivateEquipment> Dict = new Dictionary<string, t_CultivateEquipment>();
}

[Serializable]
public class t_CultivateProps
{
    public string id;
    public string name;
    public string describe;
    public string iconName;
    public int maxLevel;
    public int unlockBase;
    public float upgradeNeedBase;
    public float upgradeNeedUp;
    /// <summary>
    /// An int here, while t_CultivateEquipment keeps upgradeCondition as a semicolon-separated list
    /// string.
    /// </summary>
    public int upgradeCondition;
}

[Serializable]
public class t_CultivateProps_Container
{
    public Dictionary<string, t_CultivateProps> Dict = new Dictionary<string, t_CultivateProps>();
}

[Serializable]
public class t_CultivateDecoration
{
    public string id;
    public string name;
    public string describe;
    public string iconName;
    public int maxLevel;
    public int unlockBase;
    public float upgradeNeedBase;
    public float upgradeNeedUp;
    public int upgradeCondition;
}

[Serializable]
public class t_CultivateDecoration_Container
{
    public Dictionary<string, t_CultivateDecoration> Dict = new Dictionary<string, t_CultivateDecoration>();
}

[Serializable]
public class t_CultivateWashBathThings
{
    public string id;
    public string name;
    public string describe;
    public string iconName;
    public int buyNeedBase;
    public int maxNumber;
    /// <summary>
    /// Kept as a string, not a number like buyNeedBase.
    /// </summary>
    public string outputExpBase;
    public int upgradeCondition;
    /// <summary> A WashBathThingsAnimType name. </summary>
    public string animationType;
}

[Serializable]
public class t_CultivateWashBathThings_Container
{
    public Dictionary<string, t_CultivateWashBathThings> Dict = new Dictionary<string, t_CultivateWashBathThings>();
}

[Serializable]
public class t_Language
{
    public string id;
    /// <summary>
    /// One field per language, so each row holds both texts side by side.
    /// </summary>
    public string Chinese;
    public string English;
}

[Serializable]
public class t_Language_Container
{
    public Dictionary<string, t_Language> Dict = new Dictionary<string, t_Language>();
}
