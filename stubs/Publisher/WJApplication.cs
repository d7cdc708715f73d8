// Stand-in for the publisher SDK's application base (not the real SDK): keeps the boot object and reports background/foreground.
using System;
using UnityEngine;

public class WJApplication : MonoBehaviour
{
    public static WJApplication AppInstance { get; private set; }
    public static event Action onApplicationDidEnterBackground;
    public static event Action onApplicationWillEnterForeground;

    void Awake()
    {
        SuperOnAwake();
    }

    protected virtual void SuperOnAwake()
    {
        AppInstance = this;
        DontDestroyOnLoad(gameObject);
    }

    void OnApplicationPause(bool pause)
    {
        if (pause) onApplicationDidEnterBackground?.Invoke();
        else onApplicationWillEnterForeground?.Invoke();
    }
}
