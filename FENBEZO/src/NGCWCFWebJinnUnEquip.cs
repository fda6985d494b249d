/*
 * Removes the item from one equip slot through a server request. On a zero ErrorCode it unequips
 * the item locally and puts it back into the inventory. The reply class carries only ErrorCode.
 */
using SolriRel;
using System.Collections.Generic;

public class NGCWCFWebResultJinnUnEquip
{
    public NGCWCFWebResultJinnUnEquip() { }

    public int ErrorCode { get; set; }
}

public class NGCWCFWebJinnUnEquip : FLWCFWeb
{
    private DefineNGCGamePlay.EQUIP_TYPE m_eUnEquipType;

    public NGCWCFWebJinnUnEquip(DefineNGCGamePlay.EQUIP_TYPE eUnEquipType)
    {
        this.m_eUnEquipType = eUnEquipType;
    }
    protected override bool OnProcessFormData(Dictionary<string, object> form)
    {
        NGCItem itm = NGCCharacterMgr.Instance.ChaEquip.GetEquipItem(this.m_eUnEquipType);

        form.Add("CharacterUID", NGCCharacterMgr.Instance.ChaInfo.UID);

        // SUB_1 sends slot index 3, and every other type, MAIN included, sends 4.
        if (this.m_eUnEquipType == DefineNGCGamePlay.EQUIP_TYPE.SUB_1)
        {
            form.Add("TargetSlotIdx", 3);
        }
        else
        {
            form.Add("TargetSlotIdx", 4);
        }

        return true;
    }

    protected override void OnSuccess(string resultText)
    {
        NGCWCFWebResultJinnUnEquip webResult = null;
        if (NGCWCFWebResult<NGCWCFWebResultJinnUnEquip>.GetData(resultText, ref webResult))
        {
            if (webResult.ErrorCode == 0)
            {
                // This is read before UnEquipItem so the removed item can still be inserted into
                // the inventory afterwards.
                NGCItemEquip curItem = NGCCharacterMgr.Instance.ChaEquip.GetEquipItem(this.m_eUnEquipType);

                NGCCharacterMgr.Instance.ChaEquip.UnEquipItem(this.m_eUnEquipType);

                // Updates the setup panel's wearing display for the emptied slot and closes the
                // info card before the item moves into the inventory.
                LobbyMgr.root.Inventory.UI_SetUp.UpdateWearing(this.m_eUnEquipType);
                LobbyMgr.root.UI_Info_Card.BN_Close();

                NGCChaInventory inven = NGCCharacterMgr.Instance.ChaInven;

                NGCCharacterMgr.Instance.InsertItem(curItem, false);
                // Both bounds are 1, so the inventory list is redrawn only when the filter's
                // integer value is exactly 1.
                if ((int)inven.SelFilter >= 1 && (int)inven.SelFilter <= 1)
                {
                    LobbyMgr.root.Inventory.Show(-1);
                }

            }
            else
            {
                NGCErrorCodeMgr.Instance.Process(webResult.ErrorCode, this, null);
            }
        }
        else
        {
            NGCErrorCodeMgr.Instance.Process(DefineErrorCode.Server_Return_Data_Error, this, null);
        }
    }

    protected override void OnFail(string err)
    {
    }
}
