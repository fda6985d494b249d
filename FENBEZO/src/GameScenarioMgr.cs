/*
 * Plays scripted dialogue as a singleton state machine that UpdateScenario drives each frame.
 * PlayScenario picks a script by ID plus the player's class, and the script's window list is
 * walked in order. Each window names a MAIN or SUB balloon and a text entry; the text types out at
 * its own rate, then waits its next-window delay before Next moves on. When two windows in a row
 * differ, the old balloon fades in CHANGE for disappearTime before the new one appears. After the
 * last window the complete callback fires, and DESTROY waits out the fade before returning to
 * READY. All timing uses m_AccumTime, which advances only while not stopped, so Stop and Resume
 * pause every timer.
 */
using UnityEngine;
using System.Collections.Generic; // 생략하면 사용하지 못해요~

public class GameScenarioMgr
{
    ////////////////////////////////////////////
    // 선언부
    //   

    enum State
    {
        /// <summary>
        /// READY is the only state in which PlayScenario starts a script; UpdateDestroyTime and
        /// Clear return here.
        /// </summary>
        READY,
        PLAY,
        CHANGE,
        SKIP,
        DESTROY,
    }

    /// <summary>
    /// Invoked once, with the object given to PlayScenario, when Next passes the last window.
    /// </summary>
    public delegate void DelegateCompleteFunc(object p_object);

    ////////////////////////////////////////////
    // 변수 선언부
    // 

    private static volatile GameScenarioMgr instance;

    /// <summary>
    /// Set at the end of PlayScenario, replacing any earlier callback, even with null.
    /// </summary>
    public DelegateCompleteFunc     completeFunc = null;
    
    private object                  m_ParamObject;

    private NGCDBScenarioScript     m_CurScenarioScript;

    private NGCDBScenarioWindow     m_CurScenarioWindow;

    private NGCDBScenarioText       m_CurScenarioText;

    private State                   m_State;

    /// <summary>
    /// Clock value when the current text started typing; the typed length is measured from here.
    /// </summary>
    private float                   m_PlayTime;

    /// <summary>
    /// Clock value when the previous balloon began fading in CHANGE.
    /// </summary>
    private float                   m_ChangeTime;

    /// <summary>
    /// Clock value when the current text finished or was filled in; the next-window delay counts
    /// from here.
    /// </summary>
    private float                   m_SkipTime;

    /// <summary>
    /// Clock value when the last balloon began fading in DESTROY.
    /// </summary>
    private float                   m_DestroyTime;

    /// <summary>
    /// Index into the script's m_WindowIDList for the window now showing.
    /// </summary>
    private int                     m_CurWindowCount;    

    /// <summary>
    /// Scenario clock returned by GetTime. It advances by Time.deltaTime only while m_Stop is
    /// false.
    /// </summary>
    private float                   m_AccumTime;

    /// <summary>
    /// Set by Stop and cleared by Resume or Clear. While it is true, neither the state nor the
    /// clock moves.
    /// </summary>
    private bool                    m_Stop;

    ////////////////////////////////////////////
    // 프로퍼티
    //     

    public static GameScenarioMgr Instance
    {
        get
        {
            // Created lazily on first access.
            if (instance == null)
            {
                instance = new GameScenarioMgr();
            }
            return instance;
        }
    }

    ////////////////////////////////////////////
    // 생성자
    // 
    
    //캡슐화하라
    private GameScenarioMgr()
    {
                
    }

    ////////////////////////////////////////////
    // public 함수
    //

    public void PlayScenario(int               p_iScriptID, 
                             DelegateCompleteFunc p_completeFunc = null,
                             object            p_object   = null)
    {
        // Requests in any other state are ignored, so a script cannot start over one that is still
        // playing or fading out.
        if (m_State != State.READY) return;
          
        // 랜선 연출
        if (NGCGameDocument.Instance.Option.IsOnTextPlay == false)
        {
            return;
        }

