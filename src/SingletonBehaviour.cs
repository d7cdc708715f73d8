using UnityEngine;

/// <summary>
/// Component singleton: the first access to inst creates a GameObject named after the type that
/// persists across scene loads and carries the component.
/// </summary>
public class SingletonBehaviour<T> : MonoBehaviour where T : SingletonBehaviour<T>
{
    private static T _inst;

    public static T inst
    {
        get
        {
            if (_inst == null)
            {
                GameObject g = new GameObject(typeof(T).Name);
                DontDestroyOnLoad(g);
                _inst = g.AddComponent<T>();
            }
            return _inst;
        }
    }
}
