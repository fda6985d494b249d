/*
 * Manages the player character model shown in the lobby. LoadMyCharacter destroys the current
 * model and asks the customization loader to build the base, armor and weapon. The
 * LoadResultMainChaFunc callback stores the new base, takes its LobbyAniCtrl, attaches it to the
 * rotate control and then calls the caller's callback once. Armor and weapon swaps reuse the
 * stored base. Every load returns at once while resources are downloading.
 */
using UnityEngine;
using SolriRel;

public class NGCLobbyResCha
{
	private NGCResChaCustomization m_ResChaCustomization;
	private Vector3 m_CreatePos;
	private Vector3 m_CreateRot;
	/// <summary>
	/// Null until the first successful load, and again after DestroyBaseModel.
	/// </summary>
	private NGCResChaBaseInfo m_MyResChaBase;
	private FLControlObjRotate m_ChaRootWithUIGO;
	
	/// <summary>
	/// One-shot callback for LoadMyCharacter; it is cleared after it is invoked.
	/// </summary>
	private DelegateResourceResultArgsFunc m_LobbyResultWhenChangeBaseFunc;
	
	private LobbyAniCtrl m_LobbyAniCtrl;
	
	public NGCLobbyResCha(NGCResChaCustomization resChaCustomization
		,FLControlObjRotate chaRootWithUIGO
		,Vector3 createPos, Vector3 createRot)
	{
		this.m_ResChaCustomization = resChaCustomization;
		this.m_ChaRootWithUIGO = chaRootWithUIGO;
		
		this.m_CreatePos = createPos;
		this.m_CreateRot = createRot;
	}

	public NGCResChaBaseInfo MyResChaBase
	{
		get 
		{
			return m_MyResChaBase;
		}
	}
	
	public LobbyAniCtrl LobbyAniCtrl
	{
		get 
		{
			return m_LobbyAniCtrl;
		}
	}
				
	//개조시 샾 입장
	public void LoadMyCharacter(string baseName, string armorName, string weaponName, bool inGameLoad,DelegateResourceResultArgsFunc rFunc)
	{
		// While downloading, the method returns without calling rFunc, so the caller gets no
		// callback.
		if(NGCResMgr.Instance.IsDownloading)
		{
			return ;
		}
		
		m_LobbyResultWhenChangeBaseFunc = rFunc;

        // The old model is destroyed before the load starts, so until the result arrives
        // m_MyResChaBase is null and any armor or weapon swap passes null.
        DestroyBaseModel();
	    m_ResChaCustomization.LoadAndCreateAll(baseName, m_CreatePos, m_CreateRot, armorName, weaponName, inGameLoad, LoadResultMainChaFunc);
	}

	//샾에서 아머 개조시 호출됨
	public void LoadMyArmor(string  name, DelegateResourceResultFunc rFunc)
	{
		if(NGCResMgr.Instance.IsDownloading)
		{
			return ;
		}
			
		m_ResChaCustomization.LoadAndCreateArmor(m_MyResChaBase,name, rFunc);
	}

	//샾에서 무기 개조시 호출됨	
	public void LoadMyWeapon(string name, DelegateResourceResultFunc rFunc)
	{
		if(NGCResMgr.Instance.IsDownloading)
		{
			return ;
		}
		
		m_ResChaCustomization.LoadAndCreateWeapon(m_MyResChaBase,name, false, rFunc);
	}
	
	//샾에서 전체 개조시 호출됨	
	public void LoadMyArmorWeapon(string armorName, string weaponName,DelegateResourceResultArgsFunc rFunc)
	{
		if(NGCResMgr.Instance.IsDownloading)
		{
			return ;
		}
	
		m_ResChaCustomization.LoadAndCreateArmorWeapon(m_MyResChaBase,armorName, weaponName,rFunc);
	}
	
	/// <summary>
	/// Parents the model under the rotate control, makes it the rotation target and resets its
	/// rotation; nothing happens when there is no rotate control.
	/// </summary>
	private void SetRoateControl(NGCResChaBaseInfo bi)
	{	
		if(this.m_ChaRootWithUIGO != null)
		{	
			bi.BaseGO.transform.parent = this.m_ChaRootWithUIGO.transform;
			this.m_ChaRootWithUIGO.rotateGameObject = bi.BaseGO;
			this.m_ChaRootWithUIGO.resetCharModelRotate();
		}			
	}
	
	public void LoadResultMainChaFunc(string err, object args)
	{
		// On error, m_MyResChaBase stays null from DestroyBaseModel, but the caller's callback
		// still receives err.
		if(string.IsNullOrEmpty(err))
		{
			NGCResChaBaseInfo bi = args as NGCResChaBaseInfo;
			this.m_MyResChaBase = bi;
			
			//lobbyAniCtrl for lobby animation
			this.m_LobbyAniCtrl = MyResChaBase.BaseGO.GetComponent<LobbyAniCtrl>();
			if(this.m_LobbyAniCtrl != null)
			{
				this.m_LobbyAniCtrl.MainLobby(false);
			}
			
			SetRoateControl(this.m_MyResChaBase);
		}
		
		if(this.m_LobbyResultWhenChangeBaseFunc != null)
		{
			this.m_LobbyResultWhenChangeBaseFunc(err, args);
			// Cleared so that a later result cannot reach the same caller again.
			this.m_LobbyResultWhenChangeBaseFunc = null;
		}
		 
	}
	
	private void DestroyBaseModel()
	{
        if (this.m_MyResChaBase != null)
        {
            GameObject.Destroy(this.m_MyResChaBase.BaseGO);
        }
	    m_MyResChaBase = null;
	}
	
}
