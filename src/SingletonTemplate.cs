/// <summary>
/// Plain (non-component) singleton: the first access to inst creates the one instance.
/// </summary>
public class SingletonTemplate<T> where T : class, new()
{
    private static T _inst;

    public static T inst
    {
        get
        {
            if (_inst == null)
            {
                _inst = new T();
            }
            return _inst;
        }
    }
}
