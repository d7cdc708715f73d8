/*
 * Takes the visitor out of the scene. Enter asks the chapter to dequeue, then walks to the end
 * door; on arrival the agent walks to the first end position, and reaching it calls Exit. Exit
 * removes the visitor from ConsumerManager by uid.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using UnityEngine.AI;

namespace Consumer
{
    public class MoveEnd : ConsumerStateBase
    {
        public override ConsumerStateType StateType { get { return ConsumerStateType.MoveEnd; } }

        private int positionIndex;

        public override void Enter(params object[] param)
        {
            consumerControl = param[0] as ConsumerControl;


            ChapterControl curChapterControl = ChapterManager.inst.GetCurChapterControl;
            // Dequeue runs as soon as this visitor starts leaving, before the walk to the door
            // begins.
            curChapterControl.Dequeue();
            
            Vector3 endDoorPosition = curChapterControl.GetEndDoorPosition;
            consumerControl.Move(endDoorPosition, OnComplete);
        }

        void OnComplete(object param)
        {
            // Restores high-quality avoidance before the final walk.
            consumerControl.navMeshAgent.obstacleAvoidanceType = ObstacleAvoidanceType.HighQualityObstacleAvoidance;
            List<Vector3> endPositions = ChapterManager.inst.GetCurChapterControl.GetEndPositions;
            // The last leg uses only the first end position.
            consumerControl.Move(endPositions[0], isComplete =>
            {
                // 成为 待离开状态
                Exit();    
            });
        }

        public override void Exit()
        {
            // The uid is read before the reference is cleared, because removal is by uid.
            string curId = consumerControl.uid;
            consumerControl = null;
            ConsumerManager.inst.RemoveConsumerState(curId);
        }

        public override void Update()
        {
        }

        public override void RefreshTargetPosition(Vector3 targetPosition, Quaternion targetRotation)
        {
            // A redirected walk still ends in Exit on arrival.
            consumerControl.Move(targetPosition, isComplete =>
            {
                Exit();
            });
        }

        public override void ResetTargetPosition()
        {
            List<Vector3> list = ChapterManager.inst.GetCurChapterControl.GetEndPositions;
            // A null list leaves the visitor where it is; First throws on an empty list.
            if (list != null)
            {
                consumerControl?.Move(list.First(), isComplete => { Exit(); });
            }
        }

        public override void SetPosition(Vector3 position)
        {
        }

        public override void InitQueuePosition()
        {
        }
    }
}
