/*
 * Swaps between two gauge sprites, index 0 normal and index 1 awake. state starts at 0 and picks
 * which sprite SetAmount fills, so mainSprite needs at least two entries.
 */
using UnityEngine;

public class UICERGaugebarAwake : MonoBehaviour
{
	delegate void	DelegateUpdateFunc();

	public UISprite[]			mainSprite;
	public NGUIAnimationInfo	awakeingAni = new NGUIAnimationInfo();
	
	float elapsedTime;

	DelegateUpdateFunc	 updateFunc;

	int state;	//0 = normal, 1 = awake
	int	NORMAL_STATE = 0;
	int	AWAKE_STATE = 1;

	public void Initialize()
	{

	}
	public void SetAmount(float amount)
	{
		mainSprite[state].fillAmount = amount;
	}

	public void StartAwake()
	{
		// state is set first, so later SetAmount calls fill the awake sprite.
		state = AWAKE_STATE;
		mainSprite[state].gameObject.SetActive(true);
		mainSprite[NORMAL_STATE].gameObject.SetActive(false);
	}

	public void EndAwake()
	{
		state = NORMAL_STATE;
		mainSprite[state].gameObject.SetActive(true);
		mainSprite[AWAKE_STATE].gameObject.SetActive(false);
	}

}
