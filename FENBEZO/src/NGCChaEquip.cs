/*
 * Holds a character's six equipment slots, indexed by casting an EQUIP_TYPE or EQUIP_JINN_TYPE
 * value, and keeps the linked unit status in step. An item entering a slot through EquipItem
 * applies its stats, and an item leaving removes them. The constructor registers this object with
 * the unit status. When an equip call asks for a mesh change, the item's mesh load reports back to
 * one of the two result callbacks, which use the character object stored at that call.
 */
using Debug = UnityEngine.Debug;
using SolriRel;

using DEFINE = DefineNGCGamePlay;

public class NGCChaEquip
{
    private NGCUnitStatus unitStatus;
	private UnityEngine.GameObject resChaBaseGO;
	private NGCItemEquip[] equipItemes = new NGCItemEquip[6];

    public NGCChaEquip(NGCUnitStatus unitStatus)
    {
        this.unitStatus = unitStatus;
        this.unitStatus.SetChaEquip(this);
    }

	//------------------------------------------------------------------------------
	public NGCItemArmor Armor
	{
		// Null when the slot is empty or holds an item of another type.
		get { return equipItemes[(int)DEFINE.EQUIP_TYPE.ARMOR] as NGCItemArmor; }
	}

	//------------------------------------------------------------------------------
	public NGCItemWeapon Weapon
	{
		get { return equipItemes[(int)DEFINE.EQUIP_TYPE.WEAPON] as NGCItemWeapon; }
	}

	//------------------------------------------------------------------------------
	public NGCItemJinn GetJinn(DefineNGCGamePlay.EQUIP_JINN_TYPE type )
	{
		return equipItemes[(int)type] as NGCItemJinn;
	}

	//------------------------------------------------------------------------------
	public NGCItemEquip GetEquipItem(DefineNGCGamePlay.EQUIP_TYPE type)
	{
		return equipItemes[(int)type];
	}

	//------------------------------------------------------------------------------
	// 착용 해제가 가능한 장비인지
	public bool IsUnEquipType(DEFINE.EQUIP_TYPE type)
	{
		// 무기나 방어구는 착용 해제가 보통 불가능
		if ((DEFINE.EQUIP_TYPE.ARMOR == type) ||
			(DEFINE.EQUIP_TYPE.WEAPON == type) ||
			(DEFINE.EQUIP_TYPE.MAIN == type))
		{
			return false;
		}
		return true;
	}

	//------------------------------------------------------------------------------
	// 장비 해제
	public DefineNGCResult.NGC_RESUILT UnEquipItem(DEFINE.EQUIP_TYPE type)
	{
		// 장비 타입과 변수가 유효한지
		if (null != equipItemes[(int)type] && IsUnEquipType(type))
		{
			// 착용 해제하고 스텟 변경
			equipItemes[(int)type].ApplyStatus(unitStatus, false);

			// 착용해제
			equipItemes[(int)type] = null;
			return DefineNGCResult.NGC_RESUILT.SUCCESS;
		}
		return DefineNGCResult.NGC_RESUILT.FALSE;
	}

	//------------------------------------------------------------------------------
	public void EquipItem(DEFINE.EQUIP_TYPE type, NGCItemEquip item, bool isLoadMesh = false, UnityEngine.GameObject resChaBaseGO = null)
	{
		// 기존 장비는 기본은 착용 해제
		if (null != equipItemes[(int)type])
		{
			// The old item's stats are removed before the new item's are applied, so replacing an
			// item does not stack both. Passing null empties the slot without the IsUnEquipType
			// check.
			equipItemes[(int)type].ApplyStatus(unitStatus, false);
		}

		// 비우는 것이라면
		if (null == item)
		{
			equipItemes[(int)type] = item;
			return;
		}

		// 새로 착용
		equipItemes[(int)type] = item;

		// 착용 아이템 스텟 확인
		equipItemes[(int)type].ApplyStatus(unitStatus, true);

		// 창고 정보 변경
		equipItemes[(int)type].IsWithinInven = false;

		// 외형 변경이면 ..							
		if (isLoadMesh)
		{
			// xml 데이터 로드가 비동기식이기 때문
			this.resChaBaseGO = resChaBaseGO;
			// Only weapons and armor change mesh; other item types skip the load.
			if (item.ItemType == DEFINE.ITEM_TYPE.WEAPON)
			{
				item.ChangeMesh(LoadWeaponMeshResult);
			}
			else if (item.ItemType == DEFINE.ITEM_TYPE.ARMOR)
			{
				item.ChangeMesh(LoadArmorMeshResult);
			}
		}
	}

	private void LoadWeaponMeshResult(string err)
	{
		// errsring "" or null 에러 없음..
		if (!string.IsNullOrEmpty(err))
		{
			NGCErrorCodeMgr.Instance.Process((int)DefineError.ERROR_NO.LOAD_RESOURCE_CHA_MESH, null, null);
		}
		else
		{
			// Uses the object stored by the most recent mesh-loading EquipItem call.
			ComBSEnchantEffect enchantEffect = resChaBaseGO.GetComponent<ComBSEnchantEffect>();
			if (enchantEffect != null)
			{
				// The enchant count comes from the item currently in the weapon slot.
				enchantEffect.SetEnchantCnt(Weapon.Enchant);
				enchantEffect.AttachEnchantEffect();
			}
			ComNGCSceneLobby.root.LockResFromCurrentEquipItem();
		}
	}

	private void LoadArmorMeshResult(string err)
	{
		// errsring "" or null 에러 없음..
		if (!string.IsNullOrEmpty(err))
		{
			NGCErrorCodeMgr.Instance.Process((int)DefineError.ERROR_NO.LOAD_RESOURCE_CHA_MESH, null, null);
		}
		else
		{
			ComNGCSceneLobby.root.LockResFromCurrentEquipItem();
		}
	}
}
