/*
 * Unity component that attaches an FSM from an FSM manager to its GameObject and forwards Update,
 * LateUpdate and FixedUpdate to it. Initialize must be called before the first Update, since the
 * forwarding methods use fsm without a check.
 */
using UnityEngine;

[AddComponentMenu("FENBEZO/FSM/ComMyFSM")]
public class ComMyFSM : MonoBehaviour
{
    public int fsmID;

    public FENBEZO.ComMyFSMCommunicate myFSMCommunicate;
    FENBEZO.MyFSM fsm;
    FENBEZO.MyFSMManager fsmManager;
    bool isCallInitialize;

    public ComMyFSM()
    {

    }

    public FENBEZO.MyFSM Fsm
    {
        get
        {
            return fsm;
        }
    }

    public bool Initialize(FENBEZO.MyFSMManager fsmManager)
    {
        isCallInitialize = true;
        this.fsmManager = fsmManager;
        // If the manager returns no FSM, or the optional communicate component rejects it, this
        // component removes itself and Initialize returns false.
        fsm = this.fsmManager.ApplyFSM(this);
        if (null == fsm)
        {
            Destroy(this);
            return false;
        }

        if (myFSMCommunicate != null && false == myFSMCommunicate.Initialize(fsm, gameObject))
        {
            Destroy(this);
            return false;
        }
        return true;
    }

    public void StartFSM(int typeID = -1)
    {
        fsm.Start(typeID);
    }

    public void StopFSM()
    {
        fsm.Stop();
    }

    void Update()
    {
        fsm.Update();
    }

    void LateUpdate()
    {
        fsm.LateUpdate();
    }

    void FixedUpdate()
    {
        fsm.FixedUpdate();
    }

    public bool ChangeFSM(int fsmID)
    {
        return true;
    }
}
