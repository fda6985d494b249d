using System;

[Serializable]
public class NGCDataChaSystem
{
	public int lobbyCharacterModelPoolCnt;
	public int lobbyWeaponModelPoolCnt;
}
