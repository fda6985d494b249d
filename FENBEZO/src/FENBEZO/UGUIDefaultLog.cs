/*
 * A draggable IMGUI window that lists log strings through UGUIListQueue. Init must run first: it
 * sizes and centers the window, places the OK button and builds the scroll area that is passed,
 * with capacity listCount, to the list. AddString appends messages, Show turns drawing on or off,
 * and OK hides the window.
 */
using UnityEngine;
using System.Collections.Generic;

namespace FENBEZO
{
    public class UGUIDefaultLog : MonoBehaviour
    {
        private const float BTN_OK_WIDTH = 50;
        private const float BTN_OK_HEIGHT = 20;
        private const float WIDTH_POS_X = 10;

        private float width;
        private float height;

        // 해당 창
        public Rect windowRect0 = new Rect(20, 20, 120, 50);

        // 스크롤 영역
        public GUIX.ScrollData scrollData;
        private UGUIListQueue logList = new UGUIListQueue();

        public Rect btnOkRect = new Rect(0, 0, BTN_OK_WIDTH, BTN_OK_HEIGHT);

        // 해당 윈도우를 숨겨주거나 보여줘야 할 경우
        private bool isShow = false;


        private int listCount;
        private bool isCallInit;

        public void Show(bool isShow)
        {
            this.isShow = isShow;
        }

        public void Init(float width, float height, int listCount)
        {
            this.width = width;
            this.height = height;
            this.listCount = listCount;

            // window
            windowRect0 = new Rect(Screen.width * 0.5f - width * 0.5f,
                Screen.height * 0.5f - height * 0.5f, this.width, this.height);


            // Bottom-centered button. Example: width 400 and height 300 put it at (175, 270).
            btnOkRect = new Rect(windowRect0.width * 0.5f - btnOkRect.width * 0.5f,
                this.height - (BTN_OK_HEIGHT + 10), BTN_OK_WIDTH, BTN_OK_HEIGHT);

            scrollData = new GUIX.ScrollData();
            // The scroll viewport is 10 narrower and 70 shorter than the window.
            scrollData.position = new Rect(0, 0, this.width - WIDTH_POS_X, this.height - 70);
            scrollData.contentRect = new Rect(BTN_OK_HEIGHT, BTN_OK_HEIGHT, 400, this.height * 0.7f);
            scrollData.useHorizontal = true;
            scrollData.useVertical = true;

            logList.Init(scrollData, this.listCount);

            isCallInit = true;
        }

        public MS.Core.QueueFixCnt<string> GetStringList()
        {
            return logList.Items;
        }


        void Start()
        {
        }

        void OnGUI()
        {
            if (isShow == false)
            {
                return;
            }

            // Storing the returned rect keeps the dragged position across frames. The id 1000
            // differs from the error window's 1001 because IMGUI tells windows apart by id.
            windowRect0 = GUI.Window(1000, windowRect0, DoMyWindow, "Log Message");
        }


        void DoMyWindow(int windowID)
        {
            logList.List(WIDTH_POS_X, BTN_OK_HEIGHT);

            if (GUI.Button(btnOkRect, "OK"))
            {
                isShow = false;
            }

            // Call the DragWindow function to make the window draggable by its whole area.
            GUI.DragWindow(new Rect(0, 0, 10000, 10000));
        }

        public void AddString(string msg)
        {
            logList.AddString(msg);
        }
    }
}
