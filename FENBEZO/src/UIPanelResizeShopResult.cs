/*
 * After resizing, moves the panel by the negated clip center; with runOnlyOnce it then disables
 * itself.
 */
using UnityEngine;

public class UIPanelResizeShopResult : UIPanelResize
{
	public bool runOnlyOnce = false;

  public override void Update ()
  {	  
	  base.Update();

	  if (panel != null)
	  {
	  	panel.transform.localPosition = new Vector3(-panel.clipRange.x, -panel.clipRange.y, 0);
	  }

 	  if (runOnlyOnce)
		this.enabled = false;
  }
}
