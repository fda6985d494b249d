//====================================================================================
//  캐시샵 상품 종류 (값은 DefineNGCGamePlay.CASHSHOP_COST_TYPE)
//====================================================================================
public class NGCCashShop
{
	public enum ProductType
	{
		GOLD	= (int)DefineNGCGamePlay.CASHSHOP_COST_TYPE.GOLD,
		JEWEL	= (int)DefineNGCGamePlay.CASHSHOP_COST_TYPE.JEWEL,
	}
}
