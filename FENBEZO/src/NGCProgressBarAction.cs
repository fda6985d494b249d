using UnityEngine;

/// <summary>
/// 경험치 바 연출: 등록된 값 (시작 레벨, 비율) 에서 바뀐 값까지 바를 채운다.
/// 레벨이 오르면 끝까지 채우고 0 부터 다시, 레벨 라벨도 올린다. 끝나면 받은 함수를 부른다.
/// </summary>
public class NGCProgressBarAction : MonoBehaviour
{
	public UISlider progressBar;
	public UILabel labelLevel;
	public float fillPerSecond = 1.0f;		// 초당 채우는 양 (한 레벨 = 1)

	private ExpData registeredData = new ExpData(1, 0.0f);
	private ExpData changeData = new ExpData(1, 0.0f);

	private bool isPlay = false;
	private int curLevel;
	private float curRate;
	private DelegateObjectFunc finishFunc = null;

	public void SetRegisteredData(ExpData data_)
	{
		registeredData = data_;
		SetBar(data_.level, data_.rate);
	}

	public void SetChangeData(ExpData data_)
	{
		changeData = data_;
	}

	public void Play(DelegateObjectFunc finishFunc_)
	{
		finishFunc = finishFunc_;
		curLevel = registeredData.level;
		curRate = registeredData.rate;
		isPlay = true;
		SetBar(curLevel, curRate);
	}

	void Update()
	{
		if (!isPlay)
			return;

		curRate += fillPerSecond * Time.deltaTime;

		if (curLevel < changeData.level)
		{
			if (curRate >= 1.0f)
			{
				curLevel++;
				curRate = 0.0f;
			}
		}
		else if (curRate >= changeData.rate || curLevel > changeData.level)
		{
			curLevel = changeData.level;
			curRate = changeData.rate;
			isPlay = false;
		}

		SetBar(curLevel, curRate);

		if (!isPlay)
		{
			registeredData = changeData;
			DelegateObjectFunc func = finishFunc;
			finishFunc = null;
			if (func != null)
				func(null);
		}
	}

	private void SetBar(int level_, float rate_)
	{
		if (progressBar != null)
			progressBar.value = Mathf.Clamp01(rate_);
		if (labelLevel != null)
			labelLevel.text = level_.ToString();
	}
}
