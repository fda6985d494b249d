/*
 * Holds the tutorial definitions and the condition checks that decide whether a tutorial group may
 * start. A TutorialGroup has trigger conditions plus an ordered list of TutorialObject steps, and
 * each step has productions and a next-step event. The Copy methods build new nested objects, so a
 * copied group shares no lists with its source. Each TOCondition class checks one kind of player
 * progress: card grade, level, weapon enchant, item count or cleared map. Each one reads intValue
 * and, where used, intValueSub from the condition data, and only Process does any work.
 */
using UnityEngine;
using System.Collections.Generic;
using System;


[Serializable]
public class TutorialData
{
    public bool checkInGameSkip = false;
    public bool isSave = false;

    public TutorialGroup data = null;
	public TutorialData()
	{

	}
	/// <summary>
	/// SetData reads data at once, so this constructor needs a non-null group. The parameterless
	/// constructor leaves data null, and SetData must not be called until data is assigned.
	/// </summary>
	public TutorialData(TutorialGroup data_)
	{
		data = data_;

		SetData();
	}
    public void SetData()
    {
		isSave = data.isSaved;

		// A chapter skip limit of 0 means unset and is filled with the group's own tutorialNo.
		// This writes into the shared TutorialGroup, not into a copy.
		if(0 == data.chapterSkipMaxTutorialNo)
			data.chapterSkipMaxTutorialNo = data.tutorialNo;
    }
}

[Serializable]
public class TutorialGroup : MonoBehaviour
{
    public string title = "no title";
    public bool isSaved = false;
    public bool isLast = false;

    public int tutorialNo;
    public int groupIdx;              //!< tutorial group No.
    public int saveGroupId;
    public int lastGroupDataId;
    public int id;
    public int chapterSkipMaxTutorialNo = 0;

    public List<TutorialObject> toData = new List<TutorialObject>();
    public List<TOConditionData> conditionData = null;
    public DefineTutorial.DATA_LOCATION location;
    void Awake()
    {

    }
    void Start ()
    {
	}
    /// <summary>
    /// Puts the group into a blank state. All IDs become -1, chapterSkipMaxTutorialNo also becomes
    /// -1 because it is read from the just-reset tutorialNo, and conditionData gets one default
    /// condition.
    /// </summary>
    public void reset()
    {
        isSaved = false;
        isLast = false;
        tutorialNo = -1;
        groupIdx = -1;
        saveGroupId = -1;
        lastGroupDataId = -1;
        id = -1;
        title = "no title";
		chapterSkipMaxTutorialNo = tutorialNo;
        toData = new List<TutorialObject>();
        conditionData = new List<TOConditionData>();
        conditionData.Add(new TOConditionData());
        location = DefineTutorial.DATA_LOCATION.EveryWhere;
    }
    public void Copy(TutorialGroup data_)
    {
        reset();
        isSaved = data_.isSaved;
        isLast = data_.isLast;
        tutorialNo = data_.tutorialNo;
        groupIdx = data_.groupIdx;
        saveGroupId = data_.saveGroupId;
        lastGroupDataId = data_.lastGroupDataId;
        id = data_.id;
        title = data_.title;
		chapterSkipMaxTutorialNo = data_.chapterSkipMaxTutorialNo;
        // Each step is rebuilt through TutorialObject.Copy, so editing the copy does not change
        // the source's steps.
        for (int i=0; i < data_.toData.Count; i++)
        {
            TutorialObject to = new TutorialObject();
            to.Copy(data_.toData[i]);
            toData.Add(to);
        }
        // Removes the default condition that reset added, so the copy holds exactly as many
        // conditions as the source.
        conditionData.Clear();
        for (int i = 0; i < data_.conditionData.Count; i++)
        {
            TOConditionData to = new TOConditionData();
            to.Copy(data_.conditionData[i]);
            conditionData.Add(to);
        }
        location = data_.location;
    }
    public void MakeID()
    {
        // Packs two numbers into one key: tutorialNo 3 with groupIdx 12 gives 30012. Keys stay
        // distinct only while groupIdx is between 0 and 9999, and a large tutorialNo can overflow
        // int.
        this.id = (tutorialNo * 10000 + groupIdx);
    }
    /// <summary>
    /// True when this group's tutorialNo is at or below the given number. For example, a group
    /// numbered 5 checked against 7 returns true, and against 4 returns false.
    /// </summary>
    public bool IsClearLowTutorialNo(int id_)
    {
        if (tutorialNo <= id_)
            return true;
        return false;
    }
	public bool IsClearEqualsTutorialNo(int id_)
	{
		if (tutorialNo == id_)
			return true;
		return false;
	}
}
[Serializable]
public class TutorialObject
{
    public int id = -1;           //!< DefineTutorial.TUTORIAL_ID
    public List<TOProductionData> productionData = null;
    public TOEventData nextEventData = null;
    public int preID = 0;
    public int nextID = 0;
    public bool clear = false;
    public TutorialObject()
    {
        init();
    }
    /// <summary>
    /// A new step has one default production and a screen-touch NEXT event, so Copy can rely on
    /// nextEventData and productionData being non-null.
    /// </summary>
    public void init()
    {
        id = -1;
        productionData = new List<TOProductionData>();
        nextEventData = new TOEventData();
        TOProductionData tmpPD = new TOProductionData();
        productionData.Add(tmpPD);
        nextEventData.initNextEvent();
    }
    /// <summary>
    /// The event is copied into the existing nextEventData object, while the productions are
    /// rebuilt as new objects. The clear flag is not copied and keeps its current value.
    /// </summary>
    public void Copy(TutorialObject data_)
    {
        id = data_.id;
        nextEventData.Copy(data_.nextEventData);
        if (null != productionData)
            productionData.Clear();

        for (int j = 0; j < data_.productionData.Count; j++)
        {
            TOProductionData pd = new TOProductionData();
            pd.Copy(data_.productionData[j]);
            productionData.Add(pd);
        }
        preID = data_.preID;
        nextID = data_.nextID;
    }
}

