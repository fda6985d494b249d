/*
 * Swaps the items in two equip slots through a server request: OnProcessFormData sends the
 * character UID and both slot indexes, and OnSuccess exchanges the two equipped items locally once
 * the reply parses with ErrorCode 0, then refreshes the setup and inventory UI. A parse failure or
 * a nonzero code goes to NGCErrorCodeMgr, and OnFail does nothing.
 */
using SolriRel;
using System.Collections.Generic;

public class NGCWCFWebJinnSlotChange : FLWCFWeb
{
    private DefineNGCGamePlay.EQUIP_TYPE m_eTypeSource;
    private DefineNGCGamePlay.EQUIP_TYPE m_eTypeTarget;

    /// <param name="eTypeTarget">Target Type</param>
    /// <param name="eTypeSource">Source Type</param>
    public NGCWCFWebJinnSlotChange(DefineNGCGamePlay.EQUIP_TYPE eTypeTarget, DefineNGCGamePlay.EQUIP_TYPE eTypeSource)
    {
        // The constructor takes the target type first and the source type second, so callers must
        // pass them in that order.
        this.m_eTypeSource = eTypeSource;
        this.m_eTypeTarget = eTypeTarget;
    }
    protected override bool OnProcessFormData(Dictionary<string, object> form)
    {
        NGCItem itemTarget = NGCCharacterMgr.Instance.ChaEquip.GetEquipItem(this.m_eTypeSource);
        NGCItem itemSource = NGCCharacterMgr.Instance.ChaEquip.GetEquipItem(this.m_eTypeTarget);

        form.Add("CharacterUID", NGCCharacterMgr.Instance.ChaInfo.UID);

        // Slot types map to server indexes MAIN→2, SUB_1→3 and any other type→4; for example,
        // source SUB_1 with target MAIN sends SourceSlotIdx 3 and TargetSlotIdx 2.
        if (this.m_eTypeSource == DefineNGCGamePlay.EQUIP_TYPE.MAIN)
        {
            form.Add("SourceSlotIdx", 2);
        }
        else if (this.m_eTypeSource == DefineNGCGamePlay.EQUIP_TYPE.SUB_1)
        {
            form.Add("SourceSlotIdx", 3);
        }
        else
        {
            form.Add("SourceSlotIdx", 4);
        }

        if (m_eTypeTarget == DefineNGCGamePlay.EQUIP_TYPE.MAIN)
        {
            form.Add("TargetSlotIdx", 2);
        }
        else if (m_eTypeTarget == DefineNGCGamePlay.EQUIP_TYPE.SUB_1)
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
        NGCWCFWebResultJinnSlotChange webResult = null;
        if (NGCWCFWebResult<NGCWCFWebResultJinnSlotChange>.GetData(resultText, ref webResult))
        {
            if (webResult.ErrorCode == 0)
            {
                // Both items are read before either EquipItem call, so each slot receives the item
                // the other slot held before the swap.
                NGCItemEquip itemSource = NGCCharacterMgr.Instance.ChaEquip.GetEquipItem(this.m_eTypeSource);
                NGCItemEquip itemTarget = NGCCharacterMgr.Instance.ChaEquip.GetEquipItem(this.m_eTypeTarget);

                NGCCharacterMgr.Instance.ChaEquip.EquipItem(this.m_eTypeSource, itemTarget, false);
                NGCCharacterMgr.Instance.ChaEquip.EquipItem(this.m_eTypeTarget, itemSource, false);

                // Closes the slot-change panel and the info card, then shows the setup panel and
                // the inventory list again.
                LobbyMgr.root.Inventory.UI_SetUp.BN_CloseSlotChange();
                LobbyMgr.root.UI_Info_Card.BN_Close();
                LobbyMgr.root.Inventory.UI_SetUp.Show();

                LobbyMgr.root.Inventory.Show(-1);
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
