/*
 * Runs one level trigger. Initialize links its condition, event and action parts back to it. The
 * Happen methods then test an incoming despawn, user ID or collision and record a TRY, FAIL or
 * SUCCESS result in EventResultType. A caller then runs DoAction, which plays untimed action
 * elements at once and hands timed ones to FLComTriggerMgr.root. SetComplete runs once and
 * notifies the event and action parts and, when allowed, the manager. The isReady, isEventTime and
 * isComplete flags are shared by all these paths, and an event-time trigger stays unready until
 * SetReady(true) or a forced DoAction.
 */
namespace SolriRel {
//===============================================
// 트리거.
//===============================================
[System.Serializable]
public class FLTrigger {
    //-----------------------------------------------
    // 멤버 변수. 
    //-----------------------------------------------
    public int triggerID;
    public UnityEngine.GameObject playerSpawnGO;
    public bool isCompleteAfterAction;
    
    public FLTriggerCondition triggerCondition;
    public FLTriggerEvent triggerEvent;
    public FLTriggerAction triggerAction;
    
    /// <summary>
    /// Starts true, so an ordinary trigger accepts events at once; only SetEventTime or
    /// SetReady(false) clears it.
    /// </summary>
    private bool isReady            = true;
    private bool isEventTime        = false;
    private bool isComplete         = false;
    private FLTriggerEventTime eventTimeNeedCondition;
    private UnityEngine.GameObject triggerEventColliderGO;
    private EVENT_RESULT_TYPE eventResultType;
    
    /// <summary>
    /// Not serialized, so it is empty after load until it is assigned through NextTrigger at run
    /// time.
    /// </summary>
    [System.NonSerialized] private FLTrigger nextTrigger;
    
    //-----------------------------------------------
    // Get, Set함수.
    //-----------------------------------------------
    public bool IsReady { get { return this.isReady; } }
    public EVENT_RESULT_TYPE EventResultType { 
        get { return this.eventResultType; } 
    }
    public FLTriggerCondition TriggerCondition { get { return this.triggerCondition; }}    
    public FLTriggerEventTime EventTimeNeedCondition { get { return this.eventTimeNeedCondition; } }
    public UnityEngine.GameObject TriggerEventColliderGO { 
        get { return this.triggerEventColliderGO; }
        set { this.triggerEventColliderGO = value; }
    }
    
    public FLTrigger NextTrigger {
        get { return this.nextTrigger; }
        set { this.nextTrigger = value; }
    }
    
    public void Initialize()
    {
        // Each part gets a back-reference to this trigger.
        this.triggerCondition.Initialize(this);
        this.triggerEvent.Initialize(this);
        this.triggerAction.Initialize(this);
    }
    
    //---------------------------------------
    // 이벤트 타임으로 설정. 이벤트 타임이 시작될 때까지 isReady는 false.
    public void SetEventTime() {
        this.isEventTime = true;
        this.isReady = false;
    }
    
    //---------------------------------------
    // isReady 플래그 설정.
    public void SetReady(bool isReady) {
        this.isReady = isReady;
    }

    //---------------------------------------
    // isComplete 
    public bool IsComplete { get { return this.isComplete; } }

    //---------------------------------------
    // isComplete 설정.
    public void SetComplete()
    {
        // This guard makes completion one-shot; a second call does nothing.
        if(this.isComplete == false)
        {
            this.isComplete = true;
            this.triggerEvent.CompleteTrigger();
            this.triggerAction.CompleteTrigger();
                    
            // An event-time trigger reports completion only while the manager's current event time
            // carries its triggerID; otherwise it is marked complete here with no report to the
            // manager and no after-complete message.
            if(this.isEventTime && 
               FLComTriggerMgr.root.EventTime.GetTriggerID() == this.triggerID)  
            {
                FLComTriggerMgr.root.SetCompleteTriggerID(this);
                FLComTriggerMgr.root.EventTime.SetComplete();
                this.SendMessageAfterComplete();
            }
            else if(this.isEventTime == false)
            {
                FLComTriggerMgr.root.SetCompleteTriggerID(this);
                this.SendMessageAfterComplete();
            }
        }
    }
    
    //---------------------------------------
    // 동작.
    public void DoAction(bool isForce=false)
    {
        if(isForce)
        {
            // Forcing skips the readiness check and also leaves the trigger ready, so later
            // unforced calls and Happen events are no longer blocked.
            this.isReady = true;
            this.DoAction(this.triggerAction);
            
            // 이벤트 타임의 경우, 의무 조건을 처리가 필요하다.
            if(this.eventTimeNeedCondition != null)
                if(this.eventTimeNeedCondition.State == FLTriggerEventTime.STATE.PLAY) 
                    this.eventTimeNeedCondition.SetComplete();
        }
        else
        {
            // 이벤트 타임일 경우는 , 해당 이벤트 타임이 시작되지 않더라도 다른 트리거가 발동되면
            // 안돼므로 return 한다.
            if(this.isReady == false)
                return ;
            
            // Reached only when the trigger is ready; an event-time trigger that returns above
            // runs nothing and leaves its need condition untouched.
            this.DoAction(this.triggerAction);
            
            // 이벤트 타임의 경우, 의무 조건을 처리가 필요하다.
            if(this.eventTimeNeedCondition != null)
                if(this.eventTimeNeedCondition.State == FLTriggerEventTime.STATE.PLAY) 
                    this.eventTimeNeedCondition.SetComplete();
        }
    }
    
