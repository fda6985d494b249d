/// <summary>
/// Lazily created singleton that holds one viewed friend's character. It is built like the player's
/// own in NGCCharacterMgr.CreateCharacter but with an empty guild UID, symbol version 0, and no
/// skills or quick slots. CreateFriend stores the server record, builds character info and, only if
/// that succeeds, equipment bound to the info's unit status, then equips armor, weapon and jinn.
/// Each call replaces the previous friend; on failure FriendEquip still holds the earlier friend's
/// equipment.
/// </summary>
public class NGCFriendMgr
{
	private static volatile NGCFriendMgr instance;

	private NGCWCFWebAPICharacterVo friendDetailVo = null;
	private NGCChaInfo friendInfo = null;
	private NGCChaEquip friendEquip = null;

	NGCFriendMgr()
	{
		// do nothing.
	}

	public static NGCFriendMgr Instance
	{
		get
		{
			if( instance == null )
			{
				instance = new NGCFriendMgr();
			}

			return instance;
		}
	}	

	public NGCWCFWebAPICharacterVo FriendVo
	{
		get
		{
			return friendDetailVo;
		}
	}
	
	public NGCChaInfo FriendInfo
	{
		get
		{
			return friendInfo;
		}
	}
	
	public NGCChaEquip FriendEquip
	{
		get
		{
			return friendEquip;
		}
	}

	public bool CreateFriend(NGCWCFWebAPICharacterVo webDBCharacter)
	{
		friendDetailVo = webDBCharacter;
		friendInfo = new NGCChaInfo();
		if (!friendInfo.Initialize(webDBCharacter, string.Empty, 0))		
			return false;

		friendEquip = new NGCChaEquip(friendInfo.UnitStatus);

		NGCWCFWebAPIUserArmorVo armorVo = null;
		NGCWCFWebResult<NGCWCFWebAPIUserArmorVo>.GetData(webDBCharacter.ArmorItems, ref armorVo);
		NGCItemArmor armor = NGCItem.CreateArmor(armorVo);
		friendEquip.EquipItem(DefineNGCGamePlay.EQUIP_TYPE.ARMOR, armor, false, null);
		
		NGCWCFWebAPIUserWeaponVo weaponVo = null;
		NGCWCFWebResult<NGCWCFWebAPIUserWeaponVo>.GetData(webDBCharacter.WeaponItems, ref weaponVo);
		NGCItemWeapon weapon = NGCItem.CreateWeapon(weaponVo);
		friendEquip.EquipItem(DefineNGCGamePlay.EQUIP_TYPE.WEAPON, weapon, false, null);

		if (webDBCharacter.JinnItems != null)
		{
			for (int i = 0; i < webDBCharacter.JinnItems.Length; i++)
			{
				NGCItemJinn jinn = (NGCItemJinn)NGCItem.CreateItem(webDBCharacter.JinnItems[i].Value);
				// Jinn key 2 is the main slot, key 3 the first sub slot, and any other key the
				// second sub slot.
				if (webDBCharacter.JinnItems[i].Key == 2)
				{
					friendEquip.EquipItem(DefineNGCGamePlay.EQUIP_TYPE.MAIN, jinn, false, null);
				}
				else if (webDBCharacter.JinnItems[i].Key == 3)
				{
					friendEquip.EquipItem(DefineNGCGamePlay.EQUIP_TYPE.SUB_1, jinn, false, null);
				}
                else
                {
					friendEquip.EquipItem(DefineNGCGamePlay.EQUIP_TYPE.SUB_2, jinn, false, null);
                }
			}
		}
		return true;
	}
}
