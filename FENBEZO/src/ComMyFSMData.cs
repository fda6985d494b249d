/*
 * Holds the FSM definitions and state definitions edited on a GameObject, and prunes entries that
 * don't line up.
 */
using System.Collections.Generic;
using UnityEngine;
using FENBEZO;

[AddComponentMenu("FENBEZO/FSM/ComMyFSMData")]
public class ComMyFSMData : MonoBehaviour
{
    public List<MyFSMData> fsmDataList = new List<MyFSMData>();
    public List<MyFSMDataState> fsmStateList = new List<MyFSMDataState>();

    public ComMyFSMData()
    {

    }

    public void DeleteInvaildIdx()
    {
        // First pass drops each state with a negative id or empty name, plus every reference to
        // that id in each FSM's stateList; iterating backwards keeps RemoveAt from skipping
        // entries.
        for (int i = fsmStateList.Count - 1; i >= 0; i--)
        {
            if (fsmStateList[i].id < 0 || string.IsNullOrEmpty(fsmStateList[i].name))
            {
                for (int j = 0; j < fsmDataList.Count; j++)
                {
                    for (int k = fsmDataList[j].stateList.Count - 1; k >= 0; k--)
                    {
                        if (fsmDataList[j].stateList[k].id == fsmStateList[i].id)
                        {
                            fsmDataList[j].stateList.RemoveAt(k);
                        }
                    }
                }
                fsmStateList.RemoveAt(i);
            }
        }
        // Second pass drops references whose id matches no remaining state; with states 1 "Idle",
        // -1 "" and 2 "", an FSM listing 1, 2, 3 loses 2 in the first pass and 3 here, keeping 1.
        for (int i = 0; i < fsmDataList.Count; i++)
        {
            for (int j = fsmDataList[i].stateList.Count - 1; j >= 0; j--)
            {
                bool isFind = false;
                for (int k = fsmStateList.Count - 1; k >= 0; k--)
                {
                    if (fsmDataList[i].stateList[j].id == fsmStateList[k].id)
                    {
                        isFind = true;
                        break;
                    }
                }
                if (false == isFind)
                    fsmDataList[i].stateList.RemoveAt(j);
            }
        }
    }
}
