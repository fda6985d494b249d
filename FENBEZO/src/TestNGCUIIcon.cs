/*
 * When setRewardType is ticked in the inspector, re-initialises the icon for rewardType, applies
 * rewardCount, and clears the flag so this happens once per tick.
 */
using UnityEngine;

public class TestNGCUIIcon : MonoBehaviour
{
    public UIAtlas targetAtlas;
    public NGCUIIcon iconLayout;

    public bool setRewardType;
    public int rewardCount;
    public DefineNGCGamePlay.E_REWARD_TYPE rewardType = DefineNGCGamePlay.E_REWARD_TYPE.GOLD;

	void Start ()
    {
	}

    void Update()
    {
        RewardTypeProcess();
	}

    private void RewardTypeProcess()
    {
        if(setRewardType == true)
        {
            setRewardType = false;
            iconLayout.init(rewardType, -1, (DelegateObjectFunc)null, false);
            iconLayout.ChangeCount(rewardCount);
        }
    }
}
