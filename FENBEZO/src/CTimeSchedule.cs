/*
 * Describes and launches timed UI animation schedules. AnimationObjectTrnasform is one snapshot of
 * position, scale, color and alpha that can be pushed onto a GameObject. TimeScheduleData is one
 * scheduled step that carries such snapshots plus tween settings. TimeScheduleDataPrefab is a
 * component holding the step list with an overall delay and total time. UIEventTimeScheduler
 * reacts to a click, a press or being enabled, hands the schedule object and animation root to a
 * TimeScheduler with init, ready and play in that order, and relays optional ready and complete
 * messages to a target object.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class AnimationObjectTrnasform
{
    public bool isSaved = false; 
    public Vector3 position;
    public Vector3 scale;

    public Color color;
    /// <summary>
    /// Applied only through a UIPanel on the object, separately from color.
    /// </summary>
    public float alpha;

    public void Copy(AnimationObjectTrnasform data_)
    {
        isSaved = data_.isSaved;
        position = data_.position;
        scale = data_.scale;

        color = data_.color;
        alpha = data_.alpha;
    }

    /// <summary>
    /// Defaults are scale one, white color and alpha 1; position stays at zero.
    /// </summary>
    public AnimationObjectTrnasform()
    {
        scale = Vector3.one;

        color = Color.white;
        alpha = 1.0f;
    }

    /// <summary>
    /// Writes local position and scale, then color to a UISprite or, only when there is no sprite,
    /// to a UILabel, then alpha to a UIPanel if present; a null object is ignored.
    /// </summary>
    public void SetObject(GameObject obj_)
    {
        if (obj_ == null) return;

        obj_.transform.localPosition = position;
        obj_.transform.localScale = scale;

        UISprite sprite15 = obj_.GetComponent<UISprite>();
        if (sprite15 != null) sprite15.color = color;
        else
        {
            UILabel label = obj_.GetComponent<UILabel>();
            if (label != null) label.color = color;
        }

        UIPanel panel = obj_.GetComponent<UIPanel>();
        if (panel != null)
        {
            panel.alpha = alpha;
        }
    }
}

[System.Serializable]
public class TimeScheduleData
{
    public int key;
    public string aniRootName;
    //TimeScheduler_ENTITY
    public DefineNGCGamePlay.TimeScheduler_ENTITY type;
    
    public float time;
    
    public string argument1;
    public string argument2;
    public float aniSpeed = 1.0f;
    
    public AnimationObjectTrnasform ready;
    public AnimationObjectTrnasform end;

    //tween position
    public AnimationObjectTrnasform tweenFrom;
    public AnimationObjectTrnasform tweenTo;
    public float duration = 1.0f;

    public AnimationCurve aniCurve;

    public TimeScheduleData()
    {
        ready = new AnimationObjectTrnasform();
        end = new AnimationObjectTrnasform();

        tweenFrom = new AnimationObjectTrnasform();
        tweenTo = new AnimationObjectTrnasform();

        aniCurve = new AnimationCurve();
    }

    public TimeScheduleData(TimeScheduleData data_)
    {
        ready = new AnimationObjectTrnasform();
        end = new AnimationObjectTrnasform();
        tweenFrom = new AnimationObjectTrnasform();
        tweenTo = new AnimationObjectTrnasform();

        aniCurve = new AnimationCurve();
        
        Copy(data_);
    }

    public void Copy(TimeScheduleData data_)
    {
        key = data_.key;
        aniRootName = data_.aniRootName;
        type = data_.type;
        time = data_.time;

        argument1 = data_.argument1;
        argument2 = data_.argument2;

        aniSpeed = data_.aniSpeed;

        // New instances are created before copying, so the snapshots are not shared with data_.
        ready = new AnimationObjectTrnasform();
        end = new AnimationObjectTrnasform();

        ready.Copy(data_.ready);
        end.Copy(data_.end);

        tweenFrom = new AnimationObjectTrnasform();
        tweenTo = new AnimationObjectTrnasform();
        tweenFrom.Copy(data_.tweenFrom);
        tweenTo.Copy(data_.tweenTo);

        duration = data_.duration;

        // AnimationCurve is a reference type, so this object and data_ share one curve; editing
        // its keys through either changes both.
        aniCurve = data_.aniCurve;
    }
}

public class TimeScheduleDataPrefab : MonoBehaviour
{
    public float m_DelayTime = 0.0f;         // 전체 딜레이 타임.
    public float m_TotalTime = 1.0f;        // 전체 플레이 타임
    public List<TimeScheduleData> m_DataList = new List<TimeScheduleData>();

    public void Copy(TimeScheduleDataPrefab data_)
    {
        m_TotalTime = data_.m_TotalTime;
        m_DelayTime = data_.m_DelayTime;

        // Clears first, so Copy replaces rather than appends; each entry goes through the copy
        // constructor, so entries are not shared with data_.
        m_DataList.Clear();
        for (int i = 0; i < data_.m_DataList.Count; ++i)
        {
            m_DataList.Add(new TimeScheduleData(data_.m_DataList[i]));
        }
    }
}

[AddComponentMenu("UI utility/UIEventScheduler/UIEventTimeScheduler")]
public class UIEventTimeScheduler : MonoBehaviour 
{
	/// <summary>
	/// Trigger that will initiate the animation.
	/// </summary>
	
	public enum Trigger
	{
		OnClick,
		OnActive,
        OnPress,
		Null,
	}

	public GameObject animationRoot;
    public GameObject timeScheduleData;
    public Trigger trigger;

	/// <summary>
	/// Message receiver that will have functions called.
	/// </summary>

	public GameObject msgTarget;

	/// <summary>
	/// Name of the function to call when the event gets fired (optional).
	/// </summary>

    public string readyMsgFunctionName;
    public string completeMsgFunctionName;
	
    /// <summary>
    /// Created on the first play and reused by later plays; cleared in OnDestroy.
    /// </summary>
    TimeScheduler scheduler;

    /// <summary>
    /// Key of the current run; CompleteCallBackFunc ignores completions that carry another key.
    /// </summary>
    private int mKey;
	bool mStarted = true;

	void OnEnable ()
	{
        if (mStarted && trigger == Trigger.OnActive)
        { play(); }
	}

	void OnClick ()
	{
		if (enabled && trigger == Trigger.OnClick)
		{ play(); }
	}

    void OnPress()
    {
        if (enabled && trigger == Trigger.OnPress)
        { play(); }
    }

	public void play ()
	{
        if (animationRoot == null) return;
        if (timeScheduleData == null) return;

        if (scheduler == null) scheduler = new TimeScheduler();

        // The ready message goes only to an active target with a function name set, and
        // SendMessage passes null as its argument.
        if (msgTarget != null && !string.IsNullOrEmpty(readyMsgFunctionName) && msgTarget.activeSelf)
        {
            msgTarget.SendMessage(readyMsgFunctionName, null);
        }

        // play() always runs with key 0, which CompleteCallBackFunc then matches.
        mKey = 0;
        scheduler.init( mKey, timeScheduleData, animationRoot.transform, null, CompleteCallBackFunc, null);
        scheduler.ready();
        scheduler.play();
    }

    /// <summary>
    /// Takes a caller-supplied key and completion callback and sends no ready message; because
    /// callBackFunc_ replaces CompleteCallBackFunc, no complete message reaches msgTarget.
    /// </summary>
    public void play( int message_, DelegateObjectFunc callBackFunc_)
    {
        if (animationRoot == null) return;
        if (timeScheduleData == null) return;

        if (scheduler == null) scheduler = new TimeScheduler();

        mKey = message_;
        scheduler.init( mKey, timeScheduleData, animationRoot.transform, null, callBackFunc_, null);
        scheduler.ready();
        scheduler.play();
    }

    public void stop()
    {
        if (scheduler != null)
        {
            scheduler.stop();
        }
    }

    void OnDestroy()
    {
        scheduler = null;
    }

    void CompleteCallBackFunc(object arg_)
    {
        // arg_ is unboxed to int, so the scheduler must pass the key as a boxed int; a key other
        // than the current one is dropped.
        if (mKey != (int)arg_) return;

        if (msgTarget != null && !string.IsNullOrEmpty(completeMsgFunctionName) && msgTarget.activeSelf)
        {
            msgTarget.SendMessage(completeMsgFunctionName, arg_);
        }
    }
}