    public void SetEventTimeNeedCondition(FLTriggerEventTime eventTimeNeedCondition)
    {
        this.eventTimeNeedCondition = eventTimeNeedCondition;
    }
    
    private void DoAction(FLTriggerAction action)
    {
        this.SendMessageBeforeComplete();
        
        // With no elements at all, the trigger completes right away; for example, an action with 0
        // untimed and 0 timed elements goes straight to SetComplete. Otherwise this method does
        // not call SetComplete.
        if(action.NoneTimeElementList.Count == 0 &&
           action.TimeElementList.Count == 0) {
            this.SetComplete();
        }
        else
        { 
            FLComTriggerMgr rootMgr = FLComTriggerMgr.root;      
            // 시간이 설정되지 않은 액션은 바로 실행.
            foreach(FLTriggerActionElement e in action.NoneTimeElementList)
            {
                e.Action.DoAction(e);
            }

            // 시간이 설정 된 액션.
            foreach(FLTriggerActionElement e in action.TimeElementList)
            {
                // Timed elements are queued on the manager rather than run here.
                rootMgr.AddTimeAction(e);
            }            
        }
    }
    
    private void SendMessageBeforeComplete()
    {
        // Sent before any element runs, and even when the action is empty.
        FLComTriggerMgr.root.SendMessageActonBeforeComplete(this);
    }

    
    private void SendMessageAfterComplete()
    {
        FLComTriggerMgr.root.SendMessageActonAfterComplete(this);
    }
    
    //---------------------------------------
    // trigger event
    public enum EVENT_RESULT_TYPE
    {
        /// <summary>
        /// TRY means a check was started but reached no decision; FAIL and SUCCESS are set by the
        /// Happen methods.
        /// </summary>
        TRY, // 시도.
        FAIL, // 실패.
        SUCCESS, // 성공.
    }
    
    //---------------------------------------
    // 몬스터가 죽고 발생 하는 이벤트, 트리거에서 설정 한 이벤트 조건과 일치 하는지 판별.
    public void HappenDespawn(bool isGroup)
    {  
        // Reset first, so a caller reading EventResultType sees TRY when the trigger is unready or
        // complete and the method returns early.
        this.eventResultType = EVENT_RESULT_TYPE.TRY; 
        
        // 트리거가 준비가 안되었거나, 이미 끝난거라면 무시.
        if(this.isReady == false ||
           this.isComplete == true)
            return;
        
        // 조건이 만족 돼어야만, 이벤트 판별.
        if(this.triggerCondition.IsSatisfyCondition == true)
        {            
            // If the condition passes but the event does not match, the result stays at TRY, not
            // FAIL.
            if(this.triggerEvent.HappenDespawn(isGroup))
                this.eventResultType = EVENT_RESULT_TYPE.SUCCESS;
        }
        else
        {
            this.eventResultType = EVENT_RESULT_TYPE.FAIL;
        }
    }
    
    public void HappenUserID(UnityEngine.GameObject go, int userID)
    {         
        this.eventResultType = EVENT_RESULT_TYPE.TRY;
        
        // 트리거가 준비가 안되었거나, 이미 끝난거라면 무시.
        if(this.isReady == false ||
           this.isComplete == true)
            return;
        
        // 조건이 만족 돼어야만, 이벤트 판별.
        if(this.triggerCondition.IsSatisfyCondition == true)
        {
            if(this.triggerEvent.HappenUserID(go, userID))
                this.eventResultType = EVENT_RESULT_TYPE.SUCCESS;
        }
        else
        {
            this.eventResultType = EVENT_RESULT_TYPE.FAIL;
        }
    }
    
	public void HappenCollider(UnityEngine.GameObject triGO, UnityEngine.GameObject go, TRIGGER_COLLIDER_TYPE type)
    {
        this.eventResultType = EVENT_RESULT_TYPE.TRY;
        
        // 트리거가 준비가 안되었거나, 이미 끝난거라면 무시.
        if(this.isReady == false ||
           this.isComplete == true)
            return;
        
        // 조건이 만족 돼어야만, 이벤트 판별.
        if(this.triggerCondition.IsSatisfyCondition == true)
        {
            // Unlike the despawn and user-ID checks, a miss here sets FAIL, while an unsatisfied
            // condition leaves TRY.
            if(this.triggerEvent.HappenCollider(triGO, go, type))
                this.eventResultType = EVENT_RESULT_TYPE.SUCCESS;
            else
                this.eventResultType = EVENT_RESULT_TYPE.FAIL;
        }            
    }
}
}
