/*
 * Serializable guide data for the inspector: an asset with separate lists of forced and weak
 * guidance steps, each step carrying a name, an order number, a constraint flag and a UI path.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using static CommonUnity;

[Serializable]
public class GuideInfoScriptableObject:ScriptableObject
{
    public List<GuideChildInfo> infosConstraintGuidance;
    public List<GuideChildInfo> infosWeakGuidance;
}

[Serializable]
public class GuideChildInfo
{
    [HideInInspector]
    public string name;
    /// <summary>
    /// 强制引导否
    /// </summary>
    public bool isConstraint;
    /// <summary>
    /// 序号
    /// </summary>
    public int guiIndex;
    public string uiPath;

    /// <summary>
    /// The constructor leaves uiPath unset, so it stays null until assigned.
    /// </summary>
    public GuideChildInfo(string name,int guiIndex, bool isConstraint )
    {
        this.name = name;
        this.guiIndex = guiIndex;
        this.isConstraint = isConstraint;
    }
}
