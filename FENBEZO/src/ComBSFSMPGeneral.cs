using UnityEngine;

[AddComponentMenu("BS/FSM/ComBSFSMPGeneral")]
public class ComBSFSMPGeneral : FENBEZO.ComMyFSMCommunicate
{
    // 통신을 위한 캐릭터
    private ComBSCharacter oneself = null;

    /// <summary>
    /// Getters
    /// </summary>
    public ComBSCharacter Oneself { get { return oneself; } }

    /// <summary>
    /// Initialize derived class data
    /// </summary>
    protected override bool OnInitialize()
    {
        oneself = gameObject.GetComponent<ComBSCharacter>();
        if (oneself == null) return false;
        return true;
    }
}
