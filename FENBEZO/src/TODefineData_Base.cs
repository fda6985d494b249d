/*
 * Defines the serializable records that describe a tutorial: the condition that starts a group,
 * the event that advances a step, and the on-screen production for a step. Each record has a Copy
 * that first calls reset and then copies the source's fields one by one. Fields that reset touches
 * but Copy does not assign keep their reset values, not the source's.
 */
using UnityEngine;
using System;

#region tutorial set data.
[Serializable]
public class TOConditionData
{
    public DefineTutorial.CONDITION_TYPE type;
    public int intValue = 0;
    public int intValueSub = 0;
    public bool isRepeat = false;
    public int tutorialGroupID = 0; //!< 튜토리얼 그룹 Index
    public DefineTutorial.CONDITION_PROCESS process;
    public void reset()
    {
        
    }
    /// <summary>
    /// The copy keeps every field the class declares, so a copy carries the same trigger, group and
    /// process settings as the source.
    /// </summary>
    public void Copy( TOConditionData data_ )
    {
        reset();
        type = data_.type;
        intValue = data_.intValue;
        intValueSub = data_.intValueSub;
        isRepeat = data_.isRepeat;	
        tutorialGroupID = data_.tutorialGroupID;
        process = data_.process;
    }
}
[Serializable]
public class TOEventData
{
    public DefineTutorial.EVENT_TYPE type;
    public DefineTutorial.PROCESS_TYPE processType;
    public DefineTutorial.EVENT_PROCESS eventProcess;
    /// <summary>
    /// The type is the TUTORIAL_ID enum, while TutorialObject.id stores the same kind of ID as an
    /// int.
    /// </summary>
    public DefineTutorial.TUTORIAL_ID eventID;	//!< tutorial 내의 event type에 따른 이벤트가 발생하는 ID
    public float time = 0.0f;		
    public float startTime = 0.0f;

    public string uiPath = null;
    public GameObject uiObject = null;
    public int message = 0;
    public bool isDialogueStop = false; //!< 다음 대사와 연결되는 것인지 따로 실행되는지.
    public bool reNew = false;
    public bool reLocation = false;

    public void reset()
    {
        processType = DefineTutorial.PROCESS_TYPE.DEFAULT;
    }
    /// <summary>
    /// Presets an event that needs no input and proceeds by skipping. processType is set back to
    /// DEFAULT through reset.
    /// </summary>
    public void initSkipEvent()
    {
        reset();
        type = DefineTutorial.EVENT_TYPE.NO_CONTROL;
        eventProcess = DefineTutorial.EVENT_PROCESS.SKIP;
    }
    /// <summary>
    /// Presets the default step-advance event: a screen touch that moves to the next step.
    /// TutorialObject.init uses it for every new step.
    /// </summary>
    public void initNextEvent()
    {
        reset();
        type = DefineTutorial.EVENT_TYPE.SCREEN_TOUCH;
        eventProcess = DefineTutorial.EVENT_PROCESS.NEXT;
    }
    /// <summary>
    /// processType is not taken from the source, so the copy always ends with DEFAULT. uiObject is
    /// not copied either, so a copy holds only uiPath and keeps whatever uiObject it already had.
    /// </summary>
    public void Copy(TOEventData data_)
    {
        reset();
        type = data_.type;
        eventProcess = data_.eventProcess;
        time = data_.time;
        startTime = data_.startTime;
        uiPath = data_.uiPath;
        message = data_.message;
        isDialogueStop = data_.isDialogueStop;
        reNew = data_.reNew;
        eventID = data_.eventID;
        reLocation = data_.reLocation;
    }
}
[Serializable]
public class TOProductionData
{
    public DefineTutorial.ACTION_TYPE type;
    public DefineTutorial.PROCESS_TYPE processType;

    public bool restore = false;
    public Rect rect = new Rect(0, 0, 0, 0);
    public bool visible = false;
    public string uiPath = null;
    public GameObject uiObject = null;
    public GameObject uiMask = null;
    public bool screenLock = false;
    public bool buttonLock = false;
    public bool active;
    public Vector3 position;
    public DefineTutorial.ARROW_DIR direction;
    public DefineTutorial.TEXT_WINDOW_TYPE windowType;
    public int textID = 0;
    public string textStr = null;
    public int typingCntPerSec = 0;
    public int fontSize = 30;
    public int message = 0;
    public DefineVideo.TYPE videoType;
    public DefineVideo.VIDEO video;
    public bool skipEnabled;
    public DefineTutorial.HIGHLIGHT_TYPE highlightType;
    public DefineTutorial.CONTENTS_LIST contentsType;
    public DefineTutorial.SKILL_BTN_LIST skillBtnType;
    public DefineTutorial.TEXTURE_PIVOT texturePivot = DefineTutorial.TEXTURE_PIVOT.CENTER;
    public TOProductionData()
    {
        fontSize = 30;
        texturePivot = DefineTutorial.TEXTURE_PIVOT.CENTER;
    }
    public void reset()
    {
        processType = DefineTutorial.PROCESS_TYPE.DEFAULT;
        texturePivot = DefineTutorial.TEXTURE_PIVOT.CENTER;
    }
    /// <summary>
    /// processType is left at DEFAULT by reset. The GameObject references uiObject and uiMask are
    /// not copied; only uiPath is carried over.
    /// </summary>
    public void Copy(TOProductionData data_)
    {
        reset();
        restore = data_.restore;
        type = data_.type;
        visible = data_.visible;
        rect = data_.rect;
        uiPath = data_.uiPath;
        screenLock = data_.screenLock;
        buttonLock = data_.buttonLock;
        active = data_.active;
        position = data_.position;
        direction = data_.direction;
        windowType = data_.windowType;
        textID = data_.textID;
        typingCntPerSec = data_.typingCntPerSec;
        fontSize = data_.fontSize;
        textStr = data_.textStr;
        message = data_.message;
        videoType = data_.videoType;
        video = data_.video;
        skipEnabled = data_.skipEnabled;
        contentsType = data_.contentsType;
        skillBtnType = data_.skillBtnType;
        texturePivot = data_.texturePivot;
        highlightType = data_.highlightType;
    }
    /// <summary>
    /// Shifts the rect's x right by half its width and its y down by half its height, and keeps the
    /// size. For example, (100, 200, 40, 60) becomes rect (120, 170, 40, 60) and position (120,
    /// 170, 0).
    /// </summary>
    public void SetPos(Rect rect_)
    {
		rect = new Rect(rect_.x+rect_.width/2.0f, rect_.y-rect_.height/2.0f, rect_.width, rect_.height);
		position = new Vector3(rect_.x+rect_.width/2.0f, rect_.y-rect_.height/2.0f, 0);
    }
}
#endregion
