/*
 * Keeps a scene's triggers in ascending ID order and routes despawn, collision and user ID events
 * to the triggers that wait for them. When the list is not empty, Awake sorts it, chains each
 * trigger to its successor, builds an ID lookup, initializes every trigger, fills one lookup table
 * per event kind and then starts a periodic tick that advances timed actions and event timers.
 * Callers report events through the HappenEvent methods. Each of these finds the interested
 * triggers, lets them evaluate the event and calls DoAction on those whose result is SUCCESS, and
 * some also notify eventReceiver by SendMessage. The Stop flag turns off both the tick work and
 * all event routing. The static go and root fields point at the last instance that ran Awake.
 */
using UnityEngine;
using SolriRel;
using System.Collections.Generic;
using FENBEZO.Core;

[AddComponentMenu("SolriRel/Trigger/TriggerMgr")]
public class FLComTriggerMgr : MonoBehaviour
{
    /// <summary>
    /// Set in Awake and cleared in OnDestroy. With several managers it holds whichever ran Awake
    /// last, and any of them clears it when destroyed.
    /// </summary>
    public static GameObject go;
    public static FLComTriggerMgr root;

    /// <summary>
    /// Optional target for the SendMessage notifications. Each send is skipped when this is null,
    /// and DontRequireReceiver keeps a receiver that lacks the handler from raising an error.
    /// </summary>
    public GameObject eventReceiver;

    /// <summary>
    /// Tick interval handed to MyTimeEventMgr. MakeTick reads it once, so changing it after Awake
    /// has no effect on the running timer.
    /// </summary>
    public float tickTime = 0.1f;

    //트리거 리스트
    public List<FLTrigger> triggerList = new List<FLTrigger>();
    //트리거 해쉬 리스트
    private Dictionary<int , FLTrigger> triggerHashList = new Dictionary<int , FLTrigger>();

    //상태 메시지가 올때 마다 트리거를 발동 시킨다. First : Message 이벤트 명 / Second : Trigger 리스트
    private Dictionary<int , Dictionary<string , List<FLTrigger>>> stateEventTriggerList = new Dictionary<int , Dictionary<string , List<FLTrigger>>>();
    //이벤트 완료에 대한 : First : 이벤트의 종료가 끝나야 갈 수 있는 Trigger의 ID, Second : Trigger 종료 통지 리스트
    private Dictionary<int , List<FLTrigger>> completeIDTriggerList = new Dictionary<int , List<FLTrigger>>();

    //충돌 이벤트에 대한 : First : 충돌대상의 게임오브잭트 인스턴스 ID, Second : Trigger 충돌 통지 리스트
    private Dictionary<int , Dictionary<int , List<FLTrigger>>> eventColliderTriggerList = new Dictionary<int , Dictionary<int , List<FLTrigger>>>();
    //충돌 이벤트에 대한 : First : 충돌대상의 Layer값, Second : Trigger 충돌 통지 리스트
    private List<Dictionary<int , List<FLTrigger>>> eventColliderLayerTriggerList = new List<Dictionary<int , List<FLTrigger>>>();
    //아이디 이벤트에 대한 : First : 게임오브잭트 인스턴스 ID, Second : Trigger 아이디 통지 리스트
    private Dictionary<int , Dictionary<int , List<FLTrigger>>> eventUserIDTriggerList = new Dictionary<int , Dictionary<int , List<FLTrigger>>>();
    //스폰엘리먼트의 디스폰 이벤트에 대한 : First : 게임오브잭트의 인스턴스 ID, Second : Trigger 디스폰 통지 리스트
    private Dictionary<int , FLTrigger> eventDespawnTriggerList = new Dictionary<int , FLTrigger>();
    //스폰그룹 디스폰 이벤트에 대한 : First : 게임오브잭트의 인스턴스 ID, Second : Trigger 디스폰 통지 리스트
    private Dictionary<int , FLTrigger> eventDespawnGroupTriggerList = new Dictionary<int , FLTrigger>();

    /// <summary>
    /// Timed action elements queued through AddTimeAction; UpdateTick advances them by the elapsed
    /// time on every tick.
    /// </summary>
    private FLTriggerTimeActionList actionList = new FLTriggerTimeActionList();
    /// <summary>
    /// Event timers started through AddActionEventTime; they are advanced on each tick after
    /// actionList and exposed through EventTime.
    /// </summary>
    private FLTriggerEventTime eventTime = new FLTriggerEventTime();

