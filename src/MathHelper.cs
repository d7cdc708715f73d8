using System.Collections.Generic;
using System.Linq;

public static class MathHelper
{
    /// <summary> The value added last (dictionary order), or the default when empty. </summary>
    public static TValue LastDictionary<TKey, TValue>(Dictionary<TKey, TValue> dictionary)
    {
        return dictionary.Count > 0 ? dictionary.Last().Value : default;
    }
}
