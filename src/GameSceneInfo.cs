/*
 * Serializable record pairing a scene ID with a name.
 */
using UnityEngine;

[System.Serializable]
public class GameSceneInfo
{
    public string SceneID;
    public string Name;
}