    /// <summary>
    /// Set to the lowest-ID trigger in Awake; SetCompleteTriggerID moves it to the completed
    /// trigger's NextTrigger.
    /// </summary>
    private FLTrigger nextTrigger;
    /// <summary>
    /// Null until SetCompleteTriggerID records the most recently completed trigger;
    /// GetNextElemGOInSpawnGroup starts its search from here.
    /// </summary>
    private FLTrigger curTrigger;

    private MyTimeEventMgr tickTimeEvent;

    /// <summary>
    /// While true, UpdateTick and every HappenEvent method return at once, so events that arrive in
    /// that time are dropped, not queued.
    /// </summary>
    private bool isStop;

    public FLTriggerEventTime EventTime
    {
        get { return eventTime; }
    }

    #region event time
    /// <summary>
    /// These message names match the public object-taking handlers in FLComTriggerMsgEvent, so
    /// renaming one side breaks delivery.
    /// </summary>
    static string RMS_EVENT_TIME_START = "OnEventTimeStart";
    static string RMS_EVENT_TIME_END = "OnEventTimeEnd";
    static string RMS_EVENT_TIME_COMPLETE = "OnEventTimeComplete";
    #endregion

    static string RMS_ACTION_BEFORE_COMPLETE = "OnActionBeforeComplete";
    static string RMS_ACTION_AFTER_COMPLETE = "OnActionAfterComplete";
    static string RMS_ARRIVE_EVENT_COLLIDER = "OnArriveAtEventCollider";

    public FLTrigger NextTrigger
    {
        get { return nextTrigger; }
    }

    public FLTrigger CurTrigger
    {
        get { return curTrigger; }
    }

    /// <summary>
    /// The order of steps matters: sorting must come before linking so that each NextTrigger is the
    /// next higher ID, and Initialize runs on every trigger before the event tables read their
    /// elements.
    /// </summary>
    void Awake( )
    {
        go = gameObject;
        root = this;

        // With no triggers, only the static fields are set: no tables are built, no tick starts
        // and nextTrigger stays null.
        if( triggerList.Count <= 0 )
		{
			return;
		}

        isStop = false;

        Sort();

        //트리거 다음 트리거와의 링크 작업
        MakeTriggerLink();

        //트리거 해쉬 만들기.
        MakeTriggerHash();

        // 수행
        foreach( FLTrigger fl in triggerList )
        {
            fl.Initialize();
        }

        MakeEventColliderTriggerList();
		MakeEventColliderLayerTriggerList();
		MakeEventUserIDTriggerList();

        MakeEventDespawnTriggerList();
        MakeEventDespawnGroupTriggerList();

        MakeTick();

        // After sorting, the lowest ID is the first trigger expected; no trigger has completed
        // yet, so curTrigger is null.
        nextTrigger = triggerList[0];
        curTrigger = null;
    }

    // Use this for initialization
    void Start( )
    {

    }

    // Update is called once per frame
    void Update( )
    {
        
    }

    /// <summary>
    /// Tick callback registered in MakeTick. It advances timed actions and then event timers by the
    /// elapsed time it is given; args is registered as null and is not read.
    /// </summary>
    void UpdateTick( float elapsedTime, object args )
    {
        if( isStop )
        {
            return;
        }

        actionList.Update( elapsedTime );
        eventTime.Update( elapsedTime );
    }

    /// <summary>
    /// Creates a timer on this GameObject holding a single event with id 1 that calls UpdateTick
    /// every tickTime; count and isAccuracy are passed through for MyTimeEventMgr to interpret.
    /// </summary>
    void MakeTick( )
    {
        tickTimeEvent = new MyTimeEventMgr();
        tickTimeEvent.Initialize( this.gameObject, this.tickTime, false );

        MyTimeEventInfo ev = new MyTimeEventInfo();
        ev.id = 1;
        ev.callTapTime = this.tickTime;
        ev.count = 0;
        ev.eventArgs = null;
        ev.isAccuracy = true;
        ev.eventFunc = UpdateTick;

        tickTimeEvent.AddEvent( ev );
        tickTimeEvent.Start();
    }

