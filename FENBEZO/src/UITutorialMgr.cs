/*
 * Drives the on-screen side of the tutorial: masks, screen locks, arrows, highlight frames,
 * speaker art, text windows and skip buttons, all placed in this component's local space. Awake
 * publishes the instance through the static root, and Update forwards every frame to TutorialMgr,
 * so tutorial logic only advances while this component is enabled. When an in-game play panel
 * exists, the mask and the corner textures come from that panel instead of this one. Skip buttons
 * open a confirmation dialog, and the chosen callback hands control back to TutorialMgr. The
 * readyTutorialInGameSkip flag keeps two of the buttons disabled and ignored until the tutorial
 * marks them ready.
 */
using UnityEngine;
using SolriRel;

public class UITutorialMgr : MonoBehaviour
{
    /// <summary>
    /// Font size that maps to a label scale of 1; a requested size of 45 gives a scale of 45 / 30 =
    /// 1.5.
    /// </summary>
    const int defaultFontSize = 30;

    public static UITutorialMgr root;

    public GameObject BG_Mask;
    public GameObject BG_Black;
    public UIMaskBeyondTheRect RectCollider;
    public UIMaskBeyondTheRect MaskBeyondTheRect;

    public GameObject ScreenLockObject;

    public GameObject[] ArrowDirObject;

    public Transform SpecialPanel;
    public UI_TextWindow[] TextWindows;
    public GameObject[] TextSpeaker;           
    public UITexture TextureCenter;
    public UITexture TextureTopLeft;
    public UITexture TextureBottomRight;
    public Camera TutorialCamera;
    public GameObject[] HighLight;
    public GameObject[] BtnSkip;
    public GameObject ReadyForPlaySimbol;
    /// <summary>
    /// Gates SkipButton_InGame and SkipButton_TutorialInGame, and sets the enabled state of BtnSkip
    /// slots 0 and 2. SetBtnSkip reapplies it each time it runs.
    /// </summary>
    private bool readyTutorialInGameSkip;

    public Camera camera;


    void Awake()
    {
        // If more than one instance wakes, the last one to run Awake is the one root refers to.
        root = this;
    }

    void Update()
    {
        TutorialMgr.Instance.Update();
    }


    public void Reset()
    {
        // Returns every overlay to its hidden state. Zero rects and a null target are safe here
        // because each callee hides its object before it reads the geometry.
        BGMask( false );
        BGBlack(false);
        RectColliderActive(false);
        MaskBeyondTheRectActive(false);
        InGameScreenLock(false);
        ArrowDir(Vector3.zero, DefineTutorial.ARROW_DIR.BOTTOM, false);
        ArrowDir(Vector3.zero, DefineTutorial.ARROW_DIR.TOP, false);
        ArrowDir(Vector3.zero, DefineTutorial.ARROW_DIR.LEFT, false);
        ArrowDir(Vector3.zero, DefineTutorial.ARROW_DIR.RIGHT, false);
        GetTextWindowUILabel((int)DefineTutorial.TEXT_WINDOW_TYPE.SECNARIO_BASE_L, 0, false, new Rect(0, 0, 0, 0));
        GetTextWindowUILabel((int)DefineTutorial.TEXT_WINDOW_TYPE.SECNARIO_BASE_C, 0, false, new Rect(0, 0, 0, 0));
        GetTextWindowUILabel((int)DefineTutorial.TEXT_WINDOW_TYPE.SECNARIO_BASE_R, 0, false, new Rect(0, 0, 0, 0));
        GetTextWindowUILabel((int)DefineTutorial.TEXT_WINDOW_TYPE.SECNARIO_InGAME, 0, false, new Rect(0, 0, 0, 0));
        SetObjectTextSpeaker(false, Vector3.zero, false);
        // The three calls cover HighLight slots 0 to 2. Since visible_ is false, setHighLight
        // returns before it reads rect_ or targetGO_.
        setHighLight(true, 0, new Rect(0,0,0,0), null, false);
        setHighLight(true, 1, new Rect(0, 0, 0, 0), null, false);
        setHighLight(true, 2, new Rect(0, 0, 0, 0), null, false);
        ReadyForPlaySimbolActive(false);

    }
    //キャラクター画面表示（スぺシャル仕様）
    public void SetObjectTextSpeaker(bool active_, Vector3 pos_, bool reverse_ = false)
    {
        // Only slot 0 of TextSpeaker is ever used.
        if (TextSpeaker[0] != null)
        {

            int reverse = reverse_ ?  -1: 1;
            TextSpeaker[0].SetActive(active_);
            TextSpeaker[0].transform.localPosition = pos_;
            var panelTutorialSpeaker = TextSpeaker[0].transform.Find("Sprite_Speaker");
            // A negative X scale mirrors the speaker sprite horizontally. The child must be named
            // "Sprite_Speaker", or Find returns null.
            panelTutorialSpeaker.localScale = new Vector3(1 * reverse, 1, 1);
        }
    }

