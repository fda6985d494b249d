using UnityEngine;
using System.Collections.Generic;

namespace SolriRel
{
/// <summary>
/// 값을 설정할 수 있으며, 값이 변경될 수 있고 원상복귀 역시 가능하도록하는 기능의 베이스 class.
/// <br>사용 방법 :</br>
/// <br>각각 기능정의에 필요한 자료를 argument로 생성자에 전달한다.</br>
/// <br>설정에 필요한 자료는 SetSaveChangeArgs()를 통해서 변경한 값들을 미리 set 한다.</br>
/// <br>ChangeValue()를 통해서 변경하구자하는 값으로 칸지한다.</br>
/// <br>Revert()를 통해서 ChangeValue()를 통해 변경한 값을 원상복귀한다.</br>
/// </summary>
public abstract class FLChangeRevert
{
	//원상복귀에 필요한 정보들
	private object originArgs;
	//원상복귀 정보 저장을 위한 정보들
	private object saveChangeArgs;
	//원상복귀에 대한 실제 로직을 처리하는 곳에서 사용하는 변수
	protected object applyChangeArgs;

	protected abstract void OnSetSaveChangeArgs(object saveChangeArgs);
	protected abstract void OnSetApplyChangeArgs(object applyChangeArgs);
	protected abstract void OnRevert();
	protected abstract void OnChangeValue();


	public FLChangeRevert(object originArgs, object saveChangeArgs)
    {
		this.originArgs = originArgs;
		this.saveChangeArgs = saveChangeArgs;
		this.applyChangeArgs = saveChangeArgs;
	}

	protected object OriginArgs
	{
		get
		{
			return originArgs;
		}
	}


	public void SetSaveChangeArgs(object saveChangeArgs)
	{
		this.saveChangeArgs = saveChangeArgs;
		OnSetSaveChangeArgs(saveChangeArgs);
	}

	public void SetApplyChangeArgs(object applyChangeArgs)
	{
		this.applyChangeArgs = applyChangeArgs;
		OnSetApplyChangeArgs(this.applyChangeArgs);
	}

	public void ChangeValue()
	{
		applyChangeArgs = saveChangeArgs;
		OnSetApplyChangeArgs(applyChangeArgs);
		OnChangeValue();
	}
	public void ChangeValue(object changeArgs)
	{
		applyChangeArgs = changeArgs;
		OnSetApplyChangeArgs(applyChangeArgs);
		OnChangeValue();
	}
	public void Revert()
	{
		OnRevert();
	}
}

/// <summary>
/// FLChangeRevert의 상속받은 클래스들을 관리하는 클래스<br>
/// 사용하고자하는 값에 대한 FLChangeRevert가 없으면 Add함수나 Initialize함수를 통해서
/// 추가할 수 있다.
/// </summary>
public class FLChangeRevertMgr
{
    //처리 할 시간 프로세스 리스트 - 처리가 끝나면 삭제된다.
    List<FLChangeRevertTime> timeProcList = new List<FLChangeRevertTime>();

    //ChangeRevert 리스트
    List<FLChangeRevert> changeRevertList = new List<FLChangeRevert>();


    public FLChangeRevertMgr() { }

    /// <summary>
	/// Crs the list.
    /// </summary>
    /// <param name='crList'>
    /// Cr list.
    /// </param>
    public void Initialize(List<FLChangeRevert> crList)
    {
        changeRevertList = crList;
    }

    /// <summary>
    /// 파라미터로 들어온 타입의 ChangeRevert와 시간 처리를 지원하기위해 추가된 타입인
    /// FLChangeRevertTimeFade 처리를 한다.
    /// </summary>
    /// <param name='type'>
    /// Type.
    /// </param>
    /// <param name='time'>
    /// Time.
    /// </param>
    public void AddWithTime(System.Type type, FLChangeRevertTime time)
    {
        FLChangeRevert cr = GetChangeRevert(type);

        switch (time.TimeType)
        {
            case FLChangeRevertTime.TIME_TYPE.FADE_IN_OUT:

                FLChangeRevertTimeFade fadeTime = time as FLChangeRevertTimeFade;
                FLIChangeRevertProcFade fadeProc = cr as FLIChangeRevertProcFade;

                fadeTime.Initialize(fadeProc);
                timeProcList.Add(fadeTime);
                break;
        }
    }


    /// <summary>
    /// ChangeRevert를 이용하는 패러미터로 받은 타입에 대한 Change 함수를 호출.
    /// <br>해당 타입의 ChangeRevert가 없으면 처리 되지 않는다.</br>
    /// </summary>
    /// <param name='type'>
    /// Type.
    /// </param>
    public void Change(System.Type type)
    {
        FLChangeRevert cr = GetChangeRevert(type);
        if (cr != null)
        {            
            cr.ChangeValue();
        }
    }
    /// <summary>
    /// ChangeRevert를 이용하는 패러미터로 받은 타입에 대한 Change 함수를 호출.
    /// <br>해당 타입의 ChangeRevert가 없으면 처리 되지 않는다.</br>
    /// </summary>
    /// <param name='type'>
    /// Type.
    /// </param>
    public void Change(System.Type type, object changeArgs)
    {
        FLChangeRevert cr = GetChangeRevert(type);
        if (cr != null)
        {
            cr.ChangeValue(changeArgs);
        }
    }
    /// <summary>
    /// ChangeRevert를 이용하는 패러미터로 받은 타입에 대한 Revert 함수 호출.
    /// <br>해당 타입의 ChangeRevert가 없으면 처리 되지 않는다.</br>
    /// </summary>
    /// <param name='type'>
    /// Type.
    /// </param>
    public void Revert(System.Type type)
    {
        FLChangeRevert cr = GetChangeRevert(type);
        if (cr != null)
        {
            cr.Revert();
        }
    }


    /// <summary>
    /// ChangeRevert를 패러미터로 받아서 리스트에 추가
    /// </summary>
    /// <param name='cr'>
    /// Cr.
    /// </param>
    public void Add(FLChangeRevert cr)
    {
        System.Type type = cr.GetType();

        foreach (FLChangeRevert addedCr in changeRevertList)
        {
            if (addedCr.GetType() == type)
            {
                // 같은 클래스이니 추가하지않는다.
                return;
            }
        }
        changeRevertList.Add(cr);
    }

    /// <summary>
    /// 패러미터로 받은 타입과 일치하는 ChangeRevert - 타입은 스크립트 이름으로 되어 있다.
    /// <example>
    ///     public class TestCR : FLChangeRevert {}
    ///     TestCR testCR = chRevertMgr.GetChangeRevert(typeof(TestCR)) as TestCR;
    /// </example> 
    /// </summary>
    /// <returns>
    /// The change revert.
    /// </returns>
    /// <param name='type'>
    /// Type.
    /// </param>
    private FLChangeRevert GetChangeRevert(System.Type type)
    {
        foreach (FLChangeRevert cr in changeRevertList)
        {
            if (cr.GetType() == type)
            {
                return cr;
            }
        }

        return null;
    }


    
    public void Update(float elapsedTime)
    {
		for (int i = timeProcList.Count - 1; i >= 0; --i)
		{
			if(timeProcList[i].Update(elapsedTime) == true)
			{
                timeProcList.RemoveAt(i);
            }
        }
    }
}
}