    /// <summary>
    /// Links neighbours in sorted order; the last trigger's NextTrigger is left unchanged. Example:
    /// IDs 3, 5 and 9 give 3 linked to 5 and 5 linked to 9.
    /// </summary>
    void MakeTriggerLink()
    {
        for( int i = 0 ; i < triggerList.Count - 1 ; i++ )
        {
            triggerList[i].NextTrigger = triggerList[i + 1];
        }
    }

    /// <summary>
    /// When IDs repeat, the first trigger met in the sorted list is kept and the rest can be
    /// reached only through triggerList. List.Sort is not stable, so which of several equal IDs
    /// comes first is not fixed.
    /// </summary>
    void MakeTriggerHash()
    {
        foreach( FLTrigger tr in triggerList )
        {
            if( triggerHashList.ContainsKey( tr.triggerID ) )
            {
                continue;
            }
            else
            {
                triggerHashList.Add( tr.triggerID , tr );
            }
        }
    }

    /// <summary>
    /// Indexes collider elements that name a specific object (col.go set) by the target object's
    /// instance ID and then by the trigger object's instance ID. Elements without triggerGO are
    /// skipped, and a trigger is added to a given pair at most once.
    /// </summary>
    void MakeEventColliderTriggerList()
    {
        foreach( FLTrigger tr in triggerList )
        {
            foreach( FLTriggerEventElementCollider col in tr.triggerEvent.colliderElements )
            {
                if( col.go != null )
                {
                    GameObject colGO = null;

                    // GenGO takes precedence; SpawnGO's GameObject is used only when GenGO is
                    // null.
                    if( col.GenGO != null )
                    {
                        colGO = col.GenGO;
                    }
                    else
                    {
                        colGO = col.SpawnGO.gameObject;
                    }

                    if( colGO != null )
                    {
                        int id = colGO.GetInstanceID();

                        if( eventColliderTriggerList.ContainsKey( id ) )
                        {
                            if( col.triggerGO != null )
                            {
                                int triggerGOID = col.triggerGO.GetInstanceID();

                                if( eventColliderTriggerList[id].ContainsKey( triggerGOID ) )
                                {
                                    List<FLTrigger> triList = eventColliderTriggerList[id][triggerGOID];

                                    if( triList.Contains( tr ) == false )
                                        triList.Add( tr );
                                }
                                else
                                {
                                    List<FLTrigger> triList = new List<FLTrigger>();
                                    triList.Add( tr );
                                    eventColliderTriggerList[id].Add( triggerGOID , triList );
                                }
                            }
                        }
                        else
                        {
                            if( col.triggerGO != null )
                            {
                                int triggerGOID = col.triggerGO.GetInstanceID();

                                Dictionary<int , List<FLTrigger>> dic = new Dictionary<int , List<FLTrigger>>();
                                List<FLTrigger> triList = new List<FLTrigger>();
                                triList.Add( tr );
                                dic.Add( triggerGOID , triList );
                                eventColliderTriggerList.Add( id , dic );
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Indexes collider elements that name no object (col.go null) by every layer set in their
    /// mask. Each of the 32 slots stays null until some element covers that layer; a filled slot
    /// maps a trigger object's instance ID to its triggers.
    /// </summary>
    void MakeEventColliderLayerTriggerList()
    {
        // Filled with 32 nulls so that the layer overload of HappenEventCollider can index a slot
        // directly by layer number.
        this.eventColliderLayerTriggerList = new List<Dictionary<int , List<FLTrigger>>>( 32 );
        for( int i = 0 ; i < 32 ; i++ )
        {
            this.eventColliderLayerTriggerList.Add( null );
        }

        foreach( FLTrigger tr in this.triggerList )
        {
            foreach( FLTriggerEventElementCollider col in tr.triggerEvent.colliderElements )
            {
                if( col.go == null )
                {
                    int mask = col.mask.value;

                    // Reads the mask one bit at a time starting at layer 0. Example: mask value 10
                    // (binary 1010) registers the trigger under layers 1 and 3.
                    for( int i = 0 ; i < 32 ; i++ )
                    {
                        if( ( mask & 1 ) > 0 )
                        {
                            if( null == this.eventColliderLayerTriggerList[i] )
                            {
                                if( col.triggerGO != null )
                                {
                                    int triggerGOID = col.triggerGO.GetInstanceID();

                                    Dictionary<int , List<FLTrigger>> dic = new Dictionary<int , List<FLTrigger>>();

                                    List<FLTrigger> triList = new List<FLTrigger>();
                                    triList.Add( tr );

                                    dic.Add( triggerGOID , triList );

                                    this.eventColliderLayerTriggerList[i] = dic;
                                }
                            }
                            else
                            {
                                if( col.triggerGO != null )
                                {
                                    int triggerGOID = col.triggerGO.GetInstanceID();

                                    if( this.eventColliderLayerTriggerList[i].ContainsKey( triggerGOID ) == false )
                                    {
                                        List<FLTrigger> triList = new List<FLTrigger>();
                                        triList.Add( tr );

                                        this.eventColliderLayerTriggerList[i].Add( triggerGOID , triList );
                                    }
                                    else
                                    {
                                        // The trigger is appended every time an element covers
                                        // this layer and trigger object, so the same trigger can
                                        // appear more than once in one list.
                                        this.eventColliderLayerTriggerList[i][triggerGOID].Add( tr );
                                    }
                                }
                            }
                        }

                        mask >>= 1;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Maps each listed GameObject's instance ID, and then the element's userID, to the triggers
    /// waiting for that pair; a trigger is added once per pair. Within the loop, the variable go
    /// hides the static field go.
    /// </summary>
    void MakeEventUserIDTriggerList()
    {
        foreach( FLTrigger tr in triggerList )
        {
            foreach( FLTriggerEventElementUserID userID in tr.triggerEvent.userIDElements )
            {
                foreach( GameObject go in userID.goList )
                {
                    int id = go.GetInstanceID();

                    if( eventUserIDTriggerList.ContainsKey( id ) )
                    {
                        if( eventUserIDTriggerList[id].ContainsKey( userID.userID ) )
                        {
                            var trigInfoList = eventUserIDTriggerList[id][userID.userID];

                            if( trigInfoList.Contains( tr ) == false )
                            {
                                trigInfoList.Add( tr );
                            }
                        }
                        else
                        {
                            List<FLTrigger> trigInfoList = new List<FLTrigger>();
                            trigInfoList.Add( tr );

                            eventUserIDTriggerList[id].Add( userID.userID , trigInfoList );
                        }
                    }
                    else
                    {
                        Dictionary<int , List<FLTrigger>> dic = new Dictionary<int , List<FLTrigger>>();

                        List<FLTrigger> trigInfoList = new List<FLTrigger>();
                        trigInfoList.Add( tr );
                        dic.Add( userID.userID , trigInfoList );

                        eventUserIDTriggerList.Add( id , dic );
                    }
                }
            }
        }
    }

    /// <summary>
    /// Maps each spawn element listed in a trigger's despawn element to that trigger, skipping null
    /// entries. When several triggers list the same element, only the first one in sorted order is
    /// registered.
    /// </summary>
    void MakeEventDespawnTriggerList()
    {
        foreach( FLTrigger tr in this.triggerList )
        {
            foreach( FLComSpawnElement e in tr.triggerEvent.despawnElement.spwanGOList )
            {
                if( e != null && eventDespawnTriggerList.ContainsKey( e.GetInstanceID() ) == false )
                {
                    eventDespawnTriggerList.Add( e.GetInstanceID() , tr );
                }
            }
        }
    }

    /// <summary>
    /// Registers at most one group per trigger, and each group belongs to the first trigger in
    /// sorted order that names it.
    /// </summary>
    void MakeEventDespawnGroupTriggerList()
    {
        foreach( FLTrigger tr in this.triggerList )
        {
            FLComSpawnElementGroup eg = tr.triggerEvent.despawnElement.spawnGroup;

            if( eg != null && this.eventDespawnGroupTriggerList.ContainsKey( eg.GetInstanceID() ) == false )
            {
                this.eventDespawnGroupTriggerList.Add( eg.GetInstanceID() , tr );
            }
        }
    }

    /// <summary>
    /// True pauses and false resumes both the tick processing and the event routing.
    /// </summary>
    public void Stop( bool isStop )
    {
        this.isStop = isStop;
    }

    /// <summary>
    /// Lets the single trigger registered for this element evaluate the despawn, passing false
    /// where the group overload passes true, and runs its action when the result is SUCCESS.
    /// Elements that are not registered are ignored.
    /// </summary>
    public void HappenEventDespawn( FLComSpawnElement e )
    {
        if( this.isStop )
        {
            return;
        }

        int id = e.GetInstanceID();

        if( this.eventDespawnTriggerList.ContainsKey( id ) )
        {
            this.eventDespawnTriggerList[id].HappenDespawn( false );

            if( this.eventDespawnTriggerList[id].EventResultType == FLTrigger.EVENT_RESULT_TYPE.SUCCESS )
            {
                this.eventDespawnTriggerList[id].DoAction( false );
            }
        }
    }

    public void HappenEventDespawn( FLComSpawnElementGroup g )
    {
        if( this.isStop )
        {
            return;
        }

        int id = g.GetInstanceID();

        if( this.eventDespawnGroupTriggerList.ContainsKey( id ) )
        {
            this.eventDespawnGroupTriggerList[id].HappenDespawn( true );

            if( this.eventDespawnGroupTriggerList[id].EventResultType == FLTrigger.EVENT_RESULT_TYPE.SUCCESS )
            {
                this.eventDespawnGroupTriggerList[id].DoAction( false );
            }
        }
    }

    /// <summary>
    /// go is the collider target and is looked up first, and triGO is looked up second, matching
    /// the key order built in MakeEventColliderTriggerList. Every matching trigger evaluates the
    /// collision before any action runs. Each trigger that succeeds then acts and is sent to the
    /// receiver as OnArriveAtEventCollider.
    /// </summary>
    public void HappenEventCollider( GameObject triGO , GameObject go , TRIGGER_COLLIDER_TYPE type )
    {
        if( this.isStop )
        {
            return;
        }

        int id = go.GetInstanceID();

        if( this.eventColliderTriggerList.ContainsKey( id ) )
        {
            int trigID = triGO.GetInstanceID();

            if( this.eventColliderTriggerList[id].ContainsKey( trigID ) )
            {
                var trigInfoList = this.eventColliderTriggerList[id][trigID];

                foreach( FLTrigger ti in trigInfoList )
                {
                    ti.HappenCollider( triGO , go , type );
                }

                foreach( FLTrigger ti in trigInfoList )
                {
                    if( ti.EventResultType == FLTrigger.EVENT_RESULT_TYPE.SUCCESS )
                    {
                        ti.DoAction( false );

                        if( this.eventReceiver != null )
                        {
                            this.eventReceiver.SendMessage( RMS_ARRIVE_EVENT_COLLIDER , ti , SendMessageOptions.DontRequireReceiver );
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Uses the same two-pass routing for mask-based elements. layer picks the slot and only
    /// triGO's instance ID is looked up, while go is only passed on to the triggers. Negative
    /// layers are ignored, and layer must be below 32.
    /// </summary>
    public void HappenEventCollider( int layer , GameObject triGO , GameObject go , TRIGGER_COLLIDER_TYPE type )
    {
		if( this.isStop )
		{
			return;			
		}
		
        if( layer >= 0 )
        {
            if( null != this.eventColliderLayerTriggerList[layer] )
            {
                int id = triGO.GetInstanceID();

                if( this.eventColliderLayerTriggerList[layer].ContainsKey( id ) )
                {
                    var trigInfoList = this.eventColliderLayerTriggerList[layer][id];

                    foreach( FLTrigger ti in trigInfoList )
                    {
                        ti.HappenCollider( triGO , go , type );
                    }

                    foreach( FLTrigger ti in trigInfoList )
                    {
                        if( ti.EventResultType == FLTrigger.EVENT_RESULT_TYPE.SUCCESS )
                        {
                            ti.DoAction( false );

                            if( this.eventReceiver != null )
                            {
                                this.eventReceiver.SendMessage(
                                    RMS_ARRIVE_EVENT_COLLIDER ,
                                    ti ,
                                    SendMessageOptions.DontRequireReceiver );
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Uses the same two passes as collider routing: all matching triggers evaluate the user ID
    /// first and the successful ones then act. No receiver message is sent.
    /// </summary>
    public void HappenEventUserID( GameObject go , int userID )
    {
		if( this.isStop )
		{
			return;			
		}
		
        int id = go.GetInstanceID();

        if( this.eventUserIDTriggerList.ContainsKey( id ) && this.eventUserIDTriggerList[id].ContainsKey( userID ) )
        {
            var trigInfoList = this.eventUserIDTriggerList[id][userID];

            foreach( FLTrigger ti in trigInfoList )
            {
                ti.HappenUserID( go , userID );
            }

            foreach( FLTrigger ti in trigInfoList )
            {
                if( ti.EventResultType == FLTrigger.EVENT_RESULT_TYPE.SUCCESS )
                {
                    ti.DoAction( false );
                }
            }
        }
    }

    /// <summary>
    /// Records the completed trigger as curTrigger and advances nextTrigger to whatever its
    /// NextTrigger holds.
    /// </summary>
    public void SetCompleteTriggerID( FLTrigger completeTrigger )
    {
        nextTrigger = completeTrigger.NextTrigger;
        curTrigger = completeTrigger;
    }

    /// <summary>
    /// The element runs on the shared eventTime, which UpdateTick advances and which is paused by
    /// Stop.
    /// </summary>
    public void AddActionEventTime( FLTriggerActionElementEventTime element )
    {
        eventTime.Play( element );
    }

    /// <summary>
    /// Returns null for unknown IDs. The hash is built only in Awake, so triggers added later are
    /// not found, and for duplicate IDs only the kept trigger is returned.
    /// </summary>
    public FLTrigger GetTrigger( int triggerID )
    {
        if( triggerHashList.ContainsKey( triggerID ) )
        {
            return triggerHashList[triggerID];
        }

        return null;
    }

    /// <summary>
    /// FLComTriggerMsgEvent casts the argument back to FLTrigger before dispatching it.
    /// </summary>
    public void SendMessageActonAfterComplete( FLTrigger tr )
    {
        if( eventReceiver != null )
            eventReceiver.SendMessage( RMS_ACTION_AFTER_COMPLETE , tr , SendMessageOptions.DontRequireReceiver );
    }

    public void SendMessageActonBeforeComplete( FLTrigger tr )
    {
        if( eventReceiver != null )
            eventReceiver.SendMessage( RMS_ACTION_BEFORE_COMPLETE , tr , SendMessageOptions.DontRequireReceiver );
    }

    /// <summary>
    /// FLComTriggerMsgEvent casts the argument back to FLTriggerActionElementEventTime before
    /// dispatching it.
    /// </summary>
    public void SendMessageEventTimeStart( FLTriggerActionElementEventTime element )
    {
        if( eventReceiver != null )
            eventReceiver.SendMessage( RMS_EVENT_TIME_START , element , SendMessageOptions.DontRequireReceiver );
    }

    public void SendMessageEventTimeEnd( FLTriggerActionElementEventTime element )
    {
        if( eventReceiver != null )
            eventReceiver.SendMessage( RMS_EVENT_TIME_END , element , SendMessageOptions.DontRequireReceiver );
    }

    public void SendMessageEventTimeComplete( FLTriggerActionElementEventTime element )
    {
        if( eventReceiver != null )
            eventReceiver.SendMessage( RMS_EVENT_TIME_COMPLETE , element , SendMessageOptions.DontRequireReceiver );
    }

    /// <summary>
    /// Queued actions advance only through UpdateTick, so they stall while the manager is stopped.
    /// </summary>
    public void AddTimeAction( FLTriggerActionElement element )
    {
        actionList.Add( element );
    }

    /// <summary>
    /// Orders triggers by ascending triggerID. Awake relies on this for linking and for starting
    /// nextTrigger at the lowest ID.
    /// </summary>
    public void Sort( )
    {
        triggerList.Sort( new FLTriggerComparer() );
    }

    /// <summary>
    /// Removes every trigger with a negative ID, walking backwards so that RemoveAt does not shift
    /// entries still to be visited. Calling it after Awake leaves the links, hash and tables still
    /// pointing at the removed triggers.
    /// </summary>
    public void DeleteInvalidIndex()
    {
        for( int i = triggerList.Count - 1 ; i >= 0 ; i-- )
        {
            if( triggerList[i].triggerID < 0 )
            {
                triggerList.RemoveAt( i );
            }
        }
    }

    /// <summary>
    /// Appends a default trigger without sorting, linking or registering it; it takes part in
    /// routing only if it is already in the list when Awake runs.
    /// </summary>
    public void AddTrigger( )
    {
        triggerList.Add( new FLTrigger() );
    }

    /// <summary>
    /// Runs a trigger's action by ID, passing true where event routing passes false; unknown IDs
    /// are ignored and this call is not blocked by Stop.
    /// </summary>
    public void DoAction( int triggerID )
    {
        if( triggerHashList.ContainsKey( triggerID ) )
        {
            triggerHashList[triggerID].DoAction( true );
        }
    }

    void OnDestroy()
    {
        root = null;
        go = null;
    }

    /// <summary>
    /// Returns null when no next trigger is set, for example after an empty Awake.
    /// </summary>
    public GameObject GetNextTriggerEventCollidrGO()
    {
        if( nextTrigger != null )
        {
            return nextTrigger.TriggerEventColliderGO;
        }

        return null;
    }

    /// <summary>
    /// Returns null until SetCompleteTriggerID has run, because curTrigger starts as null.
    /// </summary>
    public GameObject GetNextElemGOInSpawnGroup()
    {
        return GetSpawnGameObject( curTrigger );
    }

    /// <summary>
    /// Walks the chain recursively from tr and looks only at each trigger's first spawn element: it
    /// uses the group's first element when a group is set, otherwise the first listed spawn object.
    /// Example: if tr has no spawn elements and its successor's first element lists A and B, A's
    /// GameObject is returned.
    /// </summary>
    GameObject GetSpawnGameObject( FLTrigger tr )
    {
        if( tr != null )
        {
            if( tr.triggerAction.spawnElements.Count >0 )
            {
                if( tr.triggerAction.spawnElements[0].spawnGroup != null )
                {
                    if( tr.triggerAction.spawnElements[0].spawnGroup.Elements.Length > 0 )
                    {
                        return tr.triggerAction.spawnElements[0].spawnGroup.Elements[0].gameObject;
                    }   
                }
                else
                {
                    if( tr.triggerAction.spawnElements[0].spwanGOList.Count > 0 )
                    {
                        return tr.triggerAction.spawnElements[0].spwanGOList[0].gameObject;
                    }
                }
            }


            // Also reached when the first spawn element has an empty group or an empty list. The
            // recursion depth grows with the length of the chain.
            if( tr.NextTrigger != null )
            {
                GameObject resultGO = GetSpawnGameObject( tr.NextTrigger );
                if( resultGO != null )
                {
                    return resultGO;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Exactly one output is set and the other is nulled, depending on whether go carries an
    /// FLComSpawnElement; a null go leaves both outputs as they were.
    /// </summary>
    public static void SetGameObject( GameObject go , ref GameObject outGO , ref FLComSpawnElement outSpawnGO )
    {
        if( go != null )
        {
            FLComSpawnElement s = go.GetComponent<FLComSpawnElement>();

            if( s != null )
            {
                outSpawnGO = s;
                outGO = null;
            }
            else
            {
                outSpawnGO = null;
                outGO = go;
            }
        }
    }

    /// <summary>
    /// Splits the objects into spawn components and plain objects in two fresh lists. A null or
    /// empty input leaves both outputs unchanged, and every entry must be non-null.
    /// </summary>
    public static void SetGameObject( List<GameObject> goList , ref List<GameObject> outGOList , ref List<FLComSpawnElement> outSpawnGOList )
    {
        if( goList != null )
        {
            if( goList.Count > 0 )
            {
                outSpawnGOList = new List<FLComSpawnElement>();
                outGOList = new List<GameObject>();

                foreach( GameObject go in goList )
                {
                    FLComSpawnElement s = go.GetComponent<FLComSpawnElement>();

                    if( s != null )
                    {
                        outSpawnGOList.Add( s );
                    }
                    else
                    {
                        outGOList.Add( go );
                    }
                }
            }
        }
    }
}