public class TOConditionCardLV : TutorialProcess<TOConditionData>
{
    public override void init(TOConditionData data_)
    {
    }
    public override void Enter(TOConditionData data_)
    {
    }

    /// <summary>
    /// Counts jinn items whose StarGrade is at least intValue, across the inventory and the main,
    /// sub 1 and sub 2 slots, and passes when that count reaches intValueSub. For example, with
    /// intValue 3 and intValueSub 2, one 4-star item in the inventory plus a 3-star main jinn gives
    /// 2, which passes.
    /// </summary>
    public override bool Process(TOConditionData data_)
    {
        bool reVal = false;

        NGCItem[] items = NGCCharacterMgr.Instance.ChaInven.GetItems(DefineNGCGamePlay.ITEM_TYPE.JINN);

        int cnt = 0;
        for (int i = 0; i < items.Length; i++)
        {
            NGCItemJinn jinn = (NGCItemJinn)items[i];
            if (jinn.StarGrade >= data_.intValue)
                cnt++;
        }
		
        NGCItemJinn main = NGCCharacterMgr.Instance.ChaEquip.GetJinn(DefineNGCGamePlay.EQUIP_JINN_TYPE.MAIN);
        // A missing main jinn is reported to Bugsnag and counted as not matching, while empty sub
        // slots are skipped without a report.
        if (null == main)
            Bugsnag.Notify(new Exception("CardMain Slot is null"));
        else if (main.StarGrade >= data_.intValue)
            cnt++;

        NGCItemJinn sub1 = NGCCharacterMgr.Instance.ChaEquip.GetJinn(DefineNGCGamePlay.EQUIP_JINN_TYPE.SUB_1);
        if (null != sub1 && sub1.StarGrade >= data_.intValue)
            cnt++;

        NGCItemJinn sub2 = NGCCharacterMgr.Instance.ChaEquip.GetJinn(DefineNGCGamePlay.EQUIP_JINN_TYPE.SUB_2);
        if(null != sub2 && sub2.StarGrade >= data_.intValue)
            cnt++;

        if (cnt >= data_.intValueSub)
            reVal = true;

        return reVal;
    }

