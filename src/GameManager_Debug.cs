/*
 * Compile-time debug switches plus the current game type, which also decides whether the game
 * camera is shown: it is active only for MainGames.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using DG;

public partial class GameManager : MonoBehaviour
{
    public const bool isDebug = false;
    public const bool isTestDistance = false;

    private GameType curGameType;

    public bool GetIsTestDistance
    {
        get
        {
            return isTestDistance;
        }
    }

    public bool GetIsDebug
    {
        get
        {
            return isDebug;
        }
    }

    public GameType GetCurrentGameType
    {
        get
        {
            return curGameType;
        }
    }

    /// <summary>
    /// 切换游戏类型
    /// </summary>
    public void SwitchCurrentGameType(GameType type)
    {
        if (GetCurrentGameType != type)
        {
            // The type is stored even when no camera exists yet; a repeat call with the same type
            // returns early, so this method does not toggle the camera later.
            curGameType = type;
            // switch camera active
            if (gameCamera != null)
            {
                bool isActive = type == GameType.MainGames;
                if (gameCamera.activeSelf != isActive)
                {
                    gameCamera.SetActive(isActive);
                }
            }
        }
    }

}
