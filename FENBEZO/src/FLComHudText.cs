using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 플레이어나 몬스터가 스폰됬을 때 이름을 보여줌.
/// </summary>

[AddComponentMenu("SolriRel/NGUI/FLComHudText")]
public class FLComHudText:MonoBehaviour
{

	public List<UIFont> fontList = new List<UIFont>();

	public List<AnimationClip> textAnimations = new List<AnimationClip>();
    public GameObject hudTextPrefab;
    public UILabel.Effect effect;
    public bool isUseRandomAnimation;
    public bool isFollowTarget;


	List<FLComHudTextAni> useList = new List<FLComHudTextAni>();
    List<FLComHudTextAni> unUsedList = new List<FLComHudTextAni>();

    Camera mainCamera;
    Camera uiCamera;
    int counter = 0;

    int aniPos = 0;
    Transform myTrans;
	Transform target;
    Vector3 targetPos;

    bool isUITarget;

    string preAniName;

    // 업데이트 함수를 변경 시킬 델리게이트
    delegate void DelegateUpdateFunc();
    DelegateUpdateFunc updateFunc;


    void Awake()
	{
	}


    /// <summary>
    /// 초기화 처리
    /// </summary>
    /// <param name='isUITarget'>
    /// Is UI target.
    /// <br>uiPanel에 속했는지</br>
    /// </param>
    /// <param name='mainCameraGO'>
    /// Main camera GO.
    /// <br>카메라를 찾을 수 없을 때</br>
    /// </param>
    /// <param name='uiCameraGO'>
    /// UI camera GO.
    /// <br>UI 카메라를 찾을 수 없을 때</br>
    /// </param>
    public bool Initialize(bool isUITarget, GameObject mainCameraGO, GameObject uiCameraGO)
    {
        if (mainCameraGO == null)
        {

            enabled = false;
            return false;

        }
        else
        {
            mainCamera = mainCameraGO.camera;
        }

        if (uiCameraGO == null)
        {
            enabled = false;
            return false;
        }
        else
        {
            this.isUITarget = isUITarget;
            uiCamera = uiCameraGO.camera;
        }


        myTrans = transform;


        if (isFollowTarget)
        {
            updateFunc = new DelegateUpdateFunc(UpdateFollowTarget);
        }
        else
        {
            updateFunc = new DelegateUpdateFunc(UpdateNotFollow);
        }


        return true;
    }


    /// <summary>
    /// isFollowTarget 변수대신 사용 
    /// </summary>
    /// <param name='isFollowTarget'>
    /// Is follow target.
    /// <br>타겟 따라다닌다는 업데이트 함수 설정</br>        
    /// </param>
	public void SetFollowTarget(bool isFollowTarget)
	{
		this.isFollowTarget = isFollowTarget;
		
        if(isFollowTarget)
        {
            updateFunc = new DelegateUpdateFunc(UpdateFollowTarget);
        }
        else
        {
            updateFunc = new DelegateUpdateFunc(UpdateNotFollow);
        }
    }
    
    
    public bool isVisible { get { return useList.Count != 0; } }

    /// <summary>
    /// 재사용 가능한 텍스트 애니가 있으면 꺼내 쓰고, 없으면 새로 생성한다.
    /// </summary>
    FLComHudTextAni Create(int fontPos, Vector3 offset)
    {
        if (unUsedList.Count > 0)
        {
            FLComHudTextAni txtAni = unUsedList[unUsedList.Count - 1];
            unUsedList.RemoveAt(unUsedList.Count - 1);

            txtAni.label.depth = NGUITools.CalculateNextDepth(gameObject);
            txtAni.gameObject.SetActive(true);

            useList.Add(txtAni);

            return txtAni;
        }

        // Create the text
        GameObject go = NGUITools.AddChild(gameObject, hudTextPrefab);
        FLComHudTextAni retTxtAni = go.GetComponent<FLComHudTextAni>();

        retTxtAni.name = counter.ToString();
        retTxtAni.label.effectStyle = effect;
        retTxtAni.HudText = this;

        useList.Add(retTxtAni);
        ++counter;

        return retTxtAni;
    }


	// 텍스트 ani 종료
	public void Delete(FLComHudTextAni textAni)
	{
		useList.Remove(textAni);
		unUsedList.Add(textAni);

		textAni.gameObject.SetActive(false);
	}


	//HudText 추가
	public void Add(Transform target, object obj, Color c, Vector3 offset, float scale = 1, bool isViewNumSign = false, string animationName = null)
	{
		AddWithFont(target, obj, c, 0, offset, scale, isViewNumSign, animationName);
	}
	
	//HudText 추가
	public void AddPlayPreAniWithFont(Transform target, object obj, Color c, int fontPos, Vector3 offset, float scale = 1, bool isViewNumSign = false)
	{
		AddWithFont(target, obj, c, fontPos, offset, scale, isViewNumSign, preAniName);
	}

