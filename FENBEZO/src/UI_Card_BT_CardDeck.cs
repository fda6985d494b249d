/*
 * Shows one three-slot card-battle deck taken from the card-battle manager and marks each slot
 * against the selected enemy. update fills or hides the slots by deck number. SetActiveSelMark and
 * ShowArrow toggle the selection visuals. compareDeckWithEnemyAttribute matches each slot's
 * attribute with the enemy property in the same position and passes the result to the slot's
 * SetUpDown.
 */
using UnityEngine;

public class UI_Card_BT_CardDeck : MonoBehaviour
{
    public int deckIdx;
    public GameObject arrow;
    public GameObject spSelMark;
    public GameObject spDisMask;
    public UI_Card_BT_CardSlot[] cardSlots;

    private static int MAX_CARD_SLOT = 3;

    /// <summary>
    /// GetDeck must return at least three entries. A null entry hides its slot, and each filled
    /// slot gets depth + idx + 20, so depth 100 gives 120, 121 and 122.
    /// </summary>
    public void update(int depth = 100)
    {
		NGCItemJinn[] sleeveSlot = NGCCardBTMgr.Instance.GetDeck(deckIdx);
        
        for (int idx = 0; idx < MAX_CARD_SLOT; ++idx)
        {
            if (null == sleeveSlot[idx])
            {
                cardSlots[idx].gameObject.SetActive(false);
            }
            else
            {
                cardSlots[idx].Show(sleeveSlot[idx], depth + (idx + 20));
            }
        }
    }

    /// <summary>
    /// Switches which deck number this view shows, then redraws it.
    /// </summary>
    public void update(int idx, int depth)
    {
        deckIdx = idx;
        update(depth);
    }

    public void SetUpDown(int slot, int flag = 0)
    {
        cardSlots[slot].SetUpDown(flag);
    }

    /// <summary>
    /// The selection mark and the dimming mask are always set opposite to each other.
    /// </summary>
    public void SetActiveSelMark(bool isActive)                 //~~ 선택된 덱 표시 
    {
        spSelMark.SetActive(isActive);
        spDisMask.SetActive(!isActive);
    }

    public void ShowArrow(bool isActive)
    {
        arrow.SetActive(isActive);
    }

    /// <summary>
    /// Hands out this deck's own slot array, not a copy.
    /// </summary>
    public void RefSelectedSlots(ref UI_Card_BT_CardSlot[] selectedSlot)
    {
        selectedSlot = cardSlots;
    }

    /// <summary>
    /// Nothing happens without a selected enemy. An empty slot counts as attribute 0, which matches
    /// no case below and so gives 0.
    /// </summary>
    public void compareDeckWithEnemyAttribute()
    {
        NGCWCFWebDataCardBTMatchList enemyInfo = NGCCardBTMgr.Instance.SelEnemy;
        if (null == enemyInfo)
        {
            return;
        }

        int[] enemyEleList = { enemyInfo.property_1, enemyInfo.property_2, enemyInfo.property_3 };
        int[] myEleList = new int[] { 
            cardSlots[0].Item != null ? cardSlots[0].Item.Attribute : 0, 
            cardSlots[1].Item != null ? cardSlots[1].Item.Attribute : 0, 
            cardSlots[2].Item != null ? cardSlots[2].Item.Attribute : 0, 
        };

        for (int i = 0; i < MAX_CARD_SLOT; i++ )
        {
            cardSlots[i].SetUpDown(compareElement(myEleList[i], enemyEleList[i]));
        }
    }

    /// <summary>
    /// Returns 1 when myEle beats enemyEle, -1 when it loses, and 0 otherwise. Each value beats the
    /// next one in the cycle 4, 3, 2, 1, 5, 6 and back to 4, so 4 against 3 gives 1 and 4 against 6
    /// gives -1.
    /// </summary>
    private int compareElement(int myEle, int enemyEle)
    {
        int nReslut = 0;
        switch (myEle)
        {
            case 4:
                if ( enemyEle == 3)
                {
                    nReslut = 1;
                }
                else if (enemyEle == 6)
                {
                    nReslut = -1;
                }
                break;
            case 6:
                if (enemyEle == 4)
                {
                    nReslut = 1;
                }
                else if (enemyEle == 5)
                {
                    nReslut = -1;
                }
                break;
            case 3:
                if (enemyEle == 2)
                {
                    nReslut = 1;
                }
                else if (enemyEle == 4)
                {
                    nReslut = -1;
                }
                break;
            case 1:
                if (enemyEle == 5)
                {
                    nReslut = 1;
                }
                else if (enemyEle == 2)
                {
                    nReslut = -1;
                }
                break;
            case 2:
                if (enemyEle == 1)
                {
                    nReslut = 1;
                }
                else if (enemyEle == 3)
                {
                    nReslut = -1;
                }
                break;
            case 5:
                if (enemyEle == 6)
                {
                    nReslut = 1;
                }
                else if (enemyEle == 1)
                {
                    nReslut = -1;
                }
                break;
            default:
                break;
        }
        return nReslut;
    }
}
