/*
 * Data holders for pathfinding points: a manager with a list of points and a root transform, and a
 * point recording its transform, index and type.
 */
using System.Collections.Generic;
using UnityEngine;

public class PathfindingManager
{
    public List<PathfindingChildBase> PathfindingChilds;
    public Transform transform;

    public void LoadPathfindings()
    {
    }
}

public class PathfindingChildBase
{
    public Transform transform;
    public Vector3 position;
    public int index;
    public PathfindingType type;

    public PathfindingChildBase(Transform transform, int index, PathfindingType type)
    {
        this.transform = transform;
        // The world position is copied once here and does not follow later moves of the transform.
        this.position = transform.position;
        this.index = index;
        this.type = type;
    }
}
