/*
 * Covers the visitor using a device. Enter resolves the device from CurChargesUID, plays the
 * upload animation and starts a 1.5 timer. When that timer ends, the device is bound, the fitness
 * animation, model placement, effect and interactive game start, and a use timer runs whose
 * completion moves the visitor to MoveEnd. Exit stops both timers and undoes all of this, releases
 * the device, awards coin or exp and clears the references. Enter expects a ConsumerControl in
 * param[0] and a charges UID already set, which MoveEnter does.
 */
using DG.Tweening;
using UnityEngine;

namespace Consumer
{
    public class FitnessState : ConsumerStateBase
    {
        public override ConsumerStateType StateType { get { return ConsumerStateType.Fitness; } }

        TriggerCompent_WaitToClick triggerCompent_WaitToClick;

        private Quaternion quaternion;
        ConsumerInteractiveGame consumerInteractiveGame;

        private string uploadAnimationTimerKey;

        public override void Enter(params object[] param)
        {
            // `as` yields null when param[0] is not a ConsumerControl.
            consumerControl = param[0] as ConsumerControl;

            triggerCompent_WaitToClick = new TriggerCompent_WaitToClick();
            // 启动游戏 和 动画 互动

            string curActorChargesUID = consumerControl.CurChargesUID;
            string curChapterID = ChapterManager.inst.GetCurChapterID;

            // The lookup writes the device straight into the visitor's deviceControl. On failure
            // no timer starts, so the visitor stays in this state.
            if (!ChargesManager.inst.GetChargesControl(curChapterID, curActorChargesUID,
                out consumerControl.deviceControl))
            {
                Debug.LogErrorFormat("not get duration time ! ChapterManager.inst.GetCurChapterID<{0}>,  uid:<{1}>",
                    curChapterID, curActorChargesUID);
                return;
            }

            // A separate key keeps this short timer apart from the use timer that runs under
            // GetTimerKey.
            uploadAnimationTimerKey = consumerControl.GetTimerKey + "Upload";
            TimeHelper.inst.PlayTime(uploadAnimationTimerKey, 1.5, _curTime => { OnUploadAnimationComplete(); });
            // 激活动画
            consumerControl.ActiveAnimator_UpLoad();
            EventManager.inst.Dispatch("FlushCurDeviceSerplusNumber", null);
        }

        void OnUploadAnimationComplete()
        {
            // Gives the device a back-reference to the visitor now using it.
            consumerControl.deviceControl.consumerControl = consumerControl;

            // 激活动画
            consumerControl.ActiveAnimator_Fitness(consumerControl.deviceControl.GetCurAnimName, true);
            // 播放特效
            consumerControl.ResetPosition_InUseDevice(false);
            consumerControl.ShowDeviceEffect(true);
            
            {
                // A new game component is added on every entry; Exit kills it.
                consumerInteractiveGame = consumerControl.transform.gameObject.AddComponent<ConsumerInteractiveGame>();
                consumerInteractiveGame.Play(consumerControl.AddExp);
            }

            // 定时感应

            TimeHelper.inst.PlayTime(consumerControl.GetTimerKey, SingletonBehaviour<ConsumerManager>.inst.GetCurUseDeviceTime,
                OnUseDeviceComplete,
                false, _curTime => { });
        }

        public override void Exit()
        {
            // Both timers are stopped first so neither callback can fire after the references
            // below are cleared.
            TimeHelper.inst.StopTime(consumerControl.GetTimerKey);
            TimeHelper.inst.StopTime(uploadAnimationTimerKey);
            string orderId;
            consumerControl.Output(out orderId);

            consumerInteractiveGame?.Kill();

            //停止动画
            consumerControl.ActiveAnimator_Fitness(consumerControl.deviceControl.GetCurAnimName, false);
            consumerControl.ResetPosition_InUseDevice(true);
            //关闭特效
            consumerControl.ShowDeviceEffect(false);

            // The device is released and the reward given while deviceControl is still set; the
            // references are cleared only afterwards.
            consumerControl.deviceControl.StopUseDevice();
            consumerControl.AddCoinOrExp();
            //释放行为
            consumerControl.CurChargesUID = null;
            consumerControl.deviceControl = null;
            consumerControl = null;
            
            EventManager.inst.Dispatch("FlushCurDeviceSerplusNumber", null);
        }

        public override void Update()
        {
        }

        public override void RefreshTargetPosition(Vector3 targetPosition, Quaternion targetRotation)
        {
            // 当前阶段不能改变目标点需求是 ——  学员直到在设备区游玩结束后 再 出口离开
        }

        public override void ResetTargetPosition()
        {
            // Warps onto the device position, then reapplies the model's in-device placement.
            Vector3 targetPosition = consumerControl.deviceControl.GetPosition;
            if (!consumerControl.navMeshAgent.Warp(targetPosition))
            {
                Debug.LogError("navMeshAgent.Warp failed!");
            }

            consumerControl?.ResetPosition_InUseDevice(false);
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
        }

        private void OnUseDeviceComplete(object complete)
        {
            // The use timer ending is the only route out of this state shown here.
            consumerControl.TransState(ConsumerStateType.MoveEnd);
        }
    }
}
