/*
 * Singleton holding a lazily created list of GameSceneInfo entries; both the getter and Init
 * create the list if it is still null.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameInfoManager : SingletonTemplate<GameInfoManager>
{
    List<GameSceneInfo> sceneInfos;
    public List<GameSceneInfo> GetSceneInfos
    {
        get
        {
            if (sceneInfos == null)
            {
                sceneInfos = new List<GameSceneInfo>();
            }
            return sceneInfos;
        }
    }

    public void Init()
    {
        if (sceneInfos == null)
        {
            sceneInfos = new List<GameSceneInfo>();
        }
    }
}
