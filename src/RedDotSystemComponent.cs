/*
 * A red-dot badge bound to one ConfigRedDotSystem entry: Init parses the config's system type and
 * picks the matching control object, and FlushUI, called with a type, shows or hides the badge's
 * GameObject from that control's IsActive state when the type matches its own.
 */
using System;
using Object = UnityEngine.Object;
using TMPro;
using UnityEngine;

public class RedDotSystemComponent : MonoBehaviour
{
    public ConfigRedDotSystem config;// 根据排序字段升序

    /// <summary>
    /// 唯一ID
    /// </summary>
    public string soleID;

    public CommonEnum.RedDotSystemType redDotSystemType;

    public RedDotSystemControl.RedDotSystemBase control;


    public RedDotSystemComponent Init(ConfigRedDotSystem config)
    {
        this.config = config;
        this.soleID = config.soleID;

        // On a parse failure TryParse leaves the enum's zero value, and the error is only logged.
        if (!Enum.TryParse(config.systemType, out redDotSystemType))
        {
            Debug.LogError($"<{config.systemType}> 转化 Enum 失败！");
        }

        // Default, or any type without a case, leaves control unassigned. FlushUI for that type
        // then hides the badge.
        switch (redDotSystemType)
        {
            case CommonEnum.RedDotSystemType.ChapterUnlock:
                control = new RedDotSystemControl.ChapterUnlock();
                break;
            case CommonEnum.RedDotSystemType.Achievement:
                control = new RedDotSystemControl.Achievement();
                break;
            case CommonEnum.RedDotSystemType.ChapterItemLevelUp:
                // 章节道具升级
                control = new RedDotSystemControl.ChapterItemLevelUp();
                break;
            case CommonEnum.RedDotSystemType.Default:
            default:
                break;
        }

        // Returns itself so creation and Init can be chained; visibility is unchanged until
        // FlushUI runs.
        return this;
    }


    public void FlushUI(CommonEnum.RedDotSystemType type)
    {
        // Calls for other types are ignored, so one broadcast refreshes only the badges of that
        // type.
        if (type != redDotSystemType)
        {
            return;
        }

        bool isActive = control != null && control.IsActive;
        // SetActive is called only when visibility actually changes.
        if (gameObject.activeSelf != isActive)
        {
            gameObject.SetActive(isActive);
        }
    }
}
