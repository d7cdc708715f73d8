/*
 * Starts a newly spawned visitor. Enter starts a test timer, plays "run" and warps to the
 * chapter's start position. It then either reserves an idle device and walks to the start door,
 * moving on to MoveEnter on arrival, or switches to Queue when no device is free.
 * ResetTargetPosition repeats that same choice after first releasing the device it held.
 */
using UnityEngine;
using UnityEngine.AI;

namespace Consumer
{
    public class StartState : ConsumerStateBase
    {
       
        public override ConsumerStateType StateType { get { return ConsumerStateType.Start; } }

        private Vector3 startPosition;
        private Vector3 targetPosition;

        public override void Enter(params object[] param)
        {
            // 新导入的角色
            consumerControl = param[0] as ConsumerControl;
            
            
            if (consumerControl != null)
            {
                // This timer is stopped in MoveEnter.Enter, so it covers the time from spawning
                // until the visitor starts walking to its device.
                GameManager.inst.PlayTestTime(consumerControl.uid);
                consumerControl.PlayAnim("run");
                ChapterControl curChapterControl = ChapterManager.inst.GetCurChapterControl;
                startPosition = curChapterControl.GetStartPosition;
                // The visitor is warped rather than walked to the start point.
                SetPosition(startPosition);
                ChargesControl emptyCharges = ChargesManager.inst.GetIdleControl;
                if (emptyCharges != null)
                {
                    consumerControl.deviceControl = emptyCharges;
                    targetPosition = curChapterControl.GetStartDoorPosition;
                }
                else
                {
                    // With no free device the visitor queues, and nothing is reserved.
                    consumerControl.TransState(ConsumerStateType.Queue);
                    return;
                }


                // The device is reserved here, before the walk, so other visitors cannot take it.
                ChargesManager.inst.UseChargesControl(emptyCharges.soleID);
                targetPosition = ChapterManager.inst.GetCurChapterControl.GetStartDoorPosition;

                consumerControl.Move(targetPosition, isComplete => consumerControl.TransState(ConsumerStateType.MoveEnter));
            }

           
          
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
        /// Releases the device reserved on Enter, then repeats the Enter decision from the
        /// visitor's current position: reserve an idle device (it may be the same one) and walk to
        /// the door, or queue if none is free.
        /// </summary>
        public override void ResetTargetPosition()
        {
            ChapterControl curChapterControl = ChapterManager.inst.GetCurChapterControl;
            // Assumes a device was reserved on Enter; a queued visitor would have none.
            consumerControl.deviceControl.StopUseDevice();
            var emptyCharges = ChargesManager.inst.GetIdleControl;
            if (emptyCharges != null)
            {
                consumerControl.deviceControl = emptyCharges;
                targetPosition = curChapterControl.GetStartDoorPosition;
            }
            else
            {
                consumerControl.TransState(ConsumerStateType.Queue);
                return;
            }

            ChargesManager.inst.UseChargesControl(emptyCharges.soleID);
            targetPosition = ChapterManager.inst.GetCurChapterControl.GetStartDoorPosition;

            // Arrival at the door leads to MoveEnter, which reuses the device assigned above.
            consumerControl.Move(targetPosition, isComplete => consumerControl.TransState(ConsumerStateType.MoveEnter));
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
