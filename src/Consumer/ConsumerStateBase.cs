/*
 * Abstract base for consumer states. Each state reports its ConsumerStateType, runs Enter, Update
 * and Exit, and handles its target and queue positions.
 */
using UnityEngine;

namespace Consumer
{
    public abstract class ConsumerStateBase
    {
        public ConsumerControl consumerControl;

        public abstract ConsumerStateType StateType { get; }

        /// <summary>
        /// Enter takes a params array, so each state decides how many arguments it reads and of
        /// what types.
        /// </summary>
        public abstract void Enter(params object[] param);
        public abstract void Update();
        public abstract void Exit();
        public abstract void RefreshTargetPosition(Vector3 targetPosition, Quaternion targetRotation);

        public abstract void ResetTargetPosition();
        public abstract void SetPosition(Vector3 position);
        public abstract void InitQueuePosition();
    }
}
