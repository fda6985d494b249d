using System;

// ゲーム全体の設定値 (ComNGCDataVariable が持ち、NGCDataMgr.DataVar で読む)
[Serializable]
public class NGCDataVariable
{
	public NGCDataLobbyInfo lobbyInfo = new NGCDataLobbyInfo();
	public NGCDataInGame inGame = new NGCDataInGame();
	public NGCDataHitText hitText = new NGCDataHitText();
	public NGCDataPvP pvp = new NGCDataPvP();
	public NGCDataChat chat = new NGCDataChat();
	public NGCDataCashShopInfo cashShopInfo = new NGCDataCashShopInfo();
	public NGCDataMonster monster = new NGCDataMonster();
	public NGCDataCha cha = new NGCDataCha();
	public NGCDataDialogueInfo dialogueInfo = new NGCDataDialogueInfo();
	public NGCDataPathGuideInfo pathGuideInfo = new NGCDataPathGuideInfo();
	public NGCDataChainInfo chainInfo = new NGCDataChainInfo();
	public NGCDataDamageFormulaInfo damageFormulaInfo = new NGCDataDamageFormulaInfo();
	public NGCDataMap dataMap = new NGCDataMap();
	public NGCDataItemNameColor itemNameColor = new NGCDataItemNameColor();
	public NGCDataJinnPvPInfo jinnPvPInfo = new NGCDataJinnPvPInfo();
	public NGCDataLoadImage loadImage = new NGCDataLoadImage();
	public NGCDataPvPLoadImage PvPLoadImage = new NGCDataPvPLoadImage();
	public NGCDataNGUIUserSetting nguiUserSetting = new NGCDataNGUIUserSetting();
	public NGCDataQuestInfo questInfo = new NGCDataQuestInfo();
	public NGCDataShader shader = new NGCDataShader();
	public NGCDataShaderEffect shaderEffect = new NGCDataShaderEffect();
	public NGCDataSkillInfo skillInfo = new NGCDataSkillInfo();
	public NGCDataTutorial tutorial = new NGCDataTutorial();
	public BSDataVarAbsorb absorb;
	public BSDataVarEffect effect;
}