        // 진행 가능 맵인지
        if (NGCMapMgr.Instance.GetSelMap().DBMap.ScenarioMode == false)
        {
            return;
        }
        // 진행 가능 클래스 인지
        bool            exist = false;
        // The selected character's Job is read as a class. It must appear in openClassList, and it
        // also offsets the script ID below.
        DefineNGCGamePlay.CHARACTER_CLASS charClass = (DefineNGCGamePlay.CHARACTER_CLASS)NGCCharacterMgr.Instance.SelCharacter.Job;

        foreach (DefineNGCGamePlay.CHARACTER_CLASS dbClass in NGCDataMgr.Instance.DataVar.dialogueInfo.openClassList)
        {
            if (dbClass == charClass)
            {
                exist = true;
                break;
            }
        }

        if (exist == false)
        {
            return;
        }

        // Per-run state is reset only after all the gates pass, so a rejected request changes
        // nothing.
        m_CurScenarioScript     = null  ;
        m_CurScenarioWindow     = null  ;
        m_CurScenarioText       = null  ;
        m_PlayTime              = 0f    ;
        m_ChangeTime            = 0f    ;
        m_SkipTime              = 0f    ;
        m_DestroyTime           = 0f    ;
        m_CurWindowCount        = 0     ;
        m_AccumTime             = 0f    ;
        m_Stop                  = false ;

        
        // Each class has its own script. For example, with p_iScriptID 1000 and a class value of
        // 3, entry 1003 is fetched.
        m_CurScenarioScript = NGCDataMgr.Instance.DBScenarioScriptDic.Get(p_iScriptID + (int)charClass);
        
        // A missing script or an empty window list returns while still READY; the callback is
        // neither stored nor called.
        if (m_CurScenarioScript == null || m_CurScenarioScript.m_WindowIDList.Count == 0)
        {
            return;
        }
        
        if (NGCUIInGamePanelDialogue.root != null)
        {
            NGCUIInGamePanelDialogue.root.Active();
        }

        // The state becomes PLAY before the first window is set up, so NextWindow can turn it to SKIP
        // when that window has no text. With no previous window, it appears at once.
        m_State         = State.PLAY        ;

        NextWindow();

        completeFunc    = p_completeFunc    ;
        m_ParamObject   = p_object          ;
    }

    public void UpdateScenario()
    {
        
        // Nothing happens unless this is called every frame. The state's handler runs before the
        // clock advances.
        if (m_Stop == false)
        {
            switch(m_State)
            {
            case State.PLAY:
                UpdateCopyText();
                break;
            case State.CHANGE:
                UpdateChangeTime();
                break;
            case State.SKIP:
                UpdateSkipTime();
                break;
            case State.DESTROY:
                UpdateDestroyTime();
                break;
            }

            m_AccumTime += Time.deltaTime;
        }

        // Checked even while stopped: turning text play off clears the scenario at once, without
        // calling the callback.
        if (NGCGameDocument.Instance.Option.IsOnTextPlay == false)
        {
            Clear();
        }
    }

