/*
 * Serializable data holder for an object's sole id, config id, unlock flag, name and Transform.
 */
using UnityEngine;
[System.Serializable]
public class CommonObjectBase
{
    /// <summary>
    /// 唯一Id RecordData
    /// </summary>
    public string soleID;
    public string configID;
    public bool isUnlock;

    public string name;
   public Transform transform;

}