	//HudText 추가
	public void AddWithFont(Transform target, object obj, Color c, int fontPos, Vector3 offset, float scale = 1, bool isViewNumSign = false, string animationName = null)
	{
		if(!enabled)
			return;

		bool isNum = false;
		float value = 0;

		if(obj is float)
		{
			isNum = true;
			value = (float)obj;
		}
		else if(obj is int)
		{
            isNum = true;
            value = (int)obj;
        }

        FLComHudTextAni txtAni = Create(fontPos, offset);
        txtAni.label.color = c;
        txtAni.label.bitmapFont = fontList[fontPos];
        txtAni.label.spacingX = -3;
        txtAni.transform.localPosition = offset;

        Transform labelTrans = txtAni.label.transform.parent;
        labelTrans.localScale = new Vector3(scale, scale, scale);


        // 숫자이고 부호를 표시해야한다면 +,- 숫자.
        if (isNum && isViewNumSign)
        {            
            // - 는 자동으로 붙어서 출력된다.
            txtAni.label.text = value < 0 ? Mathf.RoundToInt(value).ToString() : "+" + Mathf.RoundToInt(value);
        }
        else
        {
            txtAni.label.text = obj.ToString();
        }
        SetPos(target);


        // 에니메이션 지정이 없고 랜덤이 켜진 상태면 랜덤
        if (animationName == null && isUseRandomAnimation)
		{
            aniPos++;
            if (aniPos >= textAnimations.Count)
            {
                aniPos = 0;
            }

			txtAni.Play(textAnimations[aniPos].name);

			preAniName = textAnimations[aniPos].name;
		}
        // 에니메이션에 대한 설정값이 들어 와 있으면 그것을 가지고 처리
        else if (animationName != null)
        {
			txtAni.Play(animationName);
			preAniName = animationName;
		}
        // 랜덤도 아니고 특정 에니메이션 설정값이 없으면 첫번째 에니메이션
        else
        {
			txtAni.Play(textAnimations[aniPos].name);
			preAniName = textAnimations[aniPos].name;
		}

        // 타겟을 따라 다니지 않는다면 현재 타겟 위치를 설정해준다.
        if (!isFollowTarget)
        {
            targetPos = target.position;
        }
    }


    void OnDisable()
	{
		int counter = useList.Count;
		while(counter > 0)
		{
			FLComHudTextAni textAni = useList[--counter];
			
			if(textAni.label != null)
			{
                textAni.enabled = false;
                textAni.label.enabled = false;
			}
            else
            {
                useList.RemoveAt(counter);
            }
		}
	}


	//HudText위치 설정
	void SetPos(Transform target)
	{
		this.target = target;
	}




	void Update()
	{
        updateFunc();
	}



    // target이 NULL인상태고 HudText가 표시되고 있을 때 처리
    void UpdateDestory()
    {
        if (!isVisible)
        {
            return;
        }


        Vector3 pos = Vector3.zero;

        //따라가는 대상을 설정하지 않았다면 타겟이 게임 오브젝틀 일 경우 월드->뷰표트로 변경후 ui공간에 월드 좌표를 가져오도록 한다.
        if (!isUITarget)
        {
            pos = mainCamera.WorldToViewportPoint(targetPos);
            transform.position = uiCamera.ViewportToWorldPoint(pos);
        }
        else
        {
            // UI와 NGUI공간은 동일한 월드 좌표를 가지고 있다 -> 위치를 바로 가져온다.
            transform.position = targetPos;
        }

        // 계산한 대로 변경 
        pos = myTrans.localPosition;
        pos.z = 0;
        myTrans.localPosition = pos;        
    }

    void UpdateFollowTarget()
    {
        if (target != null && useList.Count > 0)
        {
            Vector3 curPos = myTrans.localPosition;

            Vector3 pos = Vector3.zero;

            //따라가는 대상을 설정하지 않았다면 타겟이 게임 오브젝틀 일 경우 월드->뷰표트로 변경후 ui공간에 월드 좌표를 가져오도록 한다.
            if (!isUITarget)
            {
                pos = mainCamera.WorldToViewportPoint(target.position);
                transform.position = uiCamera.ViewportToWorldPoint(pos);
            }
            else
            {
                // UI와 NGUI공간은 동일한 월드 좌표를 가지고 있다 -> 위치를 바로 가져온다.
                transform.position = target.position;
            }

            // 계산한 대로 변경 
            pos = myTrans.localPosition;
            pos.z = 0;
            myTrans.localPosition = Vector3.Lerp(curPos, pos, 0.2f);
        }
    }
    
    void UpdateNotFollow()
    {
		if (useList.Count > 0)
		{
			Vector3 pos = Vector3.zero;

            //따라가는 대상을 설정하지 않았다면 타겟이 게임 오브젝틀 일 경우 월드->뷰표트로 변경후 ui공간에 월드 좌표를 가져오도록 한다.
            if (!isUITarget)
            {
                pos = mainCamera.WorldToViewportPoint(targetPos);
                transform.position = uiCamera.ViewportToWorldPoint(pos);
            }
            else
            {
                // UI와 NGUI공간은 동일한 월드 좌표를 가지고 있다 -> 위치를 바로 가져온다.
                transform.position = targetPos;
            }

            // 계산한 대로 변경 
            pos = myTrans.localPosition;
            pos.z = 0;
            myTrans.localPosition = pos;
        }
    }



    /// <summary>
    /// 파괴
    /// </summary>
    public void Destory()
    {
        // 현재 타겟 위치를 설정해준다.
        if (isFollowTarget && target != null)
        {
            targetPos = target.position;
        }

        target = null;

        updateFunc = new DelegateUpdateFunc(UpdateDestory);
    }
}