    public void BGMask(bool active_)
    {
        // While the in-game panel exists, the request goes to that panel and the local BG_Mask is
        // left as it is.
        if (NGCUIInGamePanelPlay.root != null)
        {
            NGCUIInGamePanelPlay.root.TutorialScreenMask(active_);
            return;
        }

        if ( BG_Mask != null )
        {
            BG_Mask.SetActive( active_ );
        }
    }

    public void BGBlack(bool active_)
    {
        if (BG_Black != null)
        {
            BG_Black.SetActive(active_);
        }
    }

    public void RectColliderActive( bool active_ )
    {
        if (RectCollider != null)
        {
            RectCollider.gameObject.SetActive(active_);
        }
    }

    public void SetRectCollider( Rect rect_, float alpha_ )
    {
        // Turns a center-based rect into one anchored at its top-left corner, with Y pointing up.
        // For example (100, 50, 200, 80) becomes (0, 90, 200, 80).
        Rect rectMask = new Rect(rect_.x - rect_.width * 0.5f, rect_.y + rect_.height * 0.5f, rect_.width, rect_.height);
        RectCollider.setRect(rectMask);
        RectCollider.setAlpha(alpha_);
    }

    public void MaskBeyondTheRectActive(bool active_)
    {
        if (MaskBeyondTheRect != null)
        {
            MaskBeyondTheRect.gameObject.SetActive(active_);
        }
    }

    public void SetRectMaskBeyondTheRect(Rect rect_, float alpha_)
    {
        // Uses the same center to top-left conversion as SetRectCollider.
        Rect rectMask = new Rect(rect_.x - rect_.width * 0.5f, rect_.y + rect_.height * 0.5f, rect_.width, rect_.height);
        MaskBeyondTheRect.setRect(rectMask);
        MaskBeyondTheRect.setAlpha(alpha_);
    }

    public void InGameScreenLock(bool active_)
    {
        if (BSControlMgr.Instance != null)
        {
            // Player movement is only stopped during the three in-game locations and only when
            // BSControlMgr exists. ScreenLockObject below is toggled in every case.
            if ( TutorialMgr.Instance.Location == DefineTutorial.DATA_LOCATION.InGame_Enter 
                || TutorialMgr.Instance.Location == DefineTutorial.DATA_LOCATION.InGame_Process 
                || TutorialMgr.Instance.Location == DefineTutorial.DATA_LOCATION.InGame_Result)
            {
                BSControlMgr.Instance.StopMove(active_);
            }
        }

        if (ScreenLockObject != null)
        {
            ScreenLockObject.SetActive(active_);
        }
    }

    public void ModalScreenLock(bool active_)
    {
        BSModalDlgMgr.root.screenLockPanel.Lock(active_);
    }

    public UITexture GetTextureLayout(DefineTutorial.TEXTURE_PIVOT pivot_)
    {
        switch (pivot_)
        {
            case DefineTutorial.TEXTURE_PIVOT.CENTER:
                return TextureCenter;

            case DefineTutorial.TEXTURE_PIVOT.BOTTOM_RIGHT:
                // Both corner pivots come from the in-game panel when it exists, and from this
                // component's own textures otherwise.
                if (NGCUIInGamePanelPlay.root == null)
                {
                    return TextureBottomRight;
                }
                else
                {
                    return NGCUIInGamePanelPlay.root.TutorialTextureLayoutBottomRight(true);
                }

            case DefineTutorial.TEXTURE_PIVOT.TOP_LEFT:
                if (NGCUIInGamePanelPlay.root == null)
                {
                    return TextureTopLeft;
                }
                else
                {
                    return NGCUIInGamePanelPlay.root.TutorialTextureLayoutTopLeft(true);
                }
        }
        // Any pivot not handled above falls back to the center texture.
        return TextureCenter;
    }

