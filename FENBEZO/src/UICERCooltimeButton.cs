/*
 * Runs a cooldown on a button. Play hides the button, shows a shut sprite and a countdown, and
 * sets isCoolTimeStart so that Update calls updateFunc each frame. updateFunc first points to
 * UpdateCoolTime, which drains the fill. It then switches to UpdateLight, which fades the light
 * sprite in and finally restores the ready state. In PvP the remaining time comes from a
 * wall-clock end time; otherwise it comes from summed Time.deltaTime. OnEnable and Reset put the
 * button back to ready.
 */
using UnityEngine;

public class UICERCooltimeButton : MonoBehaviour
{
	delegate void	DelegateUpdateFunc(); //delegate declaration

	// Component //
	public PsdLayerSpriteFont	cooltimeText;
	public UISprite				cooltimeShutSprite;
	public UISprite 			changeCooltimeSpriteDark;
	public UISprite				changeCooltimeSprite;
	public UIButton				changeCooltimeBtn;

	
	// Data //
	public float	cooltime;

	
	public UISprite				lightMainSprite;
	public float				lightTime;

	// Logic Vars //
	bool  isCoolTimeStart;
	float elapsedTime;
	float maxClockCooltime;
	/// <summary>
	/// PvP only: the end time of the current phase, first the cooldown, then reused for the light
	/// fade.
	/// </summary>
	System.DateTime cooltimeForPvP = new System.DateTime();

	//delegate reference
	DelegateUpdateFunc	updateFunc;
	
	///
	/// Is coolTime?
	///
	public bool IsCoolTime()
	{
		return isCoolTimeStart;
	}
	
	void Start()
	{
		// Init //
		if(cooltimeShutSprite == null)
			return;

		if(cooltimeText == null)
			return;

		if(lightMainSprite == null)
			return;
	}
	
