using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
///  용병뽑기 판 점수 정렬 클래스이다.
/// </summary>
public class NGCCompare_Summon_Board : IComparer<NGCItemSummon>
{
    /// <summary>
    /// 생성자이다.
    /// </summary>
    public NGCCompare_Summon_Board()
    {}

    /// <summary>
    /// 정렬함수. - 첫번째 용병은 무조건 첫번째.
    /// 영웅급이 제일 앞에 오도록 한다.
    /// 같은 영웅급일 경우 직업이 일치하는 것이 먼저 오게 한다.
    /// 만약 같으면 용병 iD가 작은 거 순, 그래도 같으면 인벤에 들어온 시간순(CreateTime이 빠른 순) 
    /// </summary>
    /// <param name="x"> 아이템 슬롯 x</param>
    /// <param name="y"> 아이템 슬롯 y</param>
    public int Compare(NGCItemSummon x, NGCItemSummon y)
    {
        if (x.ID == LobbyMgr.root.UI_Summon_Board.FristItemID && y.ID
            != LobbyMgr.root.UI_Summon_Board.FristItemID)
        {
            return -1;
        }
        else if (x.ID != LobbyMgr.root.UI_Summon_Board.FristItemID && y.ID
            == LobbyMgr.root.UI_Summon_Board.FristItemID)
        {
            return 1;
        }

        if (x.StarGrade > y.StarGrade) return -1;
        else if (x.StarGrade < y.StarGrade) return 1;
        else
        {
            if (x.ClassType == (int)NGCCharacterMgr.Instance.ChaInfo.Class
                && y.ClassType != (int)NGCCharacterMgr.Instance.ChaInfo.Class)
            {
                return -1;
            }
            else if (x.ClassType != (int)NGCCharacterMgr.Instance.ChaInfo.Class
                && y.ClassType == (int)NGCCharacterMgr.Instance.ChaInfo.Class)
            {
                return 1;
            }

            if (x.ID < y.ID)
            {
                return -1;
            }
            else if (x.ID > y.ID)
            {
                return 1;
            }
            else
            {
                if (x.CreateIndex < y.CreateIndex)
                {
                    return -1;
                }
                else if (x.CreateIndex > y.CreateIndex)
                {
                    return 1;
                }
                else
                {
                    return 0;
                }
            }
        }
    }
}