    public void ArrowDir(Vector3 position_, DefineTutorial.ARROW_DIR dir_, bool active_)
    {
        if (ArrowDirObject != null
            && ArrowDirObject.Length > 0)
        {
            // The array is indexed by the enum value, so its slots have to follow the ARROW_DIR
            // order.
            if (ArrowDirObject[(int)dir_] != null)
            {
                ArrowDirObject[(int)dir_].SetActive(active_);
                ArrowDirObject[(int)dir_].transform.localPosition = position_;
            }
        }
    }

    public void RestoreSpecialObject(string uiPath_, GameObject uiObject_)
    {
        uiObject_ = TutorialMgr.Instance.getUIObject(uiPath_);
        if (uiObject_ == null)
        {
            return;
        }
        // Looks up the mask copy by BG_Mask's name. SetSpecialObject gives each copy that name,
        // which is what lets this find and destroy it.
        Transform bgObject = uiObject_.transform.Find(BG_Mask.name);
        if (bgObject != null)
        {
            Destroy(bgObject.gameObject);
        }
    }

    public void SetSpecialObject(string uiPath_, ref GameObject uiObject_, ref Rect pos_, ref GameObject uiMask_)
    {
        // If the path does not resolve, uiObject_ comes back null and pos_ and uiMask_ keep their
        // previous values.
        uiObject_ = TutorialMgr.Instance.getUIObject(uiPath_);
        if (uiObject_ == null)
        {
            return;
        }
        // The cloned mask becomes a child of the target with zero position and unit scale, so it
        // sits on the target object itself.
        uiMask_ = (GameObject)Instantiate(BG_Mask);
        uiMask_.name = BG_Mask.name;
        uiMask_.transform.parent = uiObject_.transform;
        uiMask_.transform.localPosition = Vector3.zero;
        uiMask_.transform.localScale = Vector3.one;
        UIWidget widget = uiObject_.GetComponent<UIWidget>();
        // The target's world position is converted into this component's local space, so pos_ uses
        // the same coordinates as the highlight and text-window positions. A target with no
        // UIWidget gets a size of 0 by 0.
        Vector3 local = transform.InverseTransformPoint(uiObject_.transform.position);
        pos_ = new Rect(local.x, local.y, widget != null ? widget.width : 0, widget != null ? widget.height : 0);
    }

    public GameObject SelectMovedSpecialObject(string uiPath_)
    {
        // Only the last path segment is used, and it is looked up as a direct child of
        // SpecialPanel. For example "A/B/Btn" searches for "Btn".
        string[] paths = uiPath_.Split( new char[1] { '/' } );
        Transform localObject = SpecialPanel.transform.Find( paths[paths.Length - 1] );

        if ( localObject == null )
        {
            return null;
        }

        return localObject.gameObject;
    }

    public UILabel GetTextWindowUILabel(int type_, int fontSize_, bool active_, Rect rect_)
    {

        UILabel label = null;    
        // type_ is also used as the index into TextWindows, so the array has to be ordered to
        // match TEXT_WINDOW_TYPE. A type that matches none of the branches returns null.
        if (type_ == (int)DefineTutorial.TEXT_WINDOW_TYPE.SECNARIO_BASE_L)
        {
           label =  setTextWindow_Sliced_L(type_, fontSize_, active_, rect_);
        }
        else if (type_ == (int)DefineTutorial.TEXT_WINDOW_TYPE.SECNARIO_BASE_R)
        {
            label = setTextWindow_Sliced_R(type_, fontSize_, active_, rect_);
        }
        else if (type_ == (int)DefineTutorial.TEXT_WINDOW_TYPE.SECNARIO_BASE_C)
        {
            label =   setTextWindow_Sliced_C(type_, fontSize_, active_, rect_);
        }
        else if (type_ == (int)DefineTutorial.TEXT_WINDOW_TYPE.SECNARIO_InGAME)
        {
            label =  setTextWindow_Fixed(type_, active_, rect_);
        }
        return label;
    }

