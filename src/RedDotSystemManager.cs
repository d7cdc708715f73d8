/*
 * Attaches a RedDotSystemComponent to each UI object named by the system red-dot configs and
 * refreshes those components by red-dot type. Both the config list and the component list are
 * built lazily on first access. GamePlay flushes every type once, then listens for
 * Flush_Red_Dot_UI to flush a single type.
 */
using Config;
using System.Collections.Generic;
using UnityEngine;

public class RedDotSystemManager : SingletonBehaviour<RedDotSystemManager>
{
    public List<RedDotSystemComponent> redDotSystemComponents;
    public List<ConfigRedDotSystem> configs;

    public List<RedDotSystemComponent> GetRedDotSystemComponents
    {
        get
        {
            // The list is built only once, so configs or UI paths that change later are not picked
            // up.
            if (redDotSystemComponents == null)
            {
                redDotSystemComponents = new List<RedDotSystemComponent>();

                for (int i = 0; i < GetConfigs.Count; i++)
                {
                    ConfigRedDotSystem config = GetConfigs[i];

                    if (string.IsNullOrEmpty(config?.targetValue))
                    {
                        Debug.LogErrorFormat("path is null ! config.targetValue index :<{0}>",
                            i);

                        continue;
                    }

                    // A path that is not found under UIManager's root makes comp null through the
                    // null-conditional chain, so that entry is logged and skipped.
                    RedDotSystemComponent comp = UIManager.inst.GetTransform.Find(config?.targetValue)?.gameObject.AddComponent<RedDotSystemComponent>();

                    if (comp == null)
                    {
                        Debug.LogFormat("RedDotSystemComponent is null ! path : <{0}>",
                            config != null ? config.targetValue : null);

                        continue;
                    }

                    redDotSystemComponents.Add(comp.Init(config));
                }
            }
            return redDotSystemComponents;
        }
    }

    public List<ConfigRedDotSystem> GetConfigs
    {
        get
        {
            if (configs == null)
            {
                configs = new List<ConfigRedDotSystem>();
                configs = ConfigRedDotSystem.Lis("system");
            }
            return configs;
        }
    }

    public void Init()
    {
    }

    public void GamePlay()
    {
        foreach (var item in typeof(CommonEnum.RedDotSystemType).GetEnumNames())
        {
            // The names come from the same enum, so this parse always succeeds.
            _ = System.Enum.TryParse(item, out CommonEnum.RedDotSystemType outValue);
            FlushRedDotUI(outValue);
        }
        EventManager.inst.AddListener(CommonEnum.ComEvent.Flush_Red_Dot_UI.ToString(), FlushRedDotUI);
    }

    /// <summary>
    /// The event payload is cast to RedDotSystemType, so anything that dispatches Flush_Red_Dot_UI
    /// must pass a value of that enum.
    /// </summary>
    void FlushRedDotUI(object redDotSystemType)
    {
        for (int i = 0; i < GetRedDotSystemComponents.Count; i++)
        {
            GetRedDotSystemComponents[i].FlushUI((CommonEnum.RedDotSystemType)redDotSystemType);
        }
    }
}
