using UnityEngine;

// 채팅 한 줄의 레이아웃 (일반 / 시스템): setLine 으로 보이고 hide 로 숨긴다.
public class UI_ChatLineEntity : MonoBehaviour
{
    public virtual void setLine(params string[] args)
    {
        gameObject.SetActive(true);
    }

    public virtual int getLineHeight()
    {
        return 0;
    }

    public virtual void hide()
    {
        gameObject.SetActive(false);
    }
}
