/*
 * Base for the receivers of FLComTriggerMgr's SendMessage notifications, whose method names match
 * these. Each public method takes the message argument as object and casts it to the type the
 * manager sends: FLTriggerActionElementEventTime for the event time messages and FLTrigger for the
 * action and collider messages. It then forwards it to the abstract overload a subclass
 * implements, and any other argument type makes the cast throw.
 */
using UnityEngine;
using SolriRel;

public abstract class FLComTriggerMsgEvent : MonoBehaviour
{
    protected abstract void OnEventTimeStart( FLTriggerActionElementEventTime element );
    protected abstract void OnEventTimeEnd( FLTriggerActionElementEventTime element );
    protected abstract void OnEventTimeComplete( FLTriggerActionElementEventTime element );
    protected abstract void OnActionBeforeComplete( FLTrigger tr );
    protected abstract void OnActionAfterComplete( FLTrigger tr );
    protected abstract void OnArriveAtEventCollider( FLTrigger tr );         

    public void OnEventTimeStart( object obj )
    {
        FLTriggerActionElementEventTime e = ( FLTriggerActionElementEventTime )obj;

        OnEventTimeStart( e );
    }

    public void OnEventTimeEnd( object obj )
    {
        FLTriggerActionElementEventTime e = ( FLTriggerActionElementEventTime )obj;

        OnEventTimeEnd( e );
    }

    public void OnEventTimeComplete( object obj )
    {

        FLTriggerActionElementEventTime e = ( FLTriggerActionElementEventTime )obj;

        OnEventTimeComplete( e );
    }

    public void OnActionBeforeComplete( object obj )
    {
        FLTrigger t = ( FLTrigger )obj;

        OnActionBeforeComplete( t );
    }

    public void OnActionAfterComplete( object obj )
    {
        FLTrigger t = ( FLTrigger )obj;

        OnActionAfterComplete( t );
    }

    public void OnArriveAtEventCollider( object obj )
    {
        FLTrigger t = ( FLTrigger )obj;

        OnArriveAtEventCollider( t );
    }          
}
