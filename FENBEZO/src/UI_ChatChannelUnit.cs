/*
 * Chat channel list entry for a single channel, labelled with its number. When checkData finds a
 * match, it selects this unit's index in the chat popup scroll view and then calls
 * ChannelSelection.
 */
using UnityEngine;

public class UI_ChatChannelUnit : UI_ChatChannelEntity<NGCChatChannel>
{
    
    
    // function
    
    public override void init()
    {
        base.init();
    }
    
    public override void reset()
    {
        base.reset();
    }
    
    public override void release()
    {
        base.release();
    }
    
    public override void setData(NGCChatChannel data_, int index_)
    {
        base.setData(data_, index_);
        if(data != null){
            descLabel.text = data.Num.ToString();
        }
    }
    
    public override bool checkData(NGCChatChannel data_)
    {
        bool rv = base.checkData (data_);
        if (rv) 
        {
            ButtonSelection ();
        }
        return rv;
    }
    
    private void ButtonSelection()
    {
        // Skipped when no UI_Chat root exists, so a match then only returns true.
        if(UI_Chat.root != null){
            UI_Chat.root.m_ChatPopupChannelScrollView.selectUnit(index);
            UI_Chat.root.ChannelSelection();
        }
    }
}
