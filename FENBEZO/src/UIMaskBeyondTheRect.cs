/*
 * Positions four sprites as the edges of a frame around a rect in local coordinates, with y
 * growing upward, and sets their shared alpha.
 */
using UnityEngine;

public class UIMaskBeyondTheRect : MonoBehaviour {
  
  public UISprite BG_TOP;
  public UISprite BG_BOTTOM;
  public UISprite BG_LEFT;
  public UISprite BG_RIGHT;
  
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
  
  /// <summary>
  /// Left and right bars go to the rect's side edges at their current height. Top and bottom go to
  /// y and y - height, start one unit left of the rect and are two units wider than it. A rect
  /// (-100,50,200,80) puts the sides at x -100 and 100, top and bottom at x -101 and y 50 and -30,
  /// and sets both widths to 202.
  /// </summary>
  public void setRect(Rect rect_) {
    BG_LEFT.transform.localPosition = new Vector3(rect_.x, BG_LEFT.transform.localPosition.y, BG_LEFT.transform.localPosition.z);
    BG_RIGHT.transform.localPosition = new Vector3(rect_.x + rect_.width, BG_RIGHT.transform.localPosition.y, BG_RIGHT.transform.localPosition.z);
    
    BG_TOP.transform.localPosition = new Vector3(rect_.x - 1, rect_.y, BG_TOP.transform.localPosition.z);
    BG_BOTTOM.transform.localPosition = new Vector3(rect_.x - 1, rect_.y - rect_.height, BG_BOTTOM.transform.localPosition.z);
    
    BG_TOP.width = (int)rect_.width + 2;
    BG_BOTTOM.width = (int)rect_.width + 2;
  }
  
  public void setAlpha(float alpha_) {
    // Also sets the tint to white, replacing any earlier sprite colour.
    Color color = new Color(1, 1, 1, alpha_);
    BG_LEFT.color = color;
    BG_RIGHT.color = color;
    BG_TOP.color = color;
    BG_BOTTOM.color = color;
  }
}
