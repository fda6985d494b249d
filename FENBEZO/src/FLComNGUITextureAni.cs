using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 텍스처 fade 에니메이션하기 위한 클래스
/// </summary>
public class FLComNGUITextureAniComparer : IComparer<Texture>
{
    public int Compare(Texture x, Texture y)
    {
        if(x.name.CompareTo(y.name) > 0)
        {
            return 1;
        }
        else if(x.name.CompareTo(y.name) < 0)
        {
            return -1;
        }

        return 0;
    }
}

[AddComponentMenu("SolriRel/NGUI/FLComNGUITextureAni")]

public class FLComNGUITextureAni : MonoBehaviour
{
    // 텍스처 리스트
    public List<Texture> texList = new List<Texture>();

    //시작 전 대기
    public float fadeStartTime;

    // fadeIn + fadeOut 경과 시간
    public float fadeTime;
    public UITexture uiTextureCur;
    public UITexture uiTextureNext;

    public bool isFullScreenSize;

    public bool useBlending;

    // 모든 프로세스가 끝난 후에 호출되는 함수가 존재하는 오브젝트
    public GameObject completeReceiveMsgGO;
    // 모든 프로세스가 끝난 후에 호출되는 함수 이름
    public string completeReceiveMsg;

    // 텍스처 변경 시 호출되는 함수 호출 회수
    public int callbackCount;
    // Process가 종료되면 호출되는 함수가 존재하는 오브젝트
    public GameObject callbackReceiveMsgGO;
    // Process가 종료되면 호출되는 함수 이름
    public string callbackReceiveMsg;

    float curElapsedTime;

    int progressCount;
    int curProgress;

    bool isFadeStart;
    bool isPlay;

    //함수를 교체하도록 할 델리게이트
    delegate void DelegateUpdateFunc();
    DelegateUpdateFunc updateFunc;


    void Start()
    {
    }


	/// <summary>
	/// 실행
	/// </summary>
	public void Play()
    {
        uiTextureCur.gameObject.SetActive(true);
        if (useBlending)
        {
            uiTextureNext.gameObject.SetActive(true);
        }

        if (isFullScreenSize)
        {
            uiTextureCur.transform.localScale = new Vector3(Screen.width, Screen.height, 1);
            uiTextureNext.transform.localScale = new Vector3(Screen.width, Screen.height, 1);
        }
        
        progressCount = useBlending ? texList.Count - 1 : texList.Count;
        curProgress = 0;

        isPlay = true;
        ChangeTexture(curProgress);

        updateFunc = new DelegateUpdateFunc(UpdateFadeStartTime);        
    }	


	void Update()
	{
		if(isPlay == true)
			updateFunc();
	}

	// fadeStartTime 기간동안 대기
	void UpdateFadeStartTime()
    {
        curElapsedTime += Time.deltaTime;

        if (curElapsedTime >= fadeStartTime)
        {
            updateFunc = new DelegateUpdateFunc(UpdateFade);
            curElapsedTime = 0;
        }        
    }


	// fadein => fadeout 기간동안 aniCount수 만큼 반복해서 처리
	void UpdateFade()
    {
        curElapsedTime += Time.deltaTime;

        // 모든 처리가 끝났을 때
        if (curElapsedTime >= fadeTime)
        {
            if(useBlending)
            {
                uiTextureCur.color = new Color(1, 1, 1, 0);
                uiTextureNext.color = new Color(1, 1, 1, 1);
            }
            else
            {
                uiTextureCur.color = new Color(1, 1, 1, 1);
            }
            ++curProgress;            

            // 텍스처 변경 콜백 호출
            if (callbackCount == curProgress && callbackReceiveMsgGO != null)
            {
                callbackReceiveMsgGO.SendMessage(callbackReceiveMsg, SendMessageOptions.DontRequireReceiver);
            }

            // 끝인경우 - 완료 함수 호출
            if (curProgress >= progressCount)
            {
                if(completeReceiveMsgGO != null)
                {
                    completeReceiveMsgGO.SendMessage(completeReceiveMsg, SendMessageOptions.DontRequireReceiver);
                }
                isPlay = false;
            }
            // 아직 끝이 아닌경우
            else
            {
                updateFunc = new DelegateUpdateFunc(UpdateFadeStartTime);
                ChangeTexture(curProgress);
            }
            curElapsedTime = 0;
        }
        else
        {
            if (useBlending)
            {
                uiTextureCur.color = new Color(1, 1, 1, 1 - curElapsedTime / fadeTime);
            }
        }
    }

    // 텍스처 변경
    void ChangeTexture(int progress)
    {
        if (progress >= texList.Count)
        {
            return;
        }


        uiTextureCur.mainTexture = texList[progress];
        if(useBlending && progress + 1 < texList.Count)
        {
            uiTextureNext.mainTexture = texList[progress + 1];
        }


        uiTextureCur.color = new Color(1, 1, 1, 1);
        if (useBlending)
        {
            uiTextureNext.color = new Color(1, 1, 1, 1);
        }
    }

    // 로드된 타이밍 차이로 해서 텍스처 리스트에서 순서가 바뀔 수 있는데 텍스처 이름으로 정렬하는 용도 함수
    public void Sort()
    {
        texList.Sort(new FLComNGUITextureAniComparer());
    }
}
