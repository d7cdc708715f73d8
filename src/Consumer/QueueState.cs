/*
 * Holds a visitor in line while no device is free. Enter registers this state with the chapter's
 * queue and keeps the position it returns, which InitQueuePosition later warps to. The chapter
 * moves the visitor along through RefreshTargetPosition; on arrival the visitor idles, turns, and
 * shows its queue number. Dequeue hides the number and moves the visitor to MoveEnter.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.AI;

namespace Consumer
{
    public class QueueState : ConsumerStateBase
    {
        public override ConsumerStateType StateType { get { return ConsumerStateType.Queue; } }

        private Vector3 targetPosition;
        private Vector3 queuePosition;

        public override void Enter(params object[] param)
        {
            consumerControl = param[0] as ConsumerControl;

            if (consumerControl != null)
            {
                ChapterControl curChapterControl = ChapterManager.inst.GetCurChapterControl;
                // The state itself, not the visitor, is what the queue holds.
                queuePosition =
                    curChapterControl
                        .Enqueue(this);
            }
        }

        public override void Update()
        {
        }

        public override void Exit()
        {
            consumerControl = null;
        }

        public override void RefreshTargetPosition(Vector3 targetPosition, Quaternion targetRotation)
        {
            // An unchanged target is ignored, so repeated refreshes don't restart the walk, replay
            // "run" or replace the arrival handler.
            if (this.targetPosition != targetPosition)
            {
                this.targetPosition = targetPosition;

                if (consumerControl != null)
                {
                    consumerControl.Move(targetPosition, param =>
                    {
                        consumerControl.PlayAnim("idle");
                        consumerControl.transform.rotation = targetRotation;
                        consumerControl.AddShowQueueNumber();
                    });
                }
                else
                {
                    Debug.LogErrorFormat("consumerControl is null !");
                }
            }
        }

        public void Dequeue()
        {
            // The number is removed before the state change, while the visitor reference is still
            // set.
            consumerControl?.RemoveShowQueueNumber();

            consumerControl?.TransState(ConsumerStateType.MoveEnter); // 队伍出列  ，该角色 将在下一帧操作
        }
        
        public override void ResetTargetPosition()
        {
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

        public override void InitQueuePosition()
        {
            if (consumerControl == null)
            {
                Debug.LogError("not actor.navMeshAgent.Warp !! actor is nul ~ ");
                return;
            }

            // Warps straight to the slot given at Enqueue, without walking.
            if (!consumerControl.navMeshAgent.Warp(queuePosition))
            {
                Debug.LogError("not actor.navMeshAgent.Warp !!");
            }
        }
    }
}
