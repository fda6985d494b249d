/*
 * Stores whether a challenge mode is open: CheckOpenCondition sets the flag from a tutorial set's
 * clear state, and root_ is shown only while the mode stays closed.
 */
using UnityEngine;

public class ChallengeOpenCondition
{
    protected bool isOpen;

    public ChallengeOpenCondition()
    {}

    public virtual void SetOpenCondition(UILabel label_)
    {
        label_.text = "Sample";
    }

    public virtual void CheckOpenCondition(GameObject root_ , int checkTutorialSet)
    {
        isOpen = false;

        // A set value of -1 skips the tutorial query and keeps the mode closed.
        if( checkTutorialSet == -1 )
        {
            isOpen = false;
        }
        else
        {
            if( TutorialMgr.Instance.checkClearSetState(checkTutorialSet) == true )
            {
                isOpen = true;
            }
            else
            {
                isOpen = false;
            }
        }

        root_.SetActive(!isOpen);
    }
}
