/*
 * Makes a label clickable to open the wealth tooltip for its data. Attach adds the BoxCollider the
 * click needs, plus this component. Start sizes the collider to the label, and Detach removes
 * both.
 */
using UnityEngine;

public class UIEventWealthTooltip : MonoBehaviour {
	public UIWealthData data;
	
    void Start()
   	{
    	UILabel label = gameObject.GetComponent<UILabel>();
    	// Without a UILabel there is nothing to size, so both components are removed.
    	if ( label == null )
		{
    		Detach(gameObject);
    		return ;
    	}
        
        label.autoResizeBoxCollider = true;
        label.SendMessage("ResizeCollider");
	}

	static public void Attach (GameObject labelObject, UIWealthData data)
	{
		BoxCollider boxCol = labelObject.GetComponent<BoxCollider>();
		if (boxCol == null) labelObject.AddComponent<BoxCollider>();
		
		UIEventWealthTooltip tip = labelObject.GetComponent<UIEventWealthTooltip>();
        if (tip == null) tip = labelObject.AddComponent<UIEventWealthTooltip>();
		
		tip.data = data;
	}

    static public void Detach (GameObject labelObject)
    {
        UIEventWealthTooltip tip = labelObject.GetComponent<UIEventWealthTooltip>();
        if (tip != null) Destroy(tip);

        BoxCollider boxCol = labelObject.GetComponent<BoxCollider>();
        if (boxCol != null) Destroy(boxCol);
    }

	void OnClick ()
	{
		BSModalDlgMgr.root.ShowWealthTooltip( data );
	}
}
