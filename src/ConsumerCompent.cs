/*
 * Extends the Animator_Au base with a serialized list that pairs each part Type with a GameObject;
 * Main is the only part type declared.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 学员预制体根上的组件：像 Animator_Au 一样驱动其下所有 Animator，并标出模型的部位（Main 为身体，特效跟着它）。
/// </summary>
public class ConsumerCompent : Animator_Au
{
    public enum Type
    {
        Main,
    }

    [System.Serializable]
    public class Info
    {
        public Type type;
        public GameObject gameObject;
    }

    public List<Info> infos_Root = new List<Info>();
}
