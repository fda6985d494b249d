/*
 * Chat line showing one system message taken from the first setLine argument; its height is that
 * label's height.
 */
using UnityEngine;


public class UI_ChatLineSystem : UI_ChatLineEntity
{
    public UILabel m_LabelMsg = null; //채팅 출력 글
    
    public override void setLine(params string[] args){
        base.setLine(args);
        m_LabelMsg.text = args[0];
    }
    
    public override int getLineHeight()
    {
        return m_LabelMsg.height;
    }

}
