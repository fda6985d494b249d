//====================================================================================
//  구매 결과의 첨부 종류 (AttachType 과 비교; 값은 DefineNGCGamePlay.EPostAttachType)
//====================================================================================
public class ZENREROPropsDefine
{
	public enum PropsTypes
	{
		GOLD		= (int)DefineNGCGamePlay.EPostAttachType.Gold,
		ITEM		= (int)DefineNGCGamePlay.EPostAttachType.Item,
		JEWEL		= (int)DefineNGCGamePlay.EPostAttachType.Cash,
		WB_KEY		= (int)DefineNGCGamePlay.EPostAttachType.BossKey,
		SPECIAL_KEY	= (int)DefineNGCGamePlay.EPostAttachType.SpecialKey,
	}
}
