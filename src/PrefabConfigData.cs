using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Prefab table (Resources/Config/PrefabConfigData and PrefabConfigData_UI): asset name to prefab.
/// </summary>
public class PrefabConfigData : ScriptableObject
{
    [Serializable]
    public class ObjData
    {
        public string name;
        public GameObject prefab;
    }

    public List<ObjData> datas = new List<ObjData>();

    public bool GetData(string name, out ObjData data)
    {
        data = datas.Find(value => value.name == name);
        return data != null;
    }
}