    /// <summary>
    /// Typing effect. The number of visible characters allowed is elapsed time times
    /// m_TypingPerSec, truncated, so 1.5 s at 10 per second allows 15. Characters inside [ ] tags
    /// are not counted, and a tag is always copied whole: with one character allowed, [ff0000]Hi
    /// yields [ff0000]H.
    /// </summary>
    void UpdateCopyText()
    {
        if(m_CurScenarioText == null) return;

        string copyText                                 = SolriRel.FLLocalizeMgr.Instance.Find(m_CurScenarioText.m_TextResourceID);
        float duration                                  = GetTime() - m_PlayTime;
        float textingPerSec                             = m_CurScenarioText.m_TypingPerSec;
        int textLength = (int)(duration * textingPerSec);
        string colorCode                                = string.Empty;   
        int lineCount                                   = 1;  

        int max = NGCDataMgr.Instance.DataVar.dialogueInfo.maxLineCount;

        if (textLength > 0)
        {
            System.Text.StringBuilder sbText            = new System.Text.StringBuilder();
            bool symbol                                 = false;
            int symbolLess                              = 0;            
            for (int i = 0; i < copyText.Length; i++)
            {
                char copyChar = copyText[i];                
                // Tracks the colour in force. A tag starting with [- resets it; a tag of six characters
                // between the brackets, an NGUI colour tag like [ff0000], sets it; other tags such as
                // [b] leave it.
                if (copyChar == '[')
                {
                    symbol  = true;

                    if(i + 1 < copyText.Length && copyText[i+1] == '-')
                    {
                        colorCode = string.Empty;
                    }
                    else if(copyText.IndexOf(']', i) == i + 7)
                    {
                        colorCode = copyText.Substring(i, 8);
                    }
                }

                if (symbol == false)
                {
                    symbolLess++;
                }

                if (copyChar == ']')
                {
                    symbol  = false;                    
                }

                if(symbolLess > textLength ) break;
               
                sbText.Append(copyChar);
                // After each newline the current colour tag is appended again, so coloured text
                // keeps its colour on the next line. lineCount counts the lines copied so far.
                if(copyChar == '\n')
                {
                    sbText.Append(colorCode);
                    lineCount++;
                }
            }
            
            string clipText                             = sbText.ToString(); //만약 라인 넘어가면 기존라인 제거
            
            // Keeps only the last max lines. With 5 lines and maxLineCount 3, everything up to and
            // including the second newline is cut.
            if(lineCount > max)
            {
                for(int i = 0 ; i < lineCount - max ; i++)
                {
                    int index                           = clipText.IndexOf('\n');
                    clipText                            = clipText.Substring(index+1);
                }  
            }

            if (m_CurScenarioWindow != null)
            {
                switch (m_CurScenarioWindow.m_WindowType)
                {
                case DefineNGCGamePlay.ScenarioWindowType.MAIN:
                    if (NGCUIInGamePanelDialogue.root != null)
                    {
                        NGCUIInGamePanelDialogue.root.mainText = clipText;
                    }
                    break;
                case DefineNGCGamePlay.ScenarioWindowType.SUB:                    
                    if (NGCUIInGamePanelDialogue.root != null)
                    {
                        NGCUIInGamePanelDialogue.root.subText = clipText;
                    }
                    break;
                }   
            }
        }  

        // Completion is measured against the visible length, tag characters left out. The text
        // then stays shown while SKIP waits m_NextWindowDelaySec.
        if (textLength >= TextLengthWithoutSymbol(copyText))
        {
            m_SkipTime = GetTime();
            m_State = State.SKIP;
        }
    }

    /// <summary>
    /// Runs after NextWindow has faded out a different previous balloon. Once disappearTime has
    /// passed, it looks up the new window's text, clears both balloon texts, makes the new balloon
    /// appear and starts typing. A window without text goes to SKIP, which moves on at once.
    /// </summary>
    void UpdateChangeTime()
    {
        float duration = GetTime() - m_ChangeTime;

        if (duration > NGCDataMgr.Instance.DataVar.dialogueInfo.disappearTime)
        {
            if(m_CurScenarioWindow == null) return;
            
            int textID = m_CurScenarioWindow.m_TextID;
            m_CurScenarioText = NGCDataMgr.Instance.DBScenarioTextDic.Get(textID);
            if (m_CurScenarioText != null)
            {
                if (NGCUIInGamePanelDialogue.root != null)
                {
                    NGCUIInGamePanelDialogue.root.mainText = string.Empty;
                    NGCUIInGamePanelDialogue.root.subText  = string.Empty;
                }

                AppearWindow(m_CurScenarioWindow, NGCDataMgr.Instance.DataVar.dialogueInfo.appearTime);

                m_PlayTime = GetTime();
                m_State = State.PLAY;
            }
            else
            {
                m_State = State.SKIP;
            }
        }
    }

    /// <summary>
    /// When the text's next-window delay has passed, Next is called. The full text is already shown
    /// by then, so Next moves to the next window. A window without text calls Next at once.
    /// </summary>
    void UpdateSkipTime()
    {
        if (m_CurScenarioText != null)
        {
            float duration = GetTime() - m_SkipTime;

            if (duration > m_CurScenarioText.m_NextWindowDelaySec)
            {
                Next();
            }
        }
        else
        {
            // TEXT가 없는 WINDOW라면 다음으로
            Next();
        }
    }

