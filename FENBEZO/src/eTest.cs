/*
 * Scratch MonoBehaviour for trying UI fill amounts, a color tween, and sorting an eTmp array with
 * gaps. Start builds five eTmp entries with nNum 1, 4, null, 2, 5; BN sorts them with eTestSort,
 * and BN2 fills the null slots.
 */
using UnityEngine;
using System.Collections;
using System;
using SolriRel;
using System.Collections.Generic;

public class eTmp
{
    public int nNum;
}

public class eTest : MonoBehaviour 
{
    public float ff = 1.5f;

    public eTmp[] nArray;

    public bool bActiveInHierarchy = true;
    public bool bActiveSelf = true;

    public UILabel asd;
    public float f = 1f;
    public UITexture tmpTex1;
    public UITexture tmpTex2;

    public Texture tmpTexture;

    public GameObject obj;
    DateTime date;

    public UISprite spMain;
    public UISprite spMainBG;
    public TweenColor twColorMainBG;
    public UISprite spMain2;
    public UISprite spMainBG2;

    //--------------------------------------------------
    //--------------------------------------------------
    void Start () 
    {
        nArray = new eTmp[5];
        for(int i=0; i<5; ++i)
        {
            nArray[i] = new eTmp();
        }
        nArray[0].nNum = 1;
        nArray[1].nNum = 4;
        nArray[2] = null;
        nArray[3].nNum = 2;
        nArray[4].nNum = 5;
    }

    void Update () 
    {

    }

    public void BN_AddTex_1()
    {
        spMain.fillAmount = 0.5f;
        twColorMainBG.Reset();
        // Reset comes first so each press replays the tween from its start.
        twColorMainBG.PlayForward();
    }
    public void BN_AddTex_2()
    {
        // Halves on each press, 1 then 0.5 then 0.25, until BN_DeleteTex restores 1.
        spMain2.fillAmount = spMain2.fillAmount * 0.5f;
    }
    public void BN_DeleteTex()
    {
        spMain.fillAmount = 1f;

        spMain2.fillAmount = 1f;
        spMainBG2.fillAmount = 1f;
    }

    //--------------------------------------------------
    //--------------------------------------------------
    public void BN()
    {
        // Nulls go last and the rest ascend by nNum: 1, 4, null, 2, 5 becomes 1, 2, 4, 5, null.
        Array.Sort(nArray, new eTestSort());
    }

    public void BN2()
    {
        // One instance is shared by every null slot the loop fills.
        eTmp e = new eTmp();
        e.nNum = 0;
        for (int i = 0; i < 5; ++i )
        {
            if(null == nArray[i])
                Insert(e, i);
        }
    }

    public void Insert(eTmp e, int index)
    {
        nArray[index] = e;
    }
}

public class eTestSort : IComparer<eTmp>
{
    /// <summary>
    /// A null x sorts after y, and a null y after x; otherwise nNum decides, with ties returning 0.
    /// </summary>
    public int Compare(eTmp x, eTmp y)
    {
        if (null == x)
            return 1;
        else if (null == y)
            return -1;
        else if (x.nNum > y.nNum)
            return 1;
        else if (x.nNum < y.nNum)
            return -1;
        return 0;
    }
}
