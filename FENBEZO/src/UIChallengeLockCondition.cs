/*
 * Serializable group of the set number, root object and label that ChallengeOpenCondition's
 * methods take.
 */
using System;
using UnityEngine;

[Serializable]
public class UIChallengeLockCondition
{
    public int checkTutorialSet;
    public GameObject root;
    public UILabel desc;
}