    public UILabel setTextWindow_Sliced_C(int type_, int fontSize_, bool active_, Rect rect_)
    {
        // The background is drawn 100 units wider than rect_, and the end-of-speech arrow is
        // placed back inside by the same amount.
        const int adj = 100;

        UILabel label = null;
        UI_TextWindow info = TextWindows[type_];
        GameObject uiObject = info.gameObject;

        {
            uiObject.transform.localPosition = new Vector3(rect_.x, rect_.y,0);
                
            label = uiObject.transform.Find("Label").GetComponent<UILabel>();
            label.text = string.Empty;

            int W = (int)rect_.width - 80;
            int H = (int)rect_.height - 40;

            UISprite spriteBG = uiObject.transform.Find("BG").GetComponent<UISprite>();
            spriteBG.width = (int)rect_.width + adj ;
            spriteBG.height = (int)rect_.height; 

            // Example: a rect of 400 by 200 with font size 45 gives scale 1.5, W = 320, H = 160, a
            // background of 500 by 200, a label width of (320 + 80) / 1.5 = 266, and the arrow at
            // (380, -180).
            float scale = fontSize_ / (float)defaultFontSize;
            
            label.transform.localScale = new Vector3(scale, scale, 1);
            // The centered window gives the label back the 80-unit side margin before dividing by
            // the scale, so the label is wider than in the left and right variants.
            label.width = (int)((W + 80)/ scale);
            label.height = H;
            info.m_SpeechEndArrow.transform.localPosition = new Vector3(spriteBG.width - adj - 20, 20 - spriteBG.height, 0);
            info.visible(active_);
        }

        return label;
    }

    public UILabel setTextWindow_Sliced_L(int type_, int fontSize_, bool active_, Rect rect_)
    {
        const int adj = 100;

        UILabel label = null;
        UI_TextWindow info = TextWindows[type_];
        GameObject uiObject = info.gameObject;

        {
            uiObject.transform.localPosition = new Vector3(rect_.x, rect_.y,0);
                
            label = uiObject.transform.Find("Label").GetComponent<UILabel>();
            label.text = string.Empty;

            int W = (int)rect_.width - 80;
            int H = (int)rect_.height - 40;

            UISprite spriteBG = uiObject.transform.Find("BG").GetComponent<UISprite>();
            spriteBG.width = (int)rect_.width +adj ; 
            spriteBG.height = (int)rect_.height;

            float scale = fontSize_ / (float)defaultFontSize;
            
            label.transform.localScale = new Vector3(scale, scale, 1);
            // The width is divided by the scale so the label covers W on screen once it is scaled.
            // With W = 320 and scale 1.5 the width is 213.
            label.width = (int)(W  / scale) ;
            label.height = H;
            info.m_SpeechEndArrow.transform.localPosition = new Vector3(spriteBG.width  - adj - 20, 20 - spriteBG.height, 0);
            info.visible(active_);
        }

        return label;
    }

    public UILabel setTextWindow_Sliced_R(int type_, int fontSize_, bool active_, Rect rect_)
    {
      const int adj = 100;

      UILabel label = null;
      UI_TextWindow info = TextWindows[type_];
      GameObject uiObject = info.gameObject;

      {
          uiObject.transform.localPosition = new Vector3(rect_.x, rect_.y,0);
          label = uiObject.transform.Find("Label").GetComponent<UILabel>();
          label.text = string.Empty;

          int W = (int)rect_.width - 80;
          int H = (int)rect_.height - 40;

          UISprite spriteBG = uiObject.transform.Find("BG").GetComponent<UISprite>();
          spriteBG.width = (int)rect_.width +adj ; 
          spriteBG.height = (int)rect_.height;

          float scale = fontSize_ / (float)defaultFontSize;
          
          label.transform.localScale = new Vector3(scale, scale, 1);
          label.width = (int)(W  / scale) ;
          label.height = H;
          // The right-side window moves the arrow a further 80 units left. With a 400-wide rect it
          // sits at X = 300 instead of 380.
          info.m_SpeechEndArrow.transform.localPosition = new Vector3(spriteBG.width - adj - 20 - 80, 20 - spriteBG.height, 0);

          info.visible(active_);
      }

      return label;
    }

