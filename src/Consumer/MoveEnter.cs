/*
 * Walks the visitor from the entrance to its device. Enter makes sure a device is assigned, taking
 * an idle one if needed, which is the case when coming from the queue. It reserves that device and
 * records its ID in CurChargesUID for FitnessState to read. Arrival at the device position moves
 * the visitor to Fitness.
 */
using UnityEngine;
using UnityEngine.AI;

namespace Consumer
{
    public class MoveEnter : ConsumerStateBase
    {
        public override ConsumerStateType StateType { get { return ConsumerStateType.MoveEnter; } }

        private Vector3 targetPosition;

        public override void Enter(params object[] param)
        {
            consumerControl = param[0] as ConsumerControl;
            
            // Stops the test timer that StartState.Enter started.
            GameManager.inst.StopTestTime(consumerControl.uid);

            // Visitors coming from the queue have no device yet, so an idle one is taken here.
            if (consumerControl.deviceControl == null)
            {
                consumerControl.deviceControl = ChargesManager.inst.GetIdleControl;
            }

            ChargesManager.inst.UseChargesControl(consumerControl.deviceControl.soleID);
            targetPosition = consumerControl.deviceControl.GetPosition;
            consumerControl.CurChargesUID = consumerControl.deviceControl.soleID;

            consumerControl.Move(targetPosition, isComplete => consumerControl.TransState(ConsumerStateType.Fitness));
            // 学员的目标点是 一个设备区域 游戏阶段

        }
        
        public override void Exit()
        {
            consumerControl = null;
        }

        public override void InitQueuePosition()
        {
        }

        public override void RefreshTargetPosition(Vector3 targetPosition, Quaternion targetRotation)
        {
        }

        /// <summary>
        /// Re-reads the device position, in case the device moved, and walks there again with the
        /// same transition.
        /// </summary>
        public override void ResetTargetPosition()
        {
            targetPosition = consumerControl.deviceControl.GetPosition;
            consumerControl.Move(targetPosition, isComplete => consumerControl.TransState(ConsumerStateType.Fitness));
        }

        public override void SetPosition(Vector3 position)
        {
            if (consumerControl == null)
            {
                Debug.LogError("not actor.navMeshAgent.Warp !! actor is nul ~ ");
                return;
            }

            if (!consumerControl.navMeshAgent.Warp(position))
            {
                Debug.LogError("not actor.navMeshAgent.Warp !!");
            }
        }

        public override void Update()
        {
        }
    }
}
