/*
 * Drives one visitor character: it binds a scene object, sets up a NavMeshAgent, and walks the
 * character to single targets or through waypoint lists. Arrival is detected in a NavMesh
 * pre-update hook, which then calls the stored completion handler. Subclasses fill actorStateDic
 * in InitState and pick a first state in InitCurState; the current state object receives per-frame
 * updates and position reset requests. Animation, speed and device-use timers go to
 * consumerCompent, deviceControl and TimeHelper, keyed by GetTimerKey. Awake must run before
 * moving or animating, because it creates the agent and finds the component; Kill unsubscribes the
 * hook and clears the references.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.AI;

namespace Consumer
{
    public abstract class ConsumerStateControl : CommonObjectBase
    {
        /// <summary>
        /// Also the default timer key (see GetTimerKey), so it must be set before any TimeHelper
        /// call made through this object.
        /// </summary>
        public string uid;
        /// <summary>
        /// Device the visitor is assigned to. SetMoveSpeed, ActiveAnimator_Fitness and
        /// ResetPosition_InUseDevice read it, and the last one dereferences it without a null
        /// check.
        /// </summary>
        public ChargesControl deviceControl;
        /// <summary>
        /// Set by Move and cleared on arrival or by Kill. The arrival check only runs while it is
        /// true, and ResetPosition(Vector3, Quaternion) uses it to choose between letting the state
        /// redirect the walk and warping directly.
        /// </summary>
        public bool isMoving = false;
        public Vector3 pos;
        public ConsumerStateType stateType;
        [HideInInspector]
        public ConsumerCompent consumerCompent;

        /// <summary>
        /// Last trigger name sent, so PlayAnim can skip re-sending the same one.
        /// </summary>
        private string curAnimation;
        public NavMeshAgent navMeshAgent = null;
        /// <summary>
        /// Handler for the current walk. It is called once, with null, on arrival, and each
        /// accepted Move replaces it.
        /// </summary>
        public Handler moveComplete = null;
        public Dictionary<ConsumerStateType, ConsumerStateBase> actorStateDic = new Dictionary<ConsumerStateType, ConsumerStateBase>();

        private string chargesUID = null;
        public string dateTimeKey = null;

        /// <summary>
        /// Target of the last accepted Move. Arrival is measured against it on the horizontal plane
        /// only.
        /// </summary>
        private Vector3 destination;

        private ConstraintPosition _modelConstraintPosition;
        protected abstract void InitState();
        protected abstract void InitCurState();

        /// <summary>
        /// Running total of path lengths, added to only while the distance test flag is on. Nothing
        /// in this class resets it.
        /// </summary>
        private float calculatedPathLength = 0;

        public ConsumerStateBase CurState { get; set; }

        /// <summary>
        /// Final handler for a waypoint-list Move, called after the last waypoint is reached.
        /// </summary>
        private Handler completeCache;

        List<Vector3> targetPositions;

        /// <summary>
        /// Index into targetPositions of the waypoint currently being walked to.
        /// </summary>
        int curTargetPositionIndex = 0;

        private int curAgentTypeID = 1;

        public void AddCoinOrExp()
        {
            GameManager.inst.AddCoinOrExp();
        }

        public string CurChargesUID
        {
            get { return chargesUID; }
            set { chargesUID = value; }
        }

        /// <summary>
        /// Lazily gets the ConstraintPosition on the child named "Model", reusing an existing one
        /// or adding one, then caches it. The Unity bool check makes a destroyed component trigger
        /// a fresh lookup.
        /// </summary>
        private ConstraintPosition GetModelConstraintPosition
        {
            get
            {
                if (!_modelConstraintPosition)
                {
                    Transform model = transform.Find("Model");
                    if (model.gameObject.GetComponent<ConstraintPosition>())
                    {
                        _modelConstraintPosition = model.gameObject.GetComponent<ConstraintPosition>();
                    }
                    else
                    {
                        _modelConstraintPosition = model.gameObject.AddComponent<ConstraintPosition>();
                    }
                }

                return _modelConstraintPosition;
            }
        }

        /// <summary>
        /// 将实物 绑定到 控制器上
        /// </summary>
        /// <param name="transform">Transform.</param>
        /// <param name="isInit">If set to <c>true</c> is init.</param>
        public void Awake(Transform transform, bool isInit)
        {
            // A missing transform logs and returns before the hook is subscribed or the agent is
            // created.
            if (!transform)
            {
                Debug.LogErrorFormat("<{0}> is null !!", name);
                return;
            }

            this.transform = transform;
            isMoving = false;

            // Arrival detection depends on this subscription; Kill removes it.
            NavMesh.onPreUpdate += OnNavMeshPreUpdate;

            consumerCompent = transform.GetComponent<ConsumerCompent>();

            //这里换动作
            string curChapterID = ChapterManager.inst.GetCurChapterID;
            // Colons in the chapter ID are swapped for underscores to form the Resources path, so
            // chapter "a:b" loads "Animator/anim_actor_a_b".
            curChapterID = curChapterID.Replace(":", "_");
            RuntimeAnimatorController runtimeAnimatorControllerParent = Resources.Load<RuntimeAnimatorController>("Animator/anim_actor_" + curChapterID);
            consumerCompent.SetRuntimeAnimatorController(runtimeAnimatorControllerParent);

            // Reuses an agent already on the object instead of adding a second one.
            if (transform.GetComponent<NavMeshAgent>())
            {
                navMeshAgent = transform.GetComponent<NavMeshAgent>();
            }
            else
            {
                navMeshAgent = transform.gameObject.AddComponent<NavMeshAgent>();
            }
            SetAgentType(ChapterManager.inst.CurAgentTypeID);
            
            navMeshAgent.angularSpeed = 360;
            // The agent starts stopped so it stays put until Move unstops it.
            navMeshAgent.isStopped = true;
            navMeshAgent.radius = 0.3f;
            navMeshAgent.obstacleAvoidanceType = ObstacleAvoidanceType.HighQualityObstacleAvoidance;

            // States are built first so that InitCurState, skipped when isInit is true, can pick
            // one from actorStateDic.
            InitState();

            if (!isInit)
            {
                InitCurState();
            }
           
            
        }
        
        /// <summary>
        /// Key under which TimeHelper tracks this visitor's device-use timer. Subclasses may
        /// override it; FitnessState appends "Upload" to it for a separate timer.
        /// </summary>
        public virtual string GetTimerKey
        {
            get { return uid; }
        }

        public virtual void Kill()
        {
            // The timer is killed before uid is cleared, because the default key is the uid.
            TimeHelper.inst.KillTime(GetTimerKey);
            uid = null;
            name = null;
            isMoving = false;
            NavMesh.onPreUpdate -= OnNavMeshPreUpdate;
            consumerCompent = null;
            curAnimation = null;
            CurState = null;
            actorStateDic = null;
            navMeshAgent = null;
            moveComplete = null;
        }

        /// <summary>
        /// Runs on each NavMesh pre-update while subscribed. Arrival means a horizontal distance of
        /// at most 0.1: position (1, 0.5, 1) against destination (1, 0, 1.08) gives 0.08, which
        /// counts as arrived.
        /// </summary>
        private void OnNavMeshPreUpdate()
        {
            if (isMoving && navMeshAgent)
            {
                if (navMeshAgent.isStopped)
                {
                    // A stopped agent, for example after an earlier arrival, is not checked.
                    return;
                    
                } if (Vector3.Distance(new Vector3( transform.position.x, 0, transform.position.z),
                    new Vector3( destination.x, 0, destination.z)) <= 0.1f)
                {
                    // The flag is cleared and the agent stopped before the handler runs, so a
                    // handler that calls Move again starts a fresh walk.
                    isMoving = false;
                    navMeshAgent.isStopped = true;
                    if (moveComplete != null)
                    {
                        moveComplete(null);
                    }
                }
            }
        }

        /// <summary>
        /// Only works once Awake has created the agent; otherwise it logs and leaves the type
        /// unchanged.
        /// </summary>
        public void SetAgentType(int agentTypeID)
        {
            
            if (navMeshAgent== null)
            {
                Debug.LogError("navMeshAgent:<"+soleID + "> is null !");
                return;
            }
            navMeshAgent.agentTypeID= agentTypeID;
        }
        
        /// <summary>
        /// Sums the segments from the current position through the path corners to the target. From
        /// (0,0,0) with corners (0,0,0) and (3,0,0) to target (3,0,4), the segments are 0+3+4+0,
        /// which adds 7. With the agent disabled there are no corners, so the straight-line
        /// distance is added.
        /// </summary>
        private void CalculatePathLength(Vector3 targetPosition)
        {
            NavMeshPath path = new NavMeshPath();
            if (navMeshAgent.enabled)
            {
                navMeshAgent.CalculatePath(targetPosition, path);
            }

            Vector3[] points = new Vector3[path.corners.Length + 2];
            points[0] = transform.position;
            points[points.Length - 1] = targetPosition;
            for (int i = 0; i < path.corners.Length; i++)
            {
                points[i + 1] = path.corners[i];
            }
            float totalPathLength = 0;
            for (int i = 0; i < points.Length - 1; i++)
            {
                float d = Vector3.Distance(points[i], points[i + 1]);
                totalPathLength += d;
            }
            calculatedPathLength += totalPathLength;
        }

        /// <summary>
        /// 控制学员移动 
        /// </summary>
        /// <param name="targetPosition">Target position.</param>
        /// <param name="complete">Complete.</param>
        public void Move(Vector3 targetPosition, Handler complete)
        {
            // Without an agent nothing moves and no handler is stored, so the caller's callback
            // never fires.
            if (!navMeshAgent)
            {
                Debug.LogErrorFormat("id:<{0}> 当前学员的 navMeshAgent is null !!!", "0/" + soleID);
                return;
            }

            // If the agent rejects the destination, the previous destination, flag and handler
            // stay as they were and only an error is logged.
            if (navMeshAgent.SetDestination(targetPosition))
            {
                if (GameManager.inst.GetIsTestDistance)
                {
                    CalculatePathLength(targetPosition);
                }
                destination = targetPosition;
                if (!isMoving)
                {
                    isMoving = true;
                }
                // PlayAnim also reapplies the current move speed.
                PlayAnim("run");
                if (navMeshAgent.isStopped)
                {
                    navMeshAgent.isStopped = false;
                }
                // Replaces any pending handler; the earlier walk's callback is dropped without
                // being called.
                moveComplete = complete;
            }
            else
            {
                Debug.LogError(string.Format("拒绝改变目标点  <destination:{0}> -- >> <targetPosition:{1}>", navMeshAgent.destination,
                    targetPosition));
            }
        }

        /// <summary>
        /// Stores a waypoint list, caches the complete argument and walks to the first waypoint;
        /// each arrival moves on with MoveNext.
        /// </summary>
        public void Move(List<Vector3> targetPositions, Handler complete)
        {
            // The list is kept by reference and must hold at least one point, since index 0 is
            // read at once.
            this.targetPositions = targetPositions;
            completeCache = complete;
            curTargetPositionIndex = 0;
            Move(targetPositions[0], param => MoveNext());
        }

        public void MoveNext()
        {
            // With three waypoints: arriving at [0] sets the index to 1 and walks to [1], arriving
            // there walks to [2], and arriving at [2] sets the index to 3, which is at least
            // Count, so completeCache runs. If no handler was cached, the walk just ends.
            curTargetPositionIndex++;
            if (targetPositions.Count <= curTargetPositionIndex)
            {
                if (completeCache != null)
                {
                    completeCache(null);
                    return;
                }
            }
            else
            {
                Move(targetPositions[curTargetPositionIndex], param => MoveNext());
            }
        }

        public void SetUseDeviceTime(float useTime)
        {
            // Both timer calls act on the timer stored under GetTimerKey.
            TimeHelper.inst.SetTime(GetTimerKey, useTime);
        }

        public void MinusUseDeviceTime(float useTime)
        {
            TimeHelper.inst.MinusTime(GetTimerKey, useTime);
        }

        public void SetMoveSpeed(float speed)
        {
            // The input is clamped to 0–2 and then shifted by 1, so animation speed runs from 1 to
            // 3: 0.5 gives 1.5, 5 gives 3, and -1 gives 1.
            speed = Mathf.Clamp(speed, 0f, 2f); //设置速度范围
            float curSpeed = speed = 1 + speed;

            if (consumerCompent)
            {
                consumerCompent.SetSpeed(curSpeed);
            }

            if (deviceControl != null)
            {
                deviceControl.SetAnimationSpeed(curSpeed);
            }

            // Animation speeds are already applied when a missing agent makes this return.
            if (!navMeshAgent)
            {
                Debug.LogFormat("<color=red>[{0}]</color> nav mesh agent is null !", soleID);
                return;
            }
            // The agent's walking speed is held at 1 whatever speed is passed in; only animation
            // playback changes.
            if (navMeshAgent.speed != 1)
            {
                navMeshAgent.speed = 1;
            }
        }

        /// <summary>
        /// 转换当前学员状态 
        /// </summary>
        /// <param name="stateType"></param>
        public virtual void TransState(ConsumerStateType stateType)
        {
        }

        /// <summary>
        /// 每帧更新 当前学员内容
        /// </summary>
        public void UpdateState()
        {
            // Forwards the per-frame update to whichever state is current; with no state it does
            // nothing.
            if (CurState != null)
            {
                CurState.Update();
            }
        }

        /// <summary>
        /// 播放动画 
        /// </summary>
        /// <param name="animName">Animation name.</param>
        public void PlayAnim(string animName)
        {
            if (consumerCompent == null)
            {
                return;
            }

            // Speed is reapplied on every call, even when the trigger below is skipped.
            SetMoveSpeed(ConsumerManager.inst.GetCurMoveSpeed);

            // Returns early when animName is empty or already playing, so the same name does not
            // trigger again.
            if (curAnimation == animName || string.IsNullOrEmpty(animName))
            {
                return;
            }

            curAnimation = animName;
            consumerCompent.SetTrigger(animName);

            // The integer Random.Range excludes its upper bound, so playBlend is 1 or 2.
            int range = UnityEngine.Random.Range(1, 3);
            consumerCompent.SetFloat("playBlend", range);
        }

        /// <summary>
        /// Finds the current chapter's device entry whose name equals deviceId. It returns
        /// DeviceType.Default when chapter data is unavailable or no entry matches.
        /// </summary>
        public DeviceType GetDeviceType(string deviceId)
        {
            ChapterData.ChapterInfo curChapterData;
            if (ConfigManager.inst.GetCurrentChapterDataItem(out curChapterData))
            {
                ChapterData.ObjectData _deviceInfo = curChapterData.deviceInfos.Find(value => value.name == deviceId);
                if (_deviceInfo != null)
                {
                    return _deviceInfo.deviceType;
                }
            }

            return DeviceType.Default;
        }

        public void ActiveAnimator_UpLoad()
        {
            string animName = string.Format("isUpLoad");
            
            int playBlend = 1;
			
            if (consumerCompent == null)
            {
                return;
            }

            // Skipped while the animator is already in a state tagged "isUpLoad", so it does not
            // retrigger.
            if (consumerCompent.IsTag(animName))
            {
                return;
            }

            // Recording the name lets a later PlayAnim with a different name fire normally.
            curAnimation = animName;
            consumerCompent.SetTrigger(animName);
            consumerCompent.SetFloat("playBlend", playBlend);
        }

        public void ActiveAnimator_Fitness(string animName, bool isActive)
        {
            // The trigger name comes from the device's configured type, so Baths gives "isBaths",
            // and it replaces the passed animName.
            var deviceType = GetDeviceType(deviceControl != null ? deviceControl.soleID : null);
            animName = string.Format("is{0}", deviceType);

            int playBlend = 1;
			
            // The device animator is switched on or off before the visitor checks, so deactivation
            // reaches the device even when the visitor's own trigger is skipped.
            if (deviceControl == null)
            {
                Debug.LogError("deviceControl  is null !!!");
            }
            else
            {
                deviceControl.ControlAnimator(isActive, playBlend);
            }

            if (consumerCompent == null)
            {
                return;
            }

            // Deactivating sends no visitor trigger, and an already active tag is not retriggered.
            if (consumerCompent.IsTag(animName) || !isActive)
            {
                return;
            }

            curAnimation = animName;
            consumerCompent.SetTrigger(animName);
            consumerCompent.SetFloat("playBlend", playBlend);
        }

        public void PauseAnim()
        {
            if (consumerCompent == null)
            {
                Debug.Log("_animator is null !!");
                return;
            }

            // Zero speed freezes the animator; ContinueAnim restores it.
            consumerCompent.SetSpeed(0f);
        }

        public void ContinueAnim(float speed = 1f)
        {
            if (consumerCompent == null)
            {
                Debug.Log("_animator is null !!");
                return;
            }
            // Speed is never below 1 here: 0.5 resumes at 1, while 2.5 stays 2.5.
            consumerCompent.SetSpeed(Math.Max(speed, 1));
        }

        public void ResetPosition_InUseDevice(bool isRestore)
        {
            // Facing always follows the device, for both restoring and placing.
            transform.rotation = deviceControl.GetRotate;
            if (isRestore)
            {
                // Restoring clears the model's local offset so it sits back at the character's
                // origin.
                GetModelConstraintPosition?.Action(ConstraintPosition.ConstraintType.LocalPosition, Vector3.zero);
                return;
            }

            string modelName = null;

            Cultivate.ItemDataBase playerData =
                Cultivate.CultivateManager.inst.GetItem(CultivateType.Equipment, deviceControl.soleID,
                    deviceControl.deviceType);
            
            // Bath devices use their own equipment lookup in place of the generic one.
            if (deviceControl.deviceType == DeviceType.Baths)
            {
                playerData =
                    Cultivate.CultivateManager.inst.GetItem_Equipment_Baths(deviceControl.soleID);
            }
           
            if (playerData != null)
            {
                modelName = playerData.GetModelName;
            }
            else
            {
                // Without an equipment item there is no model name to look up, so the model keeps
                // its current offset; only the rotation above has been applied.
                Debug.LogErrorFormat("使用设备的同是，指定角色位置失败！因为 找不到<{0}> Cultivate.ItemDataBase  ",
                    deviceControl.soleID);
                return;
            }

            // The chapter supplies the device's child point for this model name, and the model is
            // pinned to that position.
            if (ChapterManager.inst.GetCurChapterControl.GetCurDeviceChildPointData(deviceControl.soleID,
                modelName, out var modelMoveParentPointData))
            {
                GetModelConstraintPosition?.Action(ConstraintPosition.ConstraintType.Position,
                    modelMoveParentPointData);
            }
        }

        public void ResetPosition()
        {
            // Each state decides what a reset means, for example re-walking to the device or
            // re-warping onto it.
            CurState.ResetTargetPosition();
        }
        
        public void ResetPosition(Vector3 targetPosition, Quaternion targetRotation)
        {
            // While walking, the current state chooses whether to redirect. When idle the agent is
            // warped straight to the target, and targetRotation is not used in that branch.
            if (isMoving)
            {
                CurState.RefreshTargetPosition(targetPosition, targetRotation);
            }
            else
            {
                navMeshAgent.Warp(targetPosition);
            }
        }
    }
}
