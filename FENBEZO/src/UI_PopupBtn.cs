/*
 * Context popup of up to BN_COUNT buttons that opens where a touch ended. Callers set names and
 * delegates before activating it, because OnEnable shows only the leading buttons that have a
 * delegate and places the panel. OnDisable drops every delegate and hides every button, so each
 * opening needs its delegates set again. A button press runs its delegate and closes the popup; a
 * background tap closes it without running anything.
 */
using UnityEngine;

public class UI_PopupBtn : MonoBehaviour 
{
	public static readonly int BN_COUNT = 10;
	public UIImageButton[] bn;
	public Transform trOffset;
	float width;
	float height;
	public Camera mainCamera;

	UILabel[] laBnName;

	public delegate void DelegateBnDown();
	DelegateBnDown[] delegateBnDown;

	void Awake ()
	{
		delegateBnDown = new DelegateBnDown[BN_COUNT];
		// Replaces any array assigned in the inspector with the children "BN_0" to "BN_9" under
		// trOffset; each child needs its own "Label" child.
		bn = new UIImageButton[BN_COUNT];
		laBnName = new UILabel[BN_COUNT];
		for( int i = 0; i < BN_COUNT; i++ )
		{
			bn[i] = trOffset.FindChild("BN_" + i).GetComponent<UIImageButton>();
			laBnName[i] = bn[i].transform.FindChild("Label").GetComponent<UILabel>();
		}
	}

	void Start () 
	{
	}

	void OnDisable()
	{
		for( int i = 0; i < BN_COUNT; i++ )
		{
			delegateBnDown[i] = null;

			if( bn[i] != null )
			{
				bn[i].gameObject.SetActive(false);
			}
		}
	}

	void OnEnable()
	{
		Vector3 vTouchPositoin;
		vTouchPositoin = new Vector3();
		// Without an ended touch, the position stays at the screen origin.
		foreach( Touch ch in Input.touches )
		{
			if( ch.phase == TouchPhase.Ended )
			{
				vTouchPositoin = ch.position;
				break;
			}
		}
		trOffset.position = mainCamera.ScreenToWorldPoint( vTouchPositoin );

		height = 0f;
		// Counting stops at the first empty delegate, so a gap hides every later button; each
		// shown button adds 70 to height.
		for( int i = 0; i < BN_COUNT; i++ )
		{
			if( delegateBnDown[i] != null )
			{
				bn[i].gameObject.SetActive(true);
				height += 70;
			}
			else
			{
				break;
			}
		}

		float yPos = 0;
		Vector3 vPos = trOffset.localPosition;
		// Keeps the bottom edge at -288 or above: a y of -100 with three buttons gives a bottom of
		// -310, so y becomes -100 + 22 = -78.
		float bottomPos = -height + vPos.y;
		if(bottomPos < -288f)
		{
			yPos = vPos.y + ( -bottomPos - 288 );
		}
		else
		{
			yPos = vPos.y;
		}

		// The x position plus 61 is clamped to -412..412; for example, an x of 380 gives 441,
		// which is clamped to 412.
		float xPos = 0;
		if( vPos.x + 61f < -412f )
		{
			xPos = -412;
		}
		else if( vPos.x + 61f > 412f )
		{
			xPos = 412;
		}
		else 
		{
			xPos = vPos.x + 61;
		}

		//트랜스폼 값이 초기화 된 다음 바텀의 y값을 알수 있음

		trOffset.localPosition = new Vector3( xPos, yPos );
	}

	public void BN_btn(GameObject obj)
	{
		for( int i = 0; i < BN_COUNT; i++ )
		{
			// Buttons are matched by object name, and the popup closes even when no delegate ran.
			if( obj.name == "BN_" + i )
			{
				if( delegateBnDown[i] != null )
				{
					delegateBnDown[i]();				
				}
			}
		}
		gameObject.SetActive(false);
	}

	public void BN_BG()
	{
		gameObject.SetActive(false);
	}

	public void SetBtnName(params string[] args)
	{
		// Arguments past BN_COUNT are ignored, and labels that get no argument keep their old
		// text.
		for( int i = 0; i < args.Length; i++ )
		{
			if( i >= BN_COUNT )
			{
				break;
			}
			laBnName[i].text = args[i];
		}
	}

	public void SetBtnName(params int[] nFLLocalizeID)
	{
		for( int i = 0; i < nFLLocalizeID.Length; i++ )
		{
			if( i >= BN_COUNT )
			{
				break;
			}
			laBnName[i].text = SolriRel.FLLocalizeMgr.Instance.Find(nFLLocalizeID[i]);
		}
	}
	
	public void SetBtnDelegate(params DelegateBnDown[] del)
	{
		// Only the first del.Length delegates are set; later entries keep their value, which is
		// null after OnDisable.
		for( int i = 0; i < del.Length; i++ )
		{
			if( i >= BN_COUNT )
			{
				break;
			}
			delegateBnDown[i] = del[i];
		}
	}
}
