/*
 * Saves the three skill quick slots to the server. The constructor takes one skill link ID per
 * slot. OnProcessFormData wraps them as key/value entries keyed by slot index 0 to 2 and sends
 * them under "QuickSlots". OnSuccess routes a nonzero ErrorCode or a parse failure to the error
 * code manager.
 */
using UnityEngine;
using System;
using JsonFx.Json;
using System.Collections.Generic;
using SolriRel;

[Serializable]
public class NGCWCFWebResultQuickSlotSet
{
    /// <summary>
    /// 예외 코드. 0이면 성공
    /// </summary>
    public int ErrorCode { get; set; } 
}

public class NGCWCFWebQuickSlotSet : FLWCFWeb
{
    private int _skillLinkID0;
    private int _skillLinkID1;
    private int _skillLinkID2;

    public NGCWCFWebQuickSlotSet(int id0, int id1, int id2)
    {
		_skillLinkID0 = id0;
		_skillLinkID1 = id1;
		_skillLinkID2 = id2;
    }

    protected override bool OnProcessFormData(Dictionary<string, object> form)
    {
		NGCWCFWebAPIQuickSlotVo[] quickSlots = 
		{
			new NGCWCFWebAPIQuickSlotVo(),
			new NGCWCFWebAPIQuickSlotVo(),
			new NGCWCFWebAPIQuickSlotVo()
        };
		
		// Keys are slot positions, so for example the value passed as id1 lands in slot 1.
		quickSlots[0].Key = 0;
		quickSlots[0].Value = _skillLinkID0;

		quickSlots[1].Key = 1;
		quickSlots[1].Value = _skillLinkID1;
		
		quickSlots[2].Key = 2;
		quickSlots[2].Value = _skillLinkID2;
		
		form.Add("QuickSlots", quickSlots);

        return true;
    }

    protected override void OnSuccess(string resultText)
    {
        NGCWCFWebResultQuickSlotSet resultData = null;
        if (NGCWCFWebResult<NGCWCFWebResultQuickSlotSet>.GetData(resultText, ref resultData) == true)
        {
            if (resultData.ErrorCode != 0)
            {
                NGCErrorCodeMgr.Instance.Process(resultData.ErrorCode, this);
            }
            else
            {
                // On success the only client-side effect is a tutorial event, sent only when the
                // skill-equipping tutorial step is the one playing. No local quick-slot state is
                // changed here.
                if(TutorialMgr.Instance.IsMatchPlayingTutorialID((int)DefineTutorial.TUTORIAL_ID.TYPE2_WEAR_SKILL))
                {
                    TutorialMgr.Instance.recvEvent(DefineTutorialEvent.SKILL_QSLOT_STORE);
                }
            }
        }
        else
        {
            NGCErrorCodeMgr.Instance.Process((int)DefineError.ERROR_NO.WEB_JSON_PARSING_ERROR, this);
        }
    }

    protected override void OnFail(string err)
    {
    }
}
