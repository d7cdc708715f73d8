/*
 * Drives the game's lifecycle: Init loads configs and initialises the other managers in a fixed
 * order, and GamePlay, reached from ActiveSceneChanged among others, creates the shared game
 * camera once, starts chapters and UI, and plays music. Pause, continue and stop only record a
 * state value. It also owns the camera and its controller lookup, a timing helper gated by the
 * distance-test switch, and the focus hook that starts or settles offline earnings.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using DG;

public partial class GameManager : MonoBehaviour
{
    // 层级
    public const int layer_Model = 8;

    // 章节初始id
    public const string initChapterID = "chapter:1";
    private const string gameSceneName = "GameScene";

    private GameState state;
    private GameObject gameCamera;

    public GameObject GetCamera
    {
        get
        {
            return gameCamera;
        }
    }

    public float testTime = 0f;

    public void PlayTestTime(string uid)
    {
        if (GetIsTestDistance)
        {
            // testTime holds the start time here and becomes elapsed seconds after StopTestTime,
            // e.g. start 10.0 and stop 12.5 give 2.5; with isTestDistance false neither call
            // changes it.
            testTime = Time.time;
        }
    }

    public void StopTestTime(string uid)
    {
        if (GetIsTestDistance)
        {
            testTime = Time.time - testTime;
        }
    }

    AuCameraControllerComponent cameraController;

    public AuCameraControllerComponent GetCameraController
    {
        get
        {
            if (!cameraController)
            {
                // Requires GamePlay to have created gameCamera first; the controller is found
                // under the child path GameObject/Camera and then cached.
                cameraController = GetCamera.transform.Find("GameObject/Camera").GetComponent<AuCameraControllerComponent>();
            }
            return cameraController;
        }
    }

    /// <summary>
    /// 网络 计时器 间隔
    /// </summary>
    private const float IntervalUpdateTime_OnCheckNetworkReachable = 1f;

    /// <summary>
    /// 当前调用  U P D A T E 时间
    /// </summary>
    private float curUpdateTime_OnCheckNetworkReachable;

    private bool IsNetworkReachable;

    IntTime intTime;

    private void Update()
    {
    }

    public void Au_OnApplicationFocus(bool isFocus)
    {
        // Losing focus starts the current chapter's offline clock and regaining it settles it, as
        // ChapterManager.SwitchScene does for the chapters left and entered.
        if (isFocus)
        {
            SingletonBehaviour<ChapterManager>.inst.GetCurChapterControl.EndOfflineEarnings(GetCurDateTime);
        }
        else
        {
            SingletonBehaviour<ChapterManager>.inst.GetCurChapterControl.StartOfflineEarnings(GetCurDateTime);
        }
    }

    /// <summary>
    /// 场景切换
    /// </summary>
    public void ActiveSceneChanged(Scene oldScene, Scene newScene)
    {
        // newScene is the newly active scene. Play starts only on entering the game scene.
        if (newScene.name == gameSceneName)
        {
            GamePlay();
        }
    }

    public void AddCoinOrExp()
    {
    }

    /// <summary>
    /// 初始化
    /// </summary>
    public void Init()
    {
        SingletonTemplate<ConfigDataManagerRoot_Au>.inst.LoadAll();
        // State becomes Init here, so the Play guard in GamePlay does not block the first start.
        curGameState = GameState.Init;
        SwitchCurrentGameType(GameType.MainGames);

        SingletonBehaviour<Cultivate.CultivateManager>.inst.Init();
        SingletonTemplate<AuAdsManager>.inst.Init();
        SingletonTemplate<LoadAssetManager>.inst.Init();
        SingletonBehaviour<ChapterManager>.inst.Init();
        SingletonTemplate<ChargesManager>.inst.Init();
        SingletonTemplate<EffectManager>.inst.Init();
        SingletonBehaviour<ConsumerManager>.inst.Init();
        SingletonBehaviour<UIManager>.inst.Init();
        SingletonBehaviour<TaskManager>.inst.Init();
        SingletonBehaviour<GuideManager>.inst.Init();

        // 读取设置
        _ = CurSettingBgSound;
        // Like the line above, these reads are kept for their side effects: the getters load the
        // saved values, and the sound and music ones push them to Voice.
        _ = CurSettingSound;
        _ = CurSettingHaptic;
    }

    /// <summary>
    /// 加载进游戏
    /// </summary>
    public void GamePlay()
    {
        // Repeat calls while already playing return here, so camera, chapters and UI are set up
        // once per entry into Play.
        if (curGameState == GameState.Play)
        {
            return;
        }
        curGameState = GameState.Play;

        // 摄像头
        if (!gameCamera)
        {
            GameObject g = SingletonTemplate<LoadAssetManager>.inst.GetGameCamera;
            // The prefab asset itself is activated before cloning so the instance starts active.
            if (!g.activeSelf)
            {
                g.SetActive(true);
            }

            gameCamera = Instantiate(g);

            // The clone is placed at the origin with unit scale regardless of the prefab's own
            // transform.
            gameCamera.transform.position = Vector3.zero;
            gameCamera.transform.rotation = default(Quaternion);
            gameCamera.transform.localScale = Vector3.one;
        }

        // 加载章节
        {
            SingletonBehaviour<ChapterManager>.inst.PlayGame();
        }

        // 加载UI
        {
            SingletonBehaviour<UIManager>.inst.Play();
        }

        // 引导
        if (SingletonBehaviour<GuideManager>.inst.IsCompleteAllGuide)
        {
            // 广告投放
            SingletonBehaviour<AdsManager>.inst.Init();
        }

        Voice.PlayBgMusic();
    }

    /// <summary>
    /// 游戏暂停
    /// </summary>
    public void GamePause()
    {
        curGameState = GameState.Pause;
    }

    /// <summary>
    /// 游戏继续
    /// </summary>
    public void GameContinue()
    {
        curGameState = GameState.Continue;
    }

    /// <summary>
    /// 游戏停止
    /// </summary>
    public void GameStop()
    {
        curGameState = GameState.Stop;
    }

    /// <summary>
    /// 检查网络是否可达
    /// </summary>
    /// <returns><c>true</c> 可达 , <c>false</c> 不可达.</returns>
    private bool OnCheckNetworkReachable()
    {
        // Reports the network as reachable on every call without checking.
        return true;
    }
}
