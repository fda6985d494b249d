/*
 * Provides a byte-order query and an IMGUI error window. UGUIDefaultError needs Init before Unity
 * calls Start, because Init creates the style entries that Start, MyFont and drawing use.
 * SetErrorInfo supplies the texts. Show(true) makes OnGUI draw the window every frame and calls
 * MyUtilUnitySystem.PauseFuntionWtihUnityTime, and OK hides it and runs the callback passed to
 * Init.
 */
using UnityEngine;
using System;


namespace ELVARO
{
    public class MySystem
    {
        public MySystem()
        {
        }

        /// <summary>
        /// Reports this machine's byte order, as given by BitConverter.
        /// </summary>
        public static bool isLittleEndian()
        {
            return BitConverter.IsLittleEndian;
        }
    }
}

namespace SolriRel
{
    public class UGUIDefaultError : MonoBehaviour
    {
        /// <summary>
        /// Optional; it is checked for null before being called when OK is pressed.
        /// </summary>
        private FENBEZO.MyErrorSystem.DelegateCallBackDefaultErrGUIOK callBackDefaultErrGUIOK;

        // 해당 창
        public Rect windowRect = new Rect(300, 300, 300, 320);
        // 해당 텍스처
        public Texture2D windowTex;
        // 해당 폰트
        private Font myFont;

        // 유저가 확인해주어야 할 메세지
        public Rect userMsgRect = new Rect(300, 20, 200, 60);

        // left part
        public Rect leftRect = new Rect(5, 0, 290, 270);

        public GUIStyle styleWindow = new GUIStyle();

        // 스타일별 아이템
        public GUIStyle[] styles = new GUIStyle[(int)FENBEZO.MyErrorSystem.DefaultGUIType.MAX];

        // 화면에 보여줄 항목들
        private FENBEZO.MyErrorSystem.ErrorInfo errorInfo = new FENBEZO.MyErrorSystem.ErrorInfo();

        // 윈도우 창 타이틀
        public Rect firstCategoryTileRect = new Rect(0, 90, 300, 20);
        /// <summary>
        /// Positions are relative to the leftRect group. Title rows sit at 90, 150 and 210, and
        /// each value row is 30 below its title.
        /// </summary>
        public Rect firstCategoryRect = new Rect(0, 120, 300, 20);
        public Rect secondCategoryTileRect = new Rect(0, 150, 300, 20);
        public Rect secondCategoryRect = new Rect(0, 180, 300, 20);
        public Rect errorIDCategoryTileRect = new Rect(0, 210, 300, 20);
        public Rect errorIDCategoryRect = new Rect(0, 240, 300, 20);

        /// <summary>
        /// Start recomputes x to center the button; y stays at 270.
        /// </summary>
        public Rect btnOkRect = new Rect(300, 270, 50, 20);

        // 해당 윈도우를 숨겨주거나 보여줘야 할 경우
        private bool isShow = false;


        /// <summary>
        /// The setter writes into every style entry, so Init must have run first.
        /// </summary>
        public Font MyFont
        {
            get { return myFont; }
            set
            {
                myFont = value;

                for (int i = 0; i < (int)FENBEZO.MyErrorSystem.DefaultGUIType.MAX; ++i)
                {
                    styles[i].font = myFont;
                }
            }
        }

        public void Init(FENBEZO.MyErrorSystem.DelegateCallBackDefaultErrGUIOK callBackDefaultErrGUIOK)
        {
            this.callBackDefaultErrGUIOK = callBackDefaultErrGUIOK;


            // Style entries are null until they are created here.
            for (int i = 0; i < (int)FENBEZO.MyErrorSystem.DefaultGUIType.MAX; ++i)
            {
                styles[i] = new GUIStyle();
            }

            // 시작 화면에선 보이지 않게 설정
            isShow = false;
        }

        public void SetErrorInfo(FENBEZO.MyErrorSystem.ErrorInfo errorInfo)
        {
            this.errorInfo = errorInfo;
        }

        public void Show(bool isShow)
        {
            this.isShow = isShow;

            if (isShow)
            {
                MyUtilUnitySystem.PauseFuntionWtihUnityTime();
            }
        }

