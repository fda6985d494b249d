/*
 * Lets a developer right-drag a box over the screen and read its position and size in a fixed
 * 1024x576 reference space centred on the screen middle. Mouse input is scaled from real pixels
 * into that reference space, and OnGUI turns the press and release points into a screen-space box
 * for drawing plus a centred reference-space rect for display. While the button is held the box
 * follows the mouse; on release the last box stays drawn. A small draggable window shows the
 * current mouse position and the stored rect. Awake publishes the instance through the static root
 * field.
 */
using UnityEngine;

public class DrawMousePosInTutorialTool : MonoBehaviour {
  
  public static DrawMousePosInTutorialTool root;
  
	public Rect windowRect = new Rect(20, 20, 200, 80);
    Vector2 storedPositionDown = Vector2.zero;
    
    public Rect  storedRect = new Rect(0,0,0,0);
    public Rect  drawRect = new Rect(0,0,0,0);
    
    bool drag;
	
  void Awake() {
    root = this;
  }
  
	Vector2 GetMousePosition()
    {
        // Ratios of reference size to real screen size; multiplying pixels by them maps into
        // 1024x576, and dividing maps back. On a 2048x1152 screen both are 0.5, so pixel (400,300)
        // becomes (200,150).
        float w = 1024.0f/Screen.width;
        float h = 576.0f/Screen.height;
        
        return new Vector2(Input.mousePosition.x * w, Input.mousePosition.y * h);
    }
    
	void OnGUI () 
    {
        float w = 1024.0f/Screen.width;
        float h = 576.0f/Screen.height;
        
        // 출력 좌표 활성화 Box
        GUI.Box(drawRect, string.Empty);
        
        // Right mouse button; the press point is the fixed corner of the box until release.
        if( Input.GetMouseButtonDown(1) )
        {
            storedPositionDown = GetMousePosition();
            drag = true;
        }
        
        if( Input.GetMouseButtonUp(1) )
        {
            drag = false;
        
            Vector2 mousePosition = GetMousePosition();
            
            Vector2 boxStartPosition = storedPositionDown;
            
            // The box origin takes the smaller x and the larger y, because input y grows upward,
            // so the larger y is the top edge.
            if( mousePosition.x < storedPositionDown.x )
              boxStartPosition.x = mousePosition.x;
            
            if( mousePosition.y > storedPositionDown.y )
              boxStartPosition.y = mousePosition.y;
            
            
            // Converts the top-left corner to GUI space, where y grows downward, by flipping y
            // against 576 and dividing by the ratios. Pressing at (100,400) and releasing at
            // (300,200) at ratio 0.5 gives the rect (200,352,400,400) in pixels.
            drawRect = new Rect(boxStartPosition.x/w, (576-boxStartPosition.y)/h, Mathf.Abs(mousePosition.x - storedPositionDown.x)/w, Mathf.Abs(storedPositionDown.y - mousePosition.y)/h); 
            
            // Same box in reference units relative to the screen centre, with y still upward: the
            // example above gives (-412,112,200,200).
            storedRect = new Rect(boxStartPosition.x - 1024/2, boxStartPosition.y - 576/2, Mathf.Abs(mousePosition.x - storedPositionDown.x), Mathf.Abs(storedPositionDown.y - mousePosition.y));
        }
        
        if( drag )
        {
            Vector2 mousePosition = GetMousePosition();
            
            Vector2 boxStartPosition = storedPositionDown;
            
            if( mousePosition.x < storedPositionDown.x )
              boxStartPosition.x = mousePosition.x;
            
            if( mousePosition.y > storedPositionDown.y )
              boxStartPosition.y = mousePosition.y;
            
            
            drawRect = new Rect(boxStartPosition.x/w, (576-boxStartPosition.y)/h, Mathf.Abs(mousePosition.x - storedPositionDown.x)/w, Mathf.Abs(storedPositionDown.y - mousePosition.y)/h); 
            GUI.Box(drawRect, "Drag Area");
        }
		
		  // GUI.Window returns the dragged rect, so storing it back keeps the window where the
		  // user left it.
		  windowRect = GUI.Window(0, windowRect, DoMyWindow, string.Empty);
	}
  
  void DoMyWindow(int windowID) {
    
    Vector2 mousepos = GetMousePosition();
    
    // Mouse position is shown relative to the reference centre (512,288).
    GUI.Label(new Rect(10, 10, 200, 50), string.Format("mouse position : {0}", new Vector2(mousepos.x - 1024/2, mousepos.y - 576/2)));
    // Shows the stored box by its centre point rather than its top-left corner: (-412,112,200,200)
    // is shown with position (-312,12).
    GUI.Label(new Rect(10, 30, 200, 50), string.Format("size : {0}", new Rect(storedRect.x + storedRect.width/2, storedRect.y - storedRect.height/2, storedRect.width, storedRect.height)));
    GUI.DragWindow();
  }
}