    /// <summary>
    /// Waits for the last balloon's fade, hides the dialogue panel and returns to READY. Unlike
    /// Clear, it leaves m_AccumTime and m_Stop as they are.
    /// </summary>
    void UpdateDestroyTime()
    {
        float duration = GetTime() - m_DestroyTime;

        if (duration > NGCDataMgr.Instance.DataVar.dialogueInfo.disappearTime)
        {
            if (NGCUIInGamePanelDialogue.root != null)
            {
                NGCUIInGamePanelDialogue.root.Inactive();
            }

            m_State = State.READY;

            m_CurScenarioScript     = null;
            m_CurScenarioWindow     = null;
            m_CurScenarioText       = null;
            m_PlayTime              = 0f  ;
            m_ChangeTime            = 0f  ;
            m_SkipTime              = 0f  ;
            m_DestroyTime           = 0f  ;
            m_CurWindowCount        = 0   ;
        }
    }

    /// <summary>
    /// Advances in two steps. While the shown text is shorter than the full text, a call fills it
    /// in at once and starts the SKIP delay. A call on complete text, or in SKIP on a window without
    /// text, moves to the next window or ends the script. Ignored in CHANGE and DESTROY, so fades are
    /// not cut short.
    /// </summary>
    public void Next()
    {
        if (m_State  != State.READY &&
            m_State  != State.PLAY  &&
            m_State  != State.SKIP) return;

        if(m_CurScenarioText == null && m_State != State.SKIP) return;
        
        // Builds the same full, clipped text that UpdateCopyText would reach, with the colour
        // repeated after newlines and only the last maxLineCount lines kept. A window without text
        // counts as empty text.
        string copyText                                 = m_CurScenarioText == null ? string.Empty : SolriRel.FLLocalizeMgr.Instance.Find(m_CurScenarioText.m_TextResourceID);         
        string colorCode                                = string.Empty;   
        int lineCount                                   = 1;  

        int max = NGCDataMgr.Instance.DataVar.dialogueInfo.maxLineCount;

        System.Text.StringBuilder       sbText          = new System.Text.StringBuilder();
        bool                            symbol          = false;
        int                             symbolLess      = 0;
        for (int i = 0; i < copyText.Length; i++)
        {
            char copyChar = copyText[i];                
            if (copyChar == '[')
            {
                symbol = true;

                if(i + 1 < copyText.Length && copyText[i+1] == '-')
                {
                    colorCode = string.Empty;
                }
                else if(copyText.IndexOf(']', i) == i + 7)
                {
                    colorCode = copyText.Substring(i, 8);
                }
            }

            if (symbol == false)
            {
                symbolLess++;
            }

            if (copyChar == ']')
            {
                symbol = false;

            }
                
            sbText.Append(copyChar);
            if(copyChar == '\n')
            {
                sbText.Append(colorCode);
                lineCount++;
            }
        }
            
        string clipText                                 = sbText.ToString(); //만약 라인 넘어가면 기존라인 제거
        if(lineCount > max)
        {
            for(int i = 0 ; i < lineCount - max ; i++)
            {
                int index                               = clipText.IndexOf('\n');
                clipText                                = clipText.Substring(index+1);
            }  
        }

        // curLength is the visible length of what the balloon shows, tags left out, and it is
        // compared with the visible length of the full text, so only a fully shown text advances.
        int curLength                                   = 0;

        switch (m_CurScenarioWindow.m_WindowType)
        {
        case DefineNGCGamePlay.ScenarioWindowType.MAIN:
            if (NGCUIInGamePanelDialogue.root != null)
            {
                curLength = TextLengthWithoutSymbol(NGCUIInGamePanelDialogue.root.mainText);
            }
            break;
        case DefineNGCGamePlay.ScenarioWindowType.SUB:
            if (NGCUIInGamePanelDialogue.root != null)
            {
                curLength = TextLengthWithoutSymbol(NGCUIInGamePanelDialogue.root.subText);
            }
            break;
        }

        // 인덱스 
        if (curLength < TextLengthWithoutSymbol(clipText))
        {
            switch (m_CurScenarioWindow.m_WindowType)
            {
            case DefineNGCGamePlay.ScenarioWindowType.MAIN:
                if (NGCUIInGamePanelDialogue.root != null)
                {
                    NGCUIInGamePanelDialogue.root.mainText = clipText;
                }
                break;
            case DefineNGCGamePlay.ScenarioWindowType.SUB:
                if (NGCUIInGamePanelDialogue.root != null)
                {
                    NGCUIInGamePanelDialogue.root.subText = clipText;
                }
                break;
            }

            m_SkipTime = GetTime();
            m_State = State.SKIP;
        }
        else
        {
            // 다음 WINDOW로 넘어가자! 
            m_CurWindowCount++;           

            // Past the last window: the balloon fades, the callback runs at once rather than after
            // the fade, and DESTROY waits before resetting.
            if (m_CurWindowCount >= m_CurScenarioScript.m_WindowIDList.Count)
            {
                DisappearWindow(m_CurScenarioWindow, NGCDataMgr.Instance.DataVar.dialogueInfo.disappearTime);

                if (completeFunc != null) completeFunc(m_ParamObject);
                
                m_DestroyTime = GetTime();
                m_State = State.DESTROY;
            }
            else
            {
                NextWindow();
            }
        }   
    }