        /// <summary>
        /// Centers the window on screen and the message and OK button inside it. Example: on a
        /// 1920x1080 screen a 300x320 window lands at (810, 380), the message x becomes 150 - 100 =
        /// 50 and the button x 150 - 25 = 125, both relative to the window.
        /// </summary>
        void Start()
        {
            // window
            windowRect = new Rect(Screen.width * 0.5f - windowRect.width * 0.5f,
                Screen.height * 0.5f - windowRect.height * 0.5f, windowRect.width, windowRect.height);
            userMsgRect = new Rect(windowRect.width * 0.5f - userMsgRect.width * 0.5f,
                userMsgRect.y, userMsgRect.width, userMsgRect.height);

            btnOkRect = new Rect(windowRect.width * 0.5f - btnOkRect.width * 0.5f,
                btnOkRect.y, btnOkRect.width, btnOkRect.height);


            // Warning msg style
            styles[(int)FENBEZO.MyErrorSystem.DefaultGUIType.WARNING_MSG].alignment = TextAnchor.MiddleCenter;
            styles[(int)FENBEZO.MyErrorSystem.DefaultGUIType.WARNING_MSG].wordWrap = true;
            // Unity colors use the 0 to 1 range, so byte values are divided by 255.
            styles[(int)FENBEZO.MyErrorSystem.DefaultGUIType.WARNING_MSG].normal.textColor = new Color(255.0f / 255.0f, 241.0f / 255.0f, 0.0f / 255.0f, 1.0f);


            // category label style
            styles[(int)FENBEZO.MyErrorSystem.DefaultGUIType.TYPE_FIRST_CATE_INFO].alignment = TextAnchor.MiddleCenter;
            styles[(int)FENBEZO.MyErrorSystem.DefaultGUIType.TYPE_SECOND_CATE_INFO].alignment = TextAnchor.MiddleCenter;
            styles[(int)FENBEZO.MyErrorSystem.DefaultGUIType.TYPE_ERROR_ID_INFO].alignment = TextAnchor.MiddleCenter;

            styles[(int)FENBEZO.MyErrorSystem.DefaultGUIType.TYPE_FIRST_CATE_INFO].normal.textColor = new Color(0.0f / 255.0f, 223.0f / 255.0f, 255.0f / 255.0f, 1.0f);
            styles[(int)FENBEZO.MyErrorSystem.DefaultGUIType.TYPE_SECOND_CATE_INFO].normal.textColor = new Color(0.0f / 255.0f, 223.0f / 255.0f, 255.0f / 255.0f, 1.0f);
            styles[(int)FENBEZO.MyErrorSystem.DefaultGUIType.TYPE_ERROR_ID_INFO].normal.textColor = new Color(0.0f / 255.0f, 223.0f / 255.0f, 255.0f / 255.0f, 1.0f);

            // text filed style
            styles[(int)FENBEZO.MyErrorSystem.DefaultGUIType.TYPE_FIRST_CATE_INFO_FILED].alignment = TextAnchor.MiddleLeft;
            styles[(int)FENBEZO.MyErrorSystem.DefaultGUIType.TYPE_SECOND_CATE_INFO_FILED].alignment = TextAnchor.MiddleLeft;
            styles[(int)FENBEZO.MyErrorSystem.DefaultGUIType.TYPE_ERROR_ID_INFO_FILED].alignment = TextAnchor.MiddleLeft;

            styles[(int)FENBEZO.MyErrorSystem.DefaultGUIType.TYPE_FIRST_CATE_INFO_FILED].normal.textColor = new Color(255.0f / 255.0f, 255.0f / 255.0f, 255.0f / 255.0f, 1.0f);
            styles[(int)FENBEZO.MyErrorSystem.DefaultGUIType.TYPE_SECOND_CATE_INFO_FILED].normal.textColor = new Color(255.0f / 255.0f, 255.0f / 255.0f, 255.0f / 255.0f, 1.0f);
            styles[(int)FENBEZO.MyErrorSystem.DefaultGUIType.TYPE_ERROR_ID_INFO_FILED].normal.textColor = new Color(255.0f / 255.0f, 255.0f / 255.0f, 255.0f / 255.0f, 1.0f);

            // font style is bold at all style
            for (int i = 0; i < (int)FENBEZO.MyErrorSystem.DefaultGUIType.MAX; ++i)
            {
                styles[i].fontStyle = FontStyle.Bold;
            }
        }

        void OnGUI()
        {
            if (isShow == false)
            {
                return;
            }

            styleWindow = GUI.skin.window;

            // Window
            GUI.Window(1001, windowRect, DoMyWindow, "Error Window", GUI.skin.box);

        }


        /// <summary>
        /// Everything drawn here uses coordinates relative to the window.
        /// </summary>
        void DoMyWindow(int windowID)
        {
            GUI.Label(userMsgRect, errorInfo.userMsg, styles[(int)FENBEZO.MyErrorSystem.DefaultGUIType.WARNING_MSG]);

            GUI.BeginGroup(leftRect);
            GUI.Label(firstCategoryTileRect, "Category 1", styles[(int)FENBEZO.MyErrorSystem.DefaultGUIType.TYPE_FIRST_CATE_INFO]);
            GUI.Label(secondCategoryTileRect, "Category 2", styles[(int)FENBEZO.MyErrorSystem.DefaultGUIType.TYPE_SECOND_CATE_INFO]);
            GUI.Label(errorIDCategoryTileRect, "ERROR ID", styles[(int)FENBEZO.MyErrorSystem.DefaultGUIType.TYPE_ERROR_ID_INFO]);

            // The returned text is not stored, so the fields always show errorInfo and any typing
            // is lost on the next frame.
            GUI.TextField(firstCategoryRect, errorInfo.firstCategory, styles[(int)FENBEZO.MyErrorSystem.DefaultGUIType.TYPE_FIRST_CATE_INFO_FILED]);
            GUI.TextField(secondCategoryRect, errorInfo.secondCategory, styles[(int)FENBEZO.MyErrorSystem.DefaultGUIType.TYPE_SECOND_CATE_INFO_FILED]);
            GUI.TextField(errorIDCategoryRect, errorInfo.errorID, styles[(int)FENBEZO.MyErrorSystem.DefaultGUIType.TYPE_ERROR_ID_INFO_FILED]);
            GUI.EndGroup();

            // The window hides first and the callback runs afterwards.
            if (GUI.Button(btnOkRect, "OK"))
            {
                isShow = false;

                if (callBackDefaultErrGUIOK != null)
                {
                    callBackDefaultErrGUIOK();
                }
            }

        }

    }
}
