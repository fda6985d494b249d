/*
 * Chat line showing a nickname and a message. setLine expects the message first and the nickname
 * second, and the line height follows the message label.
 */
using UnityEngine;


public class UI_ChatLineNormal : UI_ChatLineEntity
{
    public UILabel m_LabelName = null; //채팅 출력 닉네임 
    public UILabel m_LabelChat = null; //채팅 출력 글
    
    public override void setLine(params string[] args){
        base.setLine(args);
        m_LabelChat.text = args[0];
        m_LabelName.text = args[1];
    }

    
    public override int getLineHeight()
    {
        return m_LabelChat.height;
    }

}
