// Stand-in for UnityEngine.AI navigation (not the real library): agents walk in a straight line to their destination.
using System;
using System.Collections.Generic;

namespace UnityEngine.AI
{
    public enum ObstacleAvoidanceType
    {
        NoObstacleAvoidance, LowQualityObstacleAvoidance, MedQualityObstacleAvoidance, GoodQualityObstacleAvoidance, HighQualityObstacleAvoidance
    }

    /// <summary>Each frame, before LateUpdate: onPreUpdate, then every walking agent takes its step.</summary>
    public static class NavMesh
    {
        public delegate void OnNavMeshPreUpdate();
        public static OnNavMeshPreUpdate onPreUpdate;

        static readonly List<NavMeshAgent> agents = new List<NavMeshAgent>();

        static NavMesh()
        {
            Player.BeforeLateUpdate += Update;
            Player.Resetting += () => agents.Clear();
        }

        internal static void Add(NavMeshAgent agent) { if (!agents.Contains(agent)) agents.Add(agent); }

        static void Update(float deltaTime)
        {
            try { onPreUpdate?.Invoke(); }
            catch (Exception e) { Console.Error.WriteLine(e); }
            agents.RemoveAll(a => a == null);
            foreach (var agent in agents.ToArray()) agent.Step(Time.deltaTime);
        }
    }

    public class NavMeshPath
    {
        public Vector3[] corners { get; internal set; } = new Vector3[0];
    }

    public class NavMeshAgent : Behaviour
    {
        [SerializeField] private float m_Speed = 3.5f;
        [SerializeField] private float m_AngularSpeed = 120f;
        [SerializeField] private float m_Radius = 0.5f;
        [SerializeField] private int m_AgentTypeID;
        [SerializeField] private ObstacleAvoidanceType m_ObstacleAvoidanceType = ObstacleAvoidanceType.HighQualityObstacleAvoidance;
        bool stopped, hasPath;
        Vector3 target;

        public float speed { get { return m_Speed; } set { m_Speed = value; } }
        public float angularSpeed { get { return m_AngularSpeed; } set { m_AngularSpeed = value; } }
        public float radius { get { return m_Radius; } set { m_Radius = value; } }
        public int agentTypeID { get { return m_AgentTypeID; } set { m_AgentTypeID = value; } }
        public ObstacleAvoidanceType obstacleAvoidanceType { get { return m_ObstacleAvoidanceType; } set { m_ObstacleAvoidanceType = value; } }
        public bool isStopped { get { return stopped; } set { stopped = value; } }
        public Vector3 destination { get { return hasPath ? target : transform.position; } set { SetDestination(value); } }
        public float remainingDistance { get { return hasPath ? Vector3.Distance(transform.position, target) : 0f; } }

        public bool SetDestination(Vector3 target)
        {
            if (!isActiveAndEnabled) return false;
            this.target = target;
            hasPath = true;
            NavMesh.Add(this);
            return true;
        }

        /// <summary>A straight path from where the agent stands to the target.</summary>
        public bool CalculatePath(Vector3 targetPosition, NavMeshPath path)
        {
            if (!isActiveAndEnabled) return false;
            // Always a straight two-corner path through any obstacle, whereas Unity plans over the
            // baked navmesh and can find no path.
            path.corners = new[] { transform.position, targetPosition };
            return true;
        }

        /// <summary>Puts the agent at position and drops its path.</summary>
        public bool Warp(Vector3 newPosition)
        {
            // Any position is accepted, whereas Unity's Warp fails when the position is not near
            // the navmesh.
            if (!enabled) return false;
            transform.position = newPosition;
            hasPath = false;
            return true;
        }

        /// <summary>
        /// Walks straight at full speed with no acceleration or avoidance, so radius and
        /// obstacleAvoidanceType have no effect, unlike Unity's agent.
        /// </summary>
        internal void Step(float deltaTime)
        {
            if (!hasPath || stopped || !isActiveAndEnabled) return;
            Vector3 position = transform.position, way = target - position;
            float distance = way.magnitude, step = m_Speed * deltaTime;
            if (distance <= step) { transform.position = target; hasPath = false; }
            else transform.position = position + way * (step / distance);
            // Facing snaps to the walk direction at once, whereas Unity turns the agent at
            // angularSpeed degrees per second.
            if (way.x != 0f || way.z != 0f)
                transform.rotation = Quaternion.Euler(0f, (float)(Math.Atan2(way.x, way.z) * 180.0 / Math.PI), 0f);
        }
    }

    public class NavMeshSurface : MonoBehaviour
    {
        [SerializeField] private int m_AgentTypeID;

        public int agentTypeID { get { return m_AgentTypeID; } set { m_AgentTypeID = value; } }
    }
}
