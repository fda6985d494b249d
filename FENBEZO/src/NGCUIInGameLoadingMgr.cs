using UnityEngine;

public class NGCUIInGameLoadingMgr : MonoBehaviour
{
	public static NGCUIInGameLoadingMgr root = null;
	public Camera uiCamera;
	
	// loading bar
	public UISprite		loadingBarImg = null;
	public UILabel 		loadingTextLab = null;

	// card info
	public UILabel		cardNameLab = null;
	public UILabel		cardAttributeLab = null;
	public UILabel		cardSkillContentLab = null;
	public UILabel		gameTip = null;
	
	// background
	public UITexture	backgroundTex = null;
	
	//---------------------------------------------------------------------------------------
	void Awake()
	{
		root = this;

		DontDestroyOnLoad(this);	// Awake is called before Start so even if Start is already called this object is mark as don't destroy.
	}
	
	//---------------------------------------------------------------------------------------
	void Start()
	{
	}

	//---------------------------------------------------------------------------------------
	void OnDestroy()
	{
		root = null;
	}
}