    public override void Exit(TOConditionData data_)
    {
    }
}

public class TOConditionCharLV : TutorialProcess<TOConditionData>
{
    public override void init(TOConditionData data_)
    {
    }
    public override void Enter(TOConditionData data_)
    {
    }

    public override bool Process(TOConditionData data_)
    {
        bool reVal = false;
		// Passes once the character's Level is at least intValue.
		if(data_.intValue <= NGCCharacterMgr.Instance.ChaInfo.Level)
			reVal = true;
        return reVal;
    }

    public override void Exit(TOConditionData data_)
    {
    }
}

public class TOConditionEnchantWeaponLV : TutorialProcess<TOConditionData>
{
    public override void init(TOConditionData data_)
    {
    }

    public override void Enter(TOConditionData data_)
    {
    }

    public override bool Process(TOConditionData data_)
    {
        bool reVal = false;
		// Passes once the equipped weapon's Enchant is at least intValue.
		if(data_.intValue <= NGCCharacterMgr.Instance.ChaEquip.Weapon.Enchant)
			reVal = true;
        return reVal;
    }

    public override void Exit(TOConditionData data_)
    {
    }
}

public class TOConditionItemCount : TutorialProcess<TOConditionData>
{
    public override void init(TOConditionData data_)
    {
		
    }

    public override void Enter(TOConditionData data_)
    {
    }

    public override bool Process(TOConditionData data_)
    {
        bool reVal = false;
		// intValue is the item ID and intValueSub is the required TakeCount. The existence check
		// comes first because FindItem_ID is used only after IsExist_ID reports the item.
		if(true == NGCCharacterMgr.Instance.ChaInven.IsExist_ID(data_.intValue))
		{
			NGCItem item = NGCCharacterMgr.Instance.ChaInven.FindItem_ID(data_.intValue);
			if(item.TakeCount >= data_.intValueSub)
			{
				reVal = true;
			}
		}
        return reVal;
    }

    public override void Exit(TOConditionData data_)
    {
    }
}

public class TOConditionMapClear : TutorialProcess<TOConditionData>
{
    public override void init(TOConditionData data_)
    {
    }
    public override void Enter(TOConditionData data_)
    {
    }

    public override bool Process(TOConditionData data_)
    {		
        bool reVal = false;

		// The check compares MapOrder, not map IDs, so clearing any map at or beyond the target's
		// position counts as clearing the target.
		NGCMap targetMap = NGCMapMgr.Instance.GetMap(data_.intValue);
		NGCMap lastClearMap = NGCMapMgr.Instance.GetLastClearMap();

		// The check fails when the target ID is unknown or when no map has been cleared yet.
		if ((null == targetMap) || (null == lastClearMap))
			return false;

		if(lastClearMap.MapOrder >= targetMap.MapOrder)
			reVal = true;
	

        return reVal;
    }

    public override void Exit(TOConditionData data_)
    {
    }
}

public class TOConditionNoCondition : TutorialProcess<TOConditionData>
{
    public override void init(TOConditionData data_)
    {
    }

    public override void Enter(TOConditionData data_)
    {
    }

    public override bool Process(TOConditionData data_)
    {
        // The condition is met on every call, so a group using this type can start right away.
        return true;
    }

    public override void Exit(TOConditionData data_)
    {
    }
}

public class TOConditionQuestClear : TutorialProcess<TOConditionData>
{
    public override void init(TOConditionData data_)
    {
    }

    public override void Enter(TOConditionData data_)
    {
    }

    public override bool Process(TOConditionData data_)
    {
        // Returns true without reading data_, so this check is met as soon as it is evaluated.
        return true;
    }

    public override void Exit(TOConditionData data_)
    {
    }
}
