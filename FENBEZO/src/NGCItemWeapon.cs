/*
 * Represents one owned weapon by combining the server record (enchant level, enchant rates,
 * options, lock flag, try counts) with the static equipment table row, and derives attack values,
 * total point and next-enchant previews from them. The constructor copies the table fields, then
 * SetData looks up the enchant table row and recomputes attack and totalPoint. Set_EnchantResult
 * and SetAddOptions change the server record in place and rerun those derivations. Enchant rates
 * and option values are in units of 1/10000, so 2500 means 25%.
 */
using System.Collections.Generic;
using SolriRel;

public class NGCItemWeapon : NGCItemEquip
{
    /// <summary>
    /// Server-side record; enchant attempts, lock changes, try-count restores and option changes
    /// all write into this object.
    /// </summary>
    private NGCWCFWebAPIUserWeaponVo webDBWeapon;
    private DBEquipment dbEquipment;
    /// <summary>
    /// Enchant table row picked by SetData for the current level, or for the level below when at
    /// EnchantMax; Enchant_Try_Add_Max and the next-enchant previews read it.
    /// </summary>
    private DBEnchant dbEnchant;

    public NGCItemWeapon(NGCWCFWebAPIUserWeaponVo webDBWeapon, DBEquipment dbEquipment)
    {
        this.itemType = DefineNGCGamePlay.ITEM_TYPE.WEAPON;
        this.webDBWeapon = webDBWeapon;
        this.dbEquipment = dbEquipment;

        this.id = webDBWeapon.ID;
        this.itemUID = webDBWeapon.ItemUID;//장비관리번호
        this.grade = dbEquipment.Grade;
        this.starGrade = dbEquipment.StarGrade;
        this.sellGold = dbEquipment.SellGold;
        this.icon_name = dbEquipment.Icon_Name;
        this.takeCount = 1;
        this.isOverlap = false;//장비는 무조건 중복불가능
        this.nameID = dbEquipment.Name_Text_ID;
        this.toolTipID = dbEquipment.Tooltip_Text_ID;
        // SetData reads the enchant level straight from webDBWeapon, so it does not depend on
        // this.enchant, which is only assigned further down.
        this.SetData();
        this.equip_Level = dbEquipment.RequiredLevel;
        this.equip_Fam = dbEquipment.RequiredFame;
        this.equip_Class = dbEquipment.RequiredClass;
        this.enchant = webDBWeapon.Enchant;
        this.option = new NGCItemOption(this);
        this.composeCost = dbEquipment.UpgradeCost;
        this.rewardSetID1 = dbEquipment.UpgradeRewardSetID1;
        this.rewardSetID2 = dbEquipment.UpgradeRewardSetID2;
    }

    //16단계 강화 성공율에 따른 공격력 변화
    public int Default_PAttack
    {
        get
        {
            // Midpoint of the table range, rounded to 0 decimals: a minimum of 100 and a maximum
            // of 120 give 110.
            return (int)MyMath.Rounding(
                 (dbEquipment.P_Attack_Min + dbEquipment.P_Attack_Max) * 0.5f, 0);
        }
    }

    public int Default_MAttack
    {
        get
        {
            return (int)MyMath.Rounding(
                (dbEquipment.M_Attack_Min + dbEquipment.M_Attack_Max) * 0.5f, 0);
        }
    }

    public int Enchant_PAttack
    {
        get
        {
            // Bonus from the accumulated enchant rate: a Default_PAttack of 110 at rate 2000 gives
            // 110 * 0.2 = 22.
            return (int)MyMath.Rounding(this.Default_PAttack *
                this.webDBWeapon.PhysicalAttEnchantRate * 0.0001f, 0);
        }
    }

    public int Enchant_MAttack
    {
        get
        {
            return (int)MyMath.Rounding(this.Default_MAttack *
                this.webDBWeapon.MagicalAttEnchantRate * 0.0001f, 0);
        }
    }

    public int Enchant_TryCnt
    {
        get
        {
            return webDBWeapon.TryCount;
        }
    }

    public int Enchant_Try_Max
    {
        get
        {
            // Same field that SetEnchantAddTryCnt increases.
            return webDBWeapon.ExpendTryCount;
        }
    }

    public int Enchant_Try_Add_Max
    {
        get
        {
            // Sum of two counts from the enchant row that SetData selected.
            return (this.dbEnchant.DefEnchantOpportunity + this.dbEnchant.LimitAddEnchantOpportunity);
        }
    }

    //무기 등급(Grade : 1~3탄)===============
    public int Grade
    {
        get
        {
            return this.dbEquipment.Grade;
        }
    }

    //리소스 명
    public string Res_Name
    {
        get
        {
            return this.dbEquipment.Res_Name;
        }
    }

