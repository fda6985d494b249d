/*
 * Chat channel list entry for a channel group, labelled with its number range, which tells the
 * chat popup scroll view when a checked group matches.
 */
using UnityEngine;

public class UI_ChatChannelGroup : UI_ChatChannelEntity<NGCChatChannelGroup>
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
    
    public override void setData(NGCChatChannelGroup data_, int index_)
    {
        base.setData(data_, index_);
        if(data != null){
            // D3 pads each number to three digits, so a group with StartNum 1 and EndNum 20 shows
            // as 001-020.
            descLabel.text = string.Format("{0:D3}-{1:D3}", data.StartNum, data.EndNum);
        }
    }
    
    public override bool checkData (NGCChatChannelGroup data_)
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
        if(UI_Chat.root != null){
            UI_Chat.root.m_ChatPopupChannelScrollView.selectGroupCursor(index);
        }
    }
}
