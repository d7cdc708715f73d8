using System.Collections.Generic;

/// <summary>
/// String-keyed event bus. Listeners of one name run in the order they were added.
/// </summary>
public class EventManager : SingletonTemplate<EventManager>
{
    private readonly Dictionary<string, List<Handler>> listeners = new Dictionary<string, List<Handler>>();

    public void AddListener(string name, Handler handler)
    {
        if (!listeners.TryGetValue(name, out List<Handler> list))
        {
            list = new List<Handler>();
            listeners.Add(name, list);
        }
        list.Add(handler);
    }

    public void RemoveListener(string name, Handler handler)
    {
        if (listeners.TryGetValue(name, out List<Handler> list))
        {
            list.Remove(handler);
        }
    }

    /// <summary>
    /// A listener added or removed while the event runs takes effect from the next dispatch.
    /// </summary>
    public void Dispatch(string name, object param = null)
    {
        if (listeners.TryGetValue(name, out List<Handler> list))
        {
            foreach (Handler handler in list.ToArray())
            {
                handler(param);
            }
        }
    }

    /// <summary>
    /// Enum keys (CommonEnum.GameEvent) reach the listeners of their name.
    /// </summary>
    public void Dispatch(System.Enum name, object param = null)
    {
        Dispatch(name.ToString(), param);
    }
}