    public override void updateTotalPoint()
    {
        // Weighted sum of the item stats using lobby coefficients, rounded, then scaled by 1 plus
        // the option values over 10000: srcTP 1000 with options 500 and 300 gives 1000 * 1.08 =
        // 1080.
        NGCDataLobbyInfo lobbyInfo = NGCDataMgr.Instance.DataVar.lobbyInfo;

        //장비 능력치 x 계수
        //장비의 가운데 레벨에서의 능력치를 계산한다.
        int srcTP = (int)MyMath.Rounding((
            this.p_attack * lobbyInfo.Item_TP_Coefficient_PA) +
            (this.m_attack * lobbyInfo.Item_TP_Coefficient_MA) +
            (this.p_defense * lobbyInfo.Item_TP_Coefficient_PD) +
            (this.m_defense * lobbyInfo.Item_TP_Coefficient_MD) +
            (this.hp * lobbyInfo.Item_TP_Coefficient_HP), 0);

        // Starting at 1 means that with null or empty options, totalPoint equals srcTP.
        float sum = 1.0f;
        if (webDBWeapon.options != null)
        {
            for (int i = 0; i < webDBWeapon.options.Length; i++)
            {
                sum += webDBWeapon.options[i].val * 0.0001f;
            }
        }
        totalPoint = (int)MyMath.Rounding(srcTP * sum, 0);
    }

    public override int GetOptionChangeCost()
    {
        return dbEquipment.OptionChangeCost;
    }

    public override void SetLock(bool isLock)
    {
        webDBWeapon.IsLock = isLock;
    }

    protected override bool isLock()
    {
        return webDBWeapon.IsLock;
    }

    public override void SetAddOptions(NGCWCFWebAddOption[] array)
    {
        // Only the equipped weapon's stats are on the unit; they are removed while the old options
        // are still in place, because ApplyStatus(false) subtracts the values of the current
        // option list.
        if (NGCCharacterMgr.Instance.ChaEquip.Weapon.ItemUID == this.ItemUID)
        {
            //적용된 능력치 삭제
            ApplyStatus(NGCCharacterMgr.Instance.ChaInfo.UnitStatus, false);
        }

        webDBWeapon.options = array;
        // The option list is rebuilt from the new array before it is applied again, so the added
        // values match the new options.
        this.option = new NGCItemOption(this);

        if (NGCCharacterMgr.Instance.ChaEquip.Weapon.ItemUID == this.ItemUID)
        {
            //적용된 능력치 추가
            ApplyStatus(NGCCharacterMgr.Instance.ChaInfo.UnitStatus, true);
        }

        updateTotalPoint();
    }

    /// <summary>
    /// Returns option IDs in the same order as addOptionValues returns values, so the two arrays
    /// pair up by index; both are empty when options is null.
    /// </summary>
    protected override int[] addOptions()
    {
        List<int> array = new List<int>();
        if (webDBWeapon.options != null)
        {
            for (int i = 0; i < webDBWeapon.options.Length; i++)
            {
                array.Add(webDBWeapon.options[i].id);
            }
        }

        return array.ToArray();
    }

    protected override int[] addOptionValues()
    {
        List<int> array = new List<int>();
        if (webDBWeapon.options != null)
        {
            for (int i = 0; i < webDBWeapon.options.Length; i++)
            {
                array.Add(webDBWeapon.options[i].val);
            }
        }
        return array.ToArray();
    }

    private void SetData()
    {
        // At EnchantMax the lookup key uses Enchant - 1; below it the key uses the current level.
        if (webDBWeapon.Enchant == NGCDataMgr.Instance.DataVar.lobbyInfo.EnchantMax)
        {
            DBEnchant dbEnchant_ = new DBEnchant(this.dbEquipment.ItemType, this.starGrade, this.dbEquipment.Grade, webDBWeapon.Enchant - 1);
            this.dbEnchant = NGCDataMgr.Instance.DBNEnchantListB.Get(dbEnchant_, new DBEnchantComparer());
        }
        else
        {
            DBEnchant dbEnchant_ = new DBEnchant(this.dbEquipment.ItemType, this.starGrade, this.dbEquipment.Grade, webDBWeapon.Enchant);
            this.dbEnchant = NGCDataMgr.Instance.DBNEnchantListB.Get(dbEnchant_, new DBEnchantComparer());
        }

        // The bonus is the range midpoint times the rate over 10000, added equally to min and max
        // so the spread is unchanged: min 100, max 120, rate 1000 gives 11, so the range is 111 to
        // 131 and p_attack is 121.
        float tmpP = (this.dbEquipment.P_Attack_Min + this.dbEquipment.P_Attack_Max) * 0.5f * (this.webDBWeapon.PhysicalAttEnchantRate * 0.0001f);
        float tmpM = (this.dbEquipment.M_Attack_Min + this.dbEquipment.M_Attack_Max) * 0.5f * (this.webDBWeapon.MagicalAttEnchantRate * 0.0001f);

        this.p_min_attack = this.dbEquipment.P_Attack_Min + tmpP;
        this.p_max_attack = this.dbEquipment.P_Attack_Max + tmpP;
        this.m_min_attack = this.dbEquipment.M_Attack_Min + tmpM;
        this.m_max_attack = this.dbEquipment.M_Attack_Max + tmpM;

        this.p_attack = (this.p_min_attack + this.p_max_attack) * 0.5f;
        this.m_attack = (this.m_min_attack + this.m_max_attack) * 0.5f;

        // Total point depends on p_attack and m_attack, so it must be recomputed after they
        // change.
        updateTotalPoint();
    }

