/*
 * A timer label panel that registers its tag for the manager's lookup: UpdateTimer activates its
 * GameObject directly and sets the text, and Hide deactivates it through the base setActive.
 */
using UnityEngine;

public class BSModalDlgPanelAutoRepeatTimer : UI_BaseEntity 
{
    public UILabel labelTimer;

    public override void init()
    {
        base.init();
        this.Tag = "BSModalDlgPanelAutoRepeatTimer";
    }

    public void UpdateTimer(string text_)
    {
        gameObject.SetActive(true);
        labelTimer.text = text_;
    }

    public void Hide()
    {
        this.setActive(false);
    }
}