    /// <summary>
    /// Loads the window at m_CurWindowCount. If its ID differs from the previous window's, the old
    /// balloon fades and the new one waits for CHANGE. The same ID keeps the balloon up and only
    /// restarts typing. The first window appears at once. A window without text goes to SKIP, which
    /// moves on at once.
    /// </summary>
    void NextWindow()
    {
        if (m_State  != State.READY &&
            m_State  != State.PLAY  &&
            m_State  != State.SKIP) return;

        if (m_CurScenarioScript == null) return;

        NGCDBScenarioWindow prevWindow = m_CurScenarioWindow;

        int windowID = m_CurScenarioScript.m_WindowIDList[m_CurWindowCount];
        m_CurScenarioWindow = NGCDataMgr.Instance.DBScenarioWindowDic.Get(windowID);
        if (prevWindow != null)
        {
            if (prevWindow.m_WindowID != m_CurScenarioWindow.m_WindowID)
            {
                DisappearWindow(prevWindow, NGCDataMgr.Instance.DataVar.dialogueInfo.disappearTime);
                m_ChangeTime = GetTime();
                m_State = State.CHANGE;
                return;
            }
        }

        if (m_CurScenarioWindow == null) return;
            
        int textID = m_CurScenarioWindow.m_TextID;
        // Both balloon texts are cleared so typing starts from nothing.
        m_CurScenarioText = NGCDataMgr.Instance.DBScenarioTextDic.Get(textID);
        if (m_CurScenarioText != null)
        {
            if (NGCUIInGamePanelDialogue.root != null)
            {
                NGCUIInGamePanelDialogue.root.mainText = string.Empty;
                NGCUIInGamePanelDialogue.root.subText  = string.Empty;
            }

            if (prevWindow != null)
            {
                if (prevWindow.m_WindowID != m_CurScenarioWindow.m_WindowID)
                {
                    AppearWindow(m_CurScenarioWindow, NGCDataMgr.Instance.DataVar.dialogueInfo.appearTime);
                }
            }
            else
            {
                AppearWindow(m_CurScenarioWindow, NGCDataMgr.Instance.DataVar.dialogueInfo.appearTime);
            }
             

            m_PlayTime = GetTime();
            m_State = State.PLAY;
        }
        else
        {
            m_State = State.SKIP;
        }
        
    }
    