    public int GetNextEnchant_PAttack()
    {
        // Returns 0 at or above EnchantMax, so callers see no next-level value.
        if (this.Enchant >= NGCDataMgr.Instance.DataVar.lobbyInfo.EnchantMax)
            return 0;

        // Adds the current row's P_Attack to the accumulated rate, which is the amount
        // Set_EnchantResult adds on success: midpoint 110 at rate 1000 plus 500 gives 110 + 16.5 =
        // 126.5 before rounding.
        float tmp = (this.dbEquipment.P_Attack_Min + this.dbEquipment.P_Attack_Max) * 0.5f * ((this.webDBWeapon.PhysicalAttEnchantRate + this.dbEnchant.P_Attack) * 0.0001f);

        float p_min_attack = this.dbEquipment.P_Attack_Min + tmp;
        float p_max_attack = this.dbEquipment.P_Attack_Max + tmp;
        return (int)MyMath.Rounding((p_min_attack + p_max_attack) * 0.5f, 0);
    }

    public int GetNextEnchant_MAttack()
    {
        if (this.Enchant >= NGCDataMgr.Instance.DataVar.lobbyInfo.EnchantMax)
            return 0;

        float tmp = (this.dbEquipment.M_Attack_Min + this.dbEquipment.M_Attack_Max) * 0.5f * ((this.webDBWeapon.MagicalAttEnchantRate + this.dbEnchant.M_Attack) * 0.0001f);

        float m_min_attack = this.dbEquipment.M_Attack_Min + tmp;
        float m_max_attack = this.dbEquipment.M_Attack_Max + tmp;
        return (int)MyMath.Rounding((m_min_attack + m_max_attack) * 0.5f, 0);
    }

    public override void ApplyStatus(NGCUnitStatus unitStatus, bool isApply)
    {
        // Removal adds the same values negated, so apply followed by remove leaves the unit
        // unchanged; Refresh runs once after all options.
        if (isApply)
        {
            foreach (NGCItemOptionInfo info in this.option.OptionList)
            {
                unitStatus.AddOption(DefineNGCGamePlay.STATUS_BIND_TYPE.EQUIP_ITEM, info.statusType, info.val);

            }
        }
        else
        {
            foreach (NGCItemOptionInfo info in this.option.OptionList)
            {
                unitStatus.AddOption(DefineNGCGamePlay.STATUS_BIND_TYPE.EQUIP_ITEM, info.statusType, -info.val);
            }
        }

        unitStatus.Refresh();
    }

    //강화도전 횟수 복구
    public void SetEnchantAddTryCnt()
    {
        // Adds the lobby's EnchantOpportunity count to ExpendTryCount.
        webDBWeapon.ExpendTryCount += NGCDataMgr.Instance.DataVar.lobbyInfo.EnchantOpportunity;
    }

    public override void Set_EnchantResult(bool bSuccess)
    {
        // TryCount goes up on every attempt, failed or successful.
        this.webDBWeapon.TryCount++;
        if (bSuccess)
        {
            // The key uses the level before the increment, so the rates gain the values of the row
            // for the level being left.
            DBEnchant dbEnchant_ = new DBEnchant((int)this.ItemType, this.StarGrade, this.Grade, this.Enchant);
            DBEnchant db = NGCDataMgr.Instance.DBNEnchantListB.Get(dbEnchant_, new DBEnchantComparer());

            this.webDBWeapon.Enchant++;
            this.enchant = webDBWeapon.Enchant;
            this.webDBWeapon.PhysicalAttEnchantRate += db.P_Attack;
            this.webDBWeapon.MagicalAttEnchantRate += db.M_Attack;
            // Rebinds dbEnchant to the new level and recomputes attack and total point.
            SetData();
        }
    }

    public override void ChangeMesh(DelegateResourceResultFunc rFunc)
    {
        ComNGCSceneLobby root = ComNGCSceneLobby.root;
        // Loads through the lobby scene's character loader by the table's resource name;
        // ComNGCSceneLobby.root must be set.
        root.LobbyResCha.LoadMyWeapon(this.dbEquipment.Res_Name, rFunc);
    }
}