	void SetInitValue()
	{
		isCoolTimeStart = false;
		updateFunc = UpdateCoolTime;
		changeCooltimeBtn.gameObject.SetActive(true);
		changeCooltimeSpriteDark.gameObject.SetActive(false);
		cooltimeText.gameObject.SetActive(false);
		lightMainSprite.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Only stores the values; the cooldown itself starts with Play.
	/// </summary>
	public void SetValue(string iconName, int cooltime)
	{
		changeCooltimeSprite.spriteName = iconName;
		changeCooltimeSpriteDark.spriteName = iconName;
		this.cooltime = cooltime;
	}
	
	public void Reset()
	{
		SetInitValue();
	}

	void OnEnable()
	{
		SetInitValue();
	}
	
	private float GetCoolTimeForPvP()
	{	//여기의 _coolTimeForPvP 는 끝나는 시간..
		// Seconds left until cooltimeForPvP; negative once that time has passed.
		return (float)(cooltimeForPvP - System.DateTime.Now).TotalSeconds;
	}
	
	public void Play()
	{
		// Ignored while a cooldown runs, or when cooltime is zero or less.
		if( isCoolTimeStart == false && cooltime > 0.0f )
		{
		    changeCooltimeBtn.gameObject.SetActive(false);
			cooltimeShutSprite.gameObject.SetActive(true);
			changeCooltimeSpriteDark.gameObject.SetActive(true);
			cooltimeText.gameObject.SetActive(true);
			lightMainSprite.gameObject.SetActive(false);
			
			isCoolTimeStart			= true;
			cooltimeShutSprite.fillAmount 	= 1.0f;
			updateFunc 				= UpdateCoolTime;

			if( DefineNGCGamePlay.IS_PVP() )
			{
				cooltimeForPvP = System.DateTime.Now.AddSeconds( cooltime );
				
				//남은 쿨타임 정수...
				cooltimeText.text = ( (int)GetCoolTimeForPvP() + 1 ).ToString();
			}
			else
			{
				elapsedTime				= 0.0f;
				// In this branch, with cooltime 5 the text starts at "6". It shows "5" on the
				// first frame where maxClockCooltime falls below 5.
				maxClockCooltime		= cooltime;
				//남은 쿨타임 정수...
				cooltimeText.text = ( (int)cooltime +1 ).ToString();
			}
		}
	}
	
	public void ShowMask(bool bShow)
	{
	}
	
	void UpdateCoolTime()
	{
		///<<< PVP 와 Ingame이 다르게 처리한다...
		if( DefineNGCGamePlay.IS_PVP() )
		{
			float coolTimeForRemained = GetCoolTimeForPvP();
			
			if( coolTimeForRemained >= 0.0f )
			{
				// The fill shrinks with the time left, e.g. 3 of 10 seconds left gives 0.3.
				float amount		= ( coolTimeForRemained ) / cooltime;
				cooltimeShutSprite.fillAmount = amount;
				
				//남은 쿨타임 정수...
				cooltimeText.text = ( (int)coolTimeForRemained +1 ).ToString();
			}
			else
			{
				// The same field now marks the end of the light fade, lightTime seconds from now.
				cooltimeForPvP = System.DateTime.Now.AddSeconds( lightTime );
				//남은 쿨타임 정수...
				cooltimeText.text = string.Empty;
	
				cooltimeText.gameObject.SetActive(false);
				lightMainSprite.gameObject.SetActive(true);
				
				lightMainSprite.alpha = 0.0f;
				updateFunc = UpdateLight;
			}
		}
		else
		{
			elapsedTime +=  Time.deltaTime;
			float amount = elapsedTime / cooltime;
			// The fill is 1 minus the elapsed share, e.g. 2 of 8 seconds elapsed gives 0.75.
			cooltimeShutSprite.fillAmount = 1 - amount;
			
			maxClockCooltime -=  Time.deltaTime;
			
			//남은 쿨타임 정수...
			cooltimeText.text = ( (int)maxClockCooltime +1 ).ToString();

			if( elapsedTime > cooltime )
			{				
				// Reset so that UpdateLight can reuse elapsedTime to time the fade.
				elapsedTime			= 0.0f;
				//남은 쿨타임 정수...
				cooltimeText.text = string.Empty;

				cooltimeText.gameObject.SetActive(false);
				lightMainSprite.gameObject.SetActive(true);
				
				lightMainSprite.alpha = 0.0f;
				updateFunc = UpdateLight;
			}
		}
	}
	
	void UpdateLight()
	{
		///<<< PVP 와 Ingame이 다르게 처리한다...
		if( DefineNGCGamePlay.IS_PVP() )
		{
			float light = GetCoolTimeForPvP();
			
			if( light >= 0.0f )
			{
				float amount = ( light ) / lightTime;
				// Alpha rises as the end nears: 1 second left of a 4 second lightTime gives 0.75.
				lightMainSprite.alpha = 1 - amount;
			}
			else
			{
				changeCooltimeBtn.gameObject.SetActive(true);
				cooltimeShutSprite.gameObject.SetActive(false);
				changeCooltimeSpriteDark.gameObject.SetActive(false);
				cooltimeText.gameObject.SetActive(false);
				lightMainSprite.gameObject.SetActive(false);
				
				isCoolTimeStart = false;
				updateFunc = UpdateCoolTime;
			}
		}
		else
		{
			elapsedTime +=  Time.deltaTime;
			float amount = elapsedTime / lightTime;
			lightMainSprite.alpha = amount;
			
			if( elapsedTime > lightTime )
			{
				changeCooltimeBtn.gameObject.SetActive(true);
				cooltimeShutSprite.gameObject.SetActive(false);
				changeCooltimeSpriteDark.gameObject.SetActive(false);
				cooltimeText.gameObject.SetActive(false);
				lightMainSprite.gameObject.SetActive(false);
				
				elapsedTime			= 0.0f;
				isCoolTimeStart 	= false;
				updateFunc 			= UpdateCoolTime;
			}
		}
	}
	
	void Update()
	{
		// Nothing runs until Play sets the flag; UpdateLight clears it when the fade ends, in both
		// modes.
		if( isCoolTimeStart == true )
		{
			updateFunc();
		}
	}
}