    public UILabel setTextWindow_Fixed(int type_, bool active_, Rect rect_)
    {
        UILabel lable = null;
        UI_TextWindow info = TextWindows[type_];
        GameObject uiObject = info.gameObject;
       
        {
            // The in-game window always sits at the origin, and rect_ is not read.
            uiObject.transform.localPosition = new Vector3(0,0,0);
                
            lable = uiObject.transform.Find("Label").GetComponent<UILabel>();
            lable.text = string.Empty;

            info.visible(active_);
        }

        return lable;
    }

    public void finishTextWindow_Sliced_C()
    {
        UI_TextWindow info = TextWindows[(int)DefineTutorial.TEXT_WINDOW_TYPE.SECNARIO_BASE_C];
        // Each finish method ends the speech on the window whose slot matches its type.
        info.speechEnd() ;
    }

    public void finishTextWindow_Sliced_L()
    {
        UI_TextWindow info = TextWindows[(int)DefineTutorial.TEXT_WINDOW_TYPE.SECNARIO_BASE_L];
        info.speechEnd() ;
    }

    public void finishTextWindow_Sliced_R()
    {
        UI_TextWindow info = TextWindows[(int)DefineTutorial.TEXT_WINDOW_TYPE.SECNARIO_BASE_R];
        info.speechEnd() ;
    }

    public void finishTextWindow_Fixed()
    {
        UI_TextWindow info = TextWindows[(int)DefineTutorial.TEXT_WINDOW_TYPE.SECNARIO_InGAME];
        info.speechEnd();
    }

    public void TimeLinePlay( int message_, DelegateObjectFunc callBackFunc_)
    {
    }

    public void TimeLineStop()
    {
    }

    public void InGameStart()
    {
            // The tutorial manager is started before the story-mode manager.
            TutorialMgr.Instance.startInGameTutorial();
            NGCInGameStoryModeMgr.Instance.StartTutorial();
    }

    public void InGameEnd()
    {
        TutorialMgr.Instance.InGameEnd();
    }

    public void setHighLight(bool useRect_, int highlightType_, Rect rect_, GameObject targetGO_, bool visible_)
    {
        // The slot is hidden first. When visible_ is false the method returns before it reads the
        // rect, the target or the sprite.
        HighLight[highlightType_].SetActive(visible_);
        if (!visible_)
        {
            return;
        }

        UISprite uiSprite = HighLight[highlightType_].GetComponent<UISprite>();

        if (useRect_)
        {
            HighLight[highlightType_].transform.localPosition = new Vector3(rect_.x, rect_.y, 0);
            uiSprite.width = (int)rect_.width;
            uiSprite.height = (int)rect_.height;
        }
        else
        {
            // In target mode, the highlight copies the target's world position and its sprite
            // size, so targetGO_ must carry a UISprite.
            HighLight[highlightType_].transform.position = targetGO_.transform.position;
            UISprite target = targetGO_.GetComponent<UISprite>();
            uiSprite.width = target.width;
            uiSprite.height = target.height;
        }
    }

    public void SkipQuestPopup()    
    {
    }

    public void SetBtnSkip(bool isActive = true, DefineTutorial.SKIP_BTN_TYPE skipBtnType = DefineTutorial.SKIP_BTN_TYPE.LOBBY)
    {
        // The method does nothing unless ComNGCApp.root exists.
        if (null != ComNGCApp.root)
        {
            if (null == BtnSkip) { return; }
            for (int i = 0; i < BtnSkip.Length; i++)
            {
                if (null == BtnSkip[i]) { continue; }
                // Every other slot is hidden, and the selected slot is shown or hidden according
                // to isActive.
                if (i == (int)skipBtnType) { continue; }
                BtnSkip[i].SetActive(false);
            }
            BtnSkip[(int)skipBtnType].SetActive(isActive);
            // The in-game ready flag is applied again, so slots 0 and 2 stay disabled until
            // ReadyTutorialInGameSkip has run.
            SetTutorialInGameSkip(readyTutorialInGameSkip);
        }
    }

