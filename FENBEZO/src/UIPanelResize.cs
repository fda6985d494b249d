/*
 * On enable and each frame, sets the panel's clip size to a fraction of the camera's screen size
 * and keeps its clip center.
 */
using UnityEngine;

public class UIPanelResize : MonoBehaviour 
{
  public UIPanel panel;
  private UIRoot root;
  private Camera camera;

  public Vector2 panelSize = Vector2.one;
  public Vector2 relativeSize = Vector2.one;
  
  private Rect rect = new Rect ();

  void OnEnable ()
  {
    Update();
  }

  public virtual void Update ()
  {
    float pixelSizeAdjustment = 1;
    
    if (camera == null)
      camera = NGUITools.FindCameraForLayer(gameObject.layer);

    // The root is looked up every frame, so a change of parent is picked up.
    root = NGUITools.FindInParents<UIRoot>(gameObject);
	    
    if (camera != null)
    {
      rect = camera.pixelRect;

      if (root != null)
        pixelSizeAdjustment = root.pixelSizeAdjustment;
    }

    float screenWidth = rect.width;
    float screenHeight = rect.height;

    // Converts pixels to UIRoot units when the root scales: activeHeight 720 on a 1080-pixel
    // screen gives 0.667, so a width of 1920 becomes 1280.
    if (pixelSizeAdjustment != 1f && screenHeight > 1f)
    {
      float scale = root.activeHeight / screenHeight;
      screenWidth *= scale;
      screenHeight *= scale;
    }

    if (panel != null) 
    {
      float width  = relativeSize.x * screenWidth;
      float height = relativeSize.y * screenHeight;
      
      panel.clipRange = new Vector4(panel.clipRange.x , panel.clipRange.y, panelSize.x * width, panelSize.y * height);
    }
  }
}
