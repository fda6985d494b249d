/*
 * Keeps every object in activeGOList active or inactive to match isActive: OnEnable applies the
 * flag once, and Update reapplies it only on frames where isActive differs from the last value
 * applied.
 */
using UnityEngine;
using System.Collections.Generic;

[AddComponentMenu("NGUI/SolriRel/Tweening/ComFLNGUIActiveList")]
public class ComFLNGUIActiveList : MonoBehaviour
{
    public bool isActive;
    public List<GameObject> activeGOList = new List<GameObject>();

    private bool curActive;
    
    void OnEnable()
    {
        curActive = isActive;

        foreach (GameObject go in activeGOList)
        {
            go.SetActive(curActive);            
        }
    }

    void Update()
    {
        if (curActive != isActive)
        {
            curActive = isActive;

            foreach (GameObject go in activeGOList)
            {
                go.SetActive(curActive);
            }
        }
    }
}
