using System;
[System.SerializableAttribute()]
public class NGCCashBuffData 
{
	public int id;
	public DefineNGCGamePlay.MAP_TYPE mode;
	public DefineNGCGamePlay.CASH_BUFF_TYPE buff_type;
	public int buffOptionType;
	public int IngamePlayBuffID;
	public DefineNGCGamePlay.STATUS_TYPE type;
	public int Name_Text_ID;
	public int Tooltip_Text_ID;
	public int val;
	public int gold;
	public bool isSelected;
	public bool isForSale;
	public int uiPoint;
	public bool isGlobalSelected;
	public bool isTutorial;

	public NGCCashBuffData(){
		isSelected=false;
	}

	/// <param name="type_"> 
	/// enum InGameBuffType
	/// {
	///    EFFECT_ADD_HP_MAX_PER = 1,    //< 최대 hp 증가
	///    ADD_LIFES_PER_SECOND_PER = 2, //< 초당 체력회복  
	///    ADD_ABSORB_PER = 3,           //< 흡수율 증가
	///    ADD_POWER_PER = 4,            //< 힘 증가
	///    ADD_ARMORED_PER = 5,           //< 방어력 증가 
	/// };
	/// </param>
	public NGCCashBuffData(int id_,
	                       int type_,
						   DefineNGCGamePlay.MAP_TYPE mode_,
						   int buffOptionType_,
	                       DefineNGCGamePlay.CASH_BUFF_TYPE buff_type_,
	                       int val_,
	                       int gold_)
	{
		id = id_;
		IngamePlayBuffID=type_;
		type = convertIntToSTATUS(type_);
		mode = mode_;
		buffOptionType=buffOptionType_;
		buff_type = buff_type_;
		val = val_;
		gold = gold_;
		if (buffOptionType==1) {
				isForSale=true;
										   }
		else
		{
				isForSale=false;
		}
		isSelected=false;

		uiPoint=convertTypeToUIOrder(type_);
		isGlobalSelected=false;
		isForSale=true;
	}

	/// <param name="type_"> 
	/// enum InGameBuffType
	/// {
	///    EFFECT_ADD_HP_MAX_PER = 1,    //< 최대 hp 증가
	///    ADD_LIFES_PER_SECOND_PER = 2, //< 초당 체력회복  
	///    ADD_ABSORB_PER = 3,           //< 흡수율 증가
	///    ADD_POWER_PER = 4,            //< 힘 증가
	///    ADD_ARMORED_PER = 5,           //< 방어력 증가 
	/// };
	/// </param>
	public NGCCashBuffData(int id_,
						   int type_,
						   DefineNGCGamePlay.MAP_TYPE mode_,
						   int buffOptionType_,
						   DefineNGCGamePlay.CASH_BUFF_TYPE buff_type_)
	{
		id = id_;
		isForSale=false;
		IngamePlayBuffID=type_;
		type = convertIntToSTATUS(type_);
		mode = mode_;
		buffOptionType=buffOptionType_;
		buff_type = buff_type_;
		val = 0;
		gold = 0;
		isSelected=false;

		uiPoint=convertTypeToUIOrder(type_);
		isGlobalSelected=false;
	}

	private DefineNGCGamePlay.STATUS_TYPE convertIntToSTATUS(int intType_)
	{
		DefineNGCGamePlay.STATUS_TYPE reval=DefineNGCGamePlay.STATUS_TYPE.ADD_MAX_HEALTH_PER;
		switch(intType_)
		{
		case 1:
			reval=DefineNGCGamePlay.STATUS_TYPE.ADD_MAX_HEALTH_PER;//1
			break;

		case 2:
			reval=DefineNGCGamePlay.STATUS_TYPE.RESTORE_LIFE_PER_SECOND_PER;//2
			break;


		case 3:
			reval=DefineNGCGamePlay.STATUS_TYPE.AWAKE_ADD_ABSORB_RATE_PER;//3
			break;

		case 4:
			reval=DefineNGCGamePlay.STATUS_TYPE.CASH_BUFF_ATTACK_PER;//4
			break;


		case 5:
			reval=DefineNGCGamePlay.STATUS_TYPE.CASH_BUFF_DEFENSE_PER;//5
			break;


		case 7:
			reval=DefineNGCGamePlay.STATUS_TYPE.CASH_BUFF_AVOID_MEZ_PER;//7
			break;
		}
		return reval;
	}



	private int convertTypeToUIOrder(int type_)
	{//ui 출력 순서로 번호매김..
		int[] converTable ={
			-1, //   flag 패딩
			3, //1 EFFECT_ADD_HP_MAX_PER = 1,    //< 최대 hp 증가
			4, //2 ADD_LIFES_PER_SECOND_PER = 2, //< 초당 체력회복  
			5, //3 ADD_ABSORB_PER = 3,           //< 흡수율 증가
			0, //4 ADD_POWER_PER = 4,            //< 힘 증가
			1, //5 ADD_ARMORED_PER = 5,           //< 방어력 증가 
			2, //6 ADD_AVOID_MEZ_PER = 6//(         //< 그로기 억제율 증가
			6,//7	//CASH_BUFF_AVOID_MEZ_PER
		};
		return converTable[type_];
	}

}