    public void ResetTutorialInGameSkip()
    {
        readyTutorialInGameSkip = false;
        SetTutorialInGameSkip(readyTutorialInGameSkip);
    }

    public void ReadyTutorialInGameSkip()
    {
        readyTutorialInGameSkip = true;
        SetTutorialInGameSkip(readyTutorialInGameSkip);
    }

    private void SetTutorialInGameSkip( bool isActive)
    {
        // Only slots 0 and 2 are touched, and both need a UIButton component.
        BtnSkip[0].GetComponent<UIButton>().isEnabled = isActive;
        BtnSkip[2].GetComponent<UIButton>().isEnabled = isActive;
    }

    void SkipButton()
    {
        // Each skip variant shows the same localized confirmation dialog and differs only in the
        // callback that runs on OK.
        SystemDialog.showDialog(TutorialMgr.Instance.GetSkipMessage(), FLLocalizeMgr.Instance.Find(DefineNGCGamePlay.TEXT_ID_OK), FLLocalizeMgr.Instance.Find(DefineNGCGamePlay.TEXT_ID_Cancel), new BSModalDlgMgr.DelegateFunc(SkipProcess), null);
    }

    public void SkipButton_Lobby()
    {
        SystemDialog.showDialog(TutorialMgr.Instance.GetSkipMessage(), FLLocalizeMgr.Instance.Find(DefineNGCGamePlay.TEXT_ID_OK), FLLocalizeMgr.Instance.Find(DefineNGCGamePlay.TEXT_ID_Cancel), new BSModalDlgMgr.DelegateFunc(SkipProcess_Lobby), null);
    }
    public void SkipButton_TutorialInGame()
    {
        // Until the tutorial marks skipping as ready, a press is ignored without showing any
        // dialog.
        if (!readyTutorialInGameSkip)
        {
            return;
        }
        SystemDialog.showDialog(TutorialMgr.Instance.GetSkipMessage(), FLLocalizeMgr.Instance.Find(DefineNGCGamePlay.TEXT_ID_OK), FLLocalizeMgr.Instance.Find(DefineNGCGamePlay.TEXT_ID_Cancel), new BSModalDlgMgr.DelegateFunc(SkipProcess_InGame_Tutorial), null);
    }
    public void SkipButton_InGame()
    {
        if (!readyTutorialInGameSkip)
        {
            return;
        }
        SystemDialog.showDialog(TutorialMgr.Instance.GetSkipMessage(), FLLocalizeMgr.Instance.Find(DefineNGCGamePlay.TEXT_ID_OK), FLLocalizeMgr.Instance.Find(DefineNGCGamePlay.TEXT_ID_Cancel), new BSModalDlgMgr.DelegateFunc(SkipProcess_InGame_Process), null);
    }

    private void SkipProcess_InGame_Tutorial()
    {
        TutorialMgr.Instance.InGameEnd();
    }

    private void SkipProcess_InGame_Process()
    {
        TutorialMgr.Instance.SkipInGameProcess();
    }
    void SkipProcess_Lobby()
    {
        TutorialMgr.Instance.SkipCurrentTutorial();
    }

    void SkipProcess()
    {
        // During InGame_Process the skip only ends the in-game tutorial when the play mode is
        // TUTORIAL; in any other play mode nothing happens. In all other locations the current
        // tutorial is skipped.
        if (TutorialMgr.Instance.Location == DefineTutorial.DATA_LOCATION.InGame_Process)
        {
            if(NGCGameDocument.Instance.PlayMode == NGCGameDocument.PLAY_MODE.TUTORIAL )
                TutorialMgr.Instance.InGameEnd();
        }
        else
        {
            TutorialMgr.Instance.SkipCurrentTutorial();
        }
    }
    
    public void ReadyForPlaySimbolActive(bool active_)
    {
        // Passing true returns right away, so this call can only hide the symbol.
        if(active_) return;
        if (ReadyForPlaySimbol != null)
        {
            ReadyForPlaySimbol.SetActive(active_);
        }
    }
}
