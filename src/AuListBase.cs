/*
 * Serializable keyed base whose Add does nothing unless a subclass overrides it.
 */
using System;

[Serializable]
public class AuListBase   
{
    public string Key;

    public virtual void Add(object value)
    {

    }
    
}
