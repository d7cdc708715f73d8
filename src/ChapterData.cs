/*
 * A ScriptableObject asset holding chapter layouts. Each ChapterInfo, found by its model id, lists
 * the placed assets, devices and decorations, plus groups of points by PointType. The nested
 * classes are Serializable so the asset can store them. Every lookup is a linear List.Find that
 * returns the first match and signals a miss by returning false with a null out value.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Chapter layouts (Resources/Config/ChapterData), one ChapterInfo per chapter model id such as
/// "chapter:1.1": its model assets, devices, decorations and the points visitors walk to.
/// </summary>
public class ChapterData : ScriptableObject
{
    public enum PointType
    {
        StartDoorPosition,
        EndDoorPosition,
        StartPosition,
        EndPosition,
        QueuePosition,
    }

    [Serializable]
    public class CommonPointData
    {
        public string name;
        public Vector3 position_Root;
        /// <summary>
        /// These defaults give a point an identity rotation and unit scale rather than zero values.
        /// </summary>
        public Quaternion rotation_Root = Quaternion.identity;
        public Vector3 localScale_Root = Vector3.one;
    }

    [Serializable]
    public class PointData
    {
        public PointType type;
        public List<CommonPointData> points = new List<CommonPointData>();

        public Vector3 GetPosition(int index)
        {
            // An index outside points throws.
            return points[index].position_Root;
        }

        public List<Vector3> GetPositionList
        {
            // Each read builds a new list of the positions.
            get { return points.ConvertAll(value => value.position_Root); }
        }

        public List<Quaternion> GetRotationList
        {
            get { return points.ConvertAll(value => value.rotation_Root); }
        }
    }

    /// <summary>
    /// A placed asset: the prefab and where it stands (the first point is its root).
    /// </summary>
    [Serializable]
    public class Object
    {
        public GameObject rootObj;
        public int index;
        public List<CommonPointData> pointDatas = new List<CommonPointData>();

        public CommonPointData GetFirstPointData()
        {
            // Null when the object has no points.
            return pointDatas.Count > 0 ? pointDatas[0] : null;
        }
    }

    [Serializable]
    public class ObjectData
    {
        public string id;
        public string name;
        public DeviceType deviceType;
        public int index;
        public bool isDefaultUnlock;
        public Object assetDate;
    }

    [Serializable]
    public class ChapterInfo
    {
        public string id;
        public List<ObjectData> assetDates = new List<ObjectData>();
        public List<ObjectData> deviceInfos = new List<ObjectData>();
        public List<ObjectData> decorationDatas = new List<ObjectData>();
        public List<PointData> pointDatas = new List<PointData>();

        public bool TryPointData(PointType type, out PointData data)
        {
            // Only the first group of a given type is found, so later duplicates are ignored.
            data = pointDatas.Find(value => value.type == type);
            return data != null;
        }

        public bool TryDeviceItemInfo(string name, out ObjectData data)
        {
            // Matches by name. ChargesManager uses this name as the device id.
            data = deviceInfos.Find(value => value.name == name);
            return data != null;
        }
    }

    public List<ChapterInfo> chapterInfos = new List<ChapterInfo>();

    public bool TryChapterInfo(string chapterModelID, out ChapterInfo info)
    {
        // The first ChapterInfo with this id wins.
        info = chapterInfos.Find(value => value.id == chapterModelID);
        return info != null;
    }
}