    /// <summary>
    /// Counts the characters outside [ ] tags; for example, [ff0000]Hi[-] gives 2.
    /// </summary>
    int TextLengthWithoutSymbol(string text)
    {
        //just text length;

        int                 length          = 0;
        bool                symbol          = false;
        for (int i = 0; i < text.Length; i++)
        {
            char copyChar = text[i];                
            if (copyChar == '[')
            {
                symbol = true;
            }

            if (symbol == false)
            {
                length++;
            }

            if (copyChar == ']')
            {
                symbol = false;
            }
        }

        return length;
    }

    /// <summary>
    /// Sets the face icon, then starts the balloon's appear over duration. A null window does
    /// nothing.
    /// </summary>
    void AppearWindow(NGCDBScenarioWindow dbScenarioWindow, float duration)
    {
        if (dbScenarioWindow == null) return;

        switch (dbScenarioWindow.m_WindowType)
        {
        case DefineNGCGamePlay.ScenarioWindowType.MAIN:
            if (NGCUIInGamePanelDialogue.root != null)
            {
                NGCUIInGamePanelDialogue.root.ApplyMainFaceIcon(dbScenarioWindow.m_OtherFaceIcon);
                NGCUIInGamePanelDialogue.root.AppearMainBalloon(duration);
            }
            break;
        case DefineNGCGamePlay.ScenarioWindowType.SUB:
            if (NGCUIInGamePanelDialogue.root != null)
            {
                NGCUIInGamePanelDialogue.root.ApplySubFaceIcon(dbScenarioWindow.m_OtherFaceIcon);
                NGCUIInGamePanelDialogue.root.AppearSubBalloon(duration);
            }
            break;
        }
    }

    /// <summary>
    /// Starts the matching balloon's disappear over duration. A null window does nothing.
    /// </summary>
    void DisappearWindow(NGCDBScenarioWindow dbScenarioWindow, float duration)
    {
        if (dbScenarioWindow == null) return;

        switch (dbScenarioWindow.m_WindowType)
        {
        case DefineNGCGamePlay.ScenarioWindowType.MAIN:
            if (NGCUIInGamePanelDialogue.root != null)
            {
                NGCUIInGamePanelDialogue.root.DisappearMainBalloon(duration);
            }
            break;
        case DefineNGCGamePlay.ScenarioWindowType.SUB:
            if (NGCUIInGamePanelDialogue.root != null)
            {
                NGCUIInGamePanelDialogue.root.DisappearSubBalloon(duration);
            }
            break;
        }
    }
    
    /// <summary>
    /// Fades the current balloon and resets all state, including the clock and the stop flag,
    /// without calling the callback.
    /// </summary>
    public void Clear()
    {                        
        DisappearWindow(m_CurScenarioWindow, NGCDataMgr.Instance.DataVar.dialogueInfo.disappearTime);

        m_CurScenarioScript     = null;
        m_CurScenarioWindow     = null;
        m_CurScenarioText       = null;
        m_State                 = State.READY;
        m_PlayTime              = 0f;
        m_ChangeTime            = 0f;
        m_SkipTime              = 0f;
        m_DestroyTime           = 0f;
        m_CurWindowCount        = 0;
        m_AccumTime             = 0f;
        m_Stop                  = false;
    } 

    /// <summary>
    /// Uses scenario time rather than Unity time, so paused stretches are left out of every
    /// duration.
    /// </summary>
    float GetTime()
    {
        return m_AccumTime;
    }

    /// <summary>
    /// Freezes the scenario clock and state and fades the current balloon. UpdateScenario still
    /// checks the text-play option while stopped.
    /// </summary>
    public void Stop()
    {
        m_Stop = true;

        DisappearWindow(m_CurScenarioWindow, NGCDataMgr.Instance.DataVar.dialogueInfo.disappearTime);
    }

    /// <summary>
    /// Unfreezes the scenario and brings the current balloon back, using disappearTime as the
    /// appear duration.
    /// </summary>
    public void Resume()
    {
        m_Stop = false;

        AppearWindow(m_CurScenarioWindow, NGCDataMgr.Instance.DataVar.dialogueInfo.disappearTime);
    }
}
