/*
 * One reward row in a reward tab. The tab sets rankType, rewardID, sectionMin and sectionMax and
 * then calls Apply. ApplyRanking shows a medal or rank text, and ApplyRewardItem shows the first
 * item of the reward set with its name, icon and amount.
 */
using UnityEngine;

public class UIDefenseRewardElement : MonoBehaviour {
    // UI.
    public UILabel m_Ranking;
    public UILabel m_ItemName;
    public UILabel m_ItemCount;
    public UISprite m_ItemIcon;
    
    public UISprite m_FirstIcon;
    public UISprite m_SecondIcon;
    public UISprite m_ThirdIcon;
    
    #region Property.
    
    // NGCDBRanking.
    public int rankType {
        get ; set ;
    }
    
    // Reward Item ID.
    public int rewardID {
        get ; set ;
    }
    
    // SectionMin.
    public int sectionMin {
        get; set;
    }
    
    // SectionMax.
    public int sectionMax {
        get; set;
    }
    #endregion
    
    #region public Unity API
    
    // Apply.
    public void Apply() {
        ApplyRanking();
        
        ApplyRewardItem();
    }
    
    // Apply Ranking.
    public void ApplyRanking() {
        m_FirstIcon.enabled = false;
        m_SecondIcon.enabled = false;
        m_ThirdIcon.enabled = false;
        // All rank widgets are hidden first so only the chosen one is visible.
        m_Ranking.enabled = false;
        
        // rankType 1 shows a single rank from sectionMin, with a medal for 1 to 3. Any other
        // rankType shows the range text, e.g. sectionMin 11 and sectionMax 20.
        if(rankType == 1) {
            switch(sectionMin) {
            case 1:
                m_FirstIcon.enabled = true;
                break;
            case 2:
                m_SecondIcon.enabled = true;
                break;
            case 3:
                m_ThirdIcon.enabled = true;
                break;
            default:
                m_Ranking.text = SolriRel.FLLocalizeMgr.Instance.Find((int)enTextID.IDS_TEXTID_211110011, new object[] { sectionMin });
                m_Ranking.enabled = true;
                break;
            }
        }
        else {
            m_Ranking.text = SolriRel.FLLocalizeMgr.Instance.Find((int)enTextID.IDS_TEXTID_211110013, new object[] { sectionMin, sectionMax });
            m_Ranking.enabled = true;
        }
    }
    
    // Apply Reward Item.
    public void ApplyRewardItem() {
        DBRewardSet rewardSet = NGCDataMgr.Instance.DBNRewardSetDic.Get(rewardID);
        // If the set is missing or empty, the item widgets keep their previous content.
        if(rewardSet != null && rewardSet.Items.Count > 0) {
            m_ItemName.text = DefineNGCGamePlay.GetItemName(rewardSet.Items[0].Type, rewardSet.Items[0].ItemID);
            m_ItemIcon.spriteName = DefineNGCGamePlay.GetItemIconName(rewardSet.Items[0].Type, rewardSet.Items[0].ItemID);
            // Jewel and gold amounts use grouped numbers, e.g. Min 1000 and Max 5000 give "x 1,000
            // ~ 5,000". A Max of 0 or less prints only Min.
            if(rewardSet.Items[0].Type == (int)DefineNGCGamePlay.E_REWARD_TYPE.JEWEL || rewardSet.Items[0].Type == (int)DefineNGCGamePlay.E_REWARD_TYPE.GOLD) {
                if(rewardSet.Items[0].Max > 0)
                    m_ItemCount.text = string.Format("x {0:n0} ~ {1:n0}", rewardSet.Items[0].Min, rewardSet.Items[0].Max);
                else
                    m_ItemCount.text = string.Format("x {0:n0}", rewardSet.Items[0].Min);
            }
            else {
                if(rewardSet.Items[0].Max > 0)
                    m_ItemCount.text = string.Format("x {0} ~ {1}", rewardSet.Items[0].Min, rewardSet.Items[0].Max);
                else
                    m_ItemCount.text = string.Format("x {0}", rewardSet.Items[0].Min);
            }
        }
    }
    #endregion
}
