/*
 * Keeps lookup tables keyed by integer id: attachment pivots taken from child objects named with
 * the pivot prefix, pending effect processes, fixed effect objects, and a cyclic collider list.
 * Awake copies the serialized pivot and fixed-effect lists into dictionaries. Pivots can later be
 * merged in from another instance's table or removed by it. SetPivot rebuilds the pivot list from
 * child names, and FindPivot falls back to that rebuild on a miss. Tick, start and collider calls
 * are forwarded to the cyclic list, and DestoryAll tears down pending effects and that list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using SolriRel;
using UnityEngine;

[AddComponentMenu("SolriRel/Effect/FLComPivot")]
public class FLComPivot : MonoBehaviour
{
    /// <summary>
    /// Passed to the child search in SetPivot, whose names are then split on SPLIT; for EP_3_R the
    /// second token 3 is the id and the third token R requests rotation sync.
    /// </summary>
    public const string CONTAIN_NAME = "EP_";
    public const char SPLIT = '_';
    private const string TRON_TRAIL_CONTAIN_NAME = "TR_";
    private const char TRON_TRAIL_SPLIT = '_';

    [Serializable]
    public class FLPivotInfo
    {
        public int id;
        public GameObject pivotGO;
    }

    [Serializable]
    public class FLPromiseFixEffect
    {
        public int id;
        public GameObject fixEffectGO;
    }

    /// <summary>
    /// Outcome codes of SetPivot; the code here returns only SUCCESS, ERROR_EP_NAMEING and
    /// ERROR_CONTAIN_SAME_EP.
    /// </summary>
    public enum RESULT_TYPE
    {
        SUCCESS,
        ERROR_EP_NAMEING,               //EP_ID
        ERROR_EP_GAMEOBJECT_COUNT_AND_NAMEING,  //Pivot과 Pivot을 포함하는 GameObject의 갯수가 다를 때
        ERROR_CONTAIN_SAME_EP,          //EP가 동일한 ID를 갖을 때
        ERROR_NOT_FOUND_COM_TRON_TRAIL, //FLComFXTronTrail를 찾지 못했을 때
    }

    /// <summary>
    /// Serialized source for pivotHash; Awake and FindPivot copy it in, and SetPivot clears and
    /// rebuilds it sorted by id.
    /// </summary>
    public List<FLPivotInfo> pivotList = new List<FLPivotInfo>();
    public List<FLComFXTronTrail> tronTrailList = new List<FLComFXTronTrail>();
    public List<FLPromiseFixEffect> promiseFixEffectGoList = new List<FLPromiseFixEffect>();
    public FLComEffectGOColCyclicList colCyclicList = new FLComEffectGOColCyclicList();

    /// <summary>
    /// Pending effect processes by id; DeletePromiseEffect and DestoryAll call Destory on each
    /// before dropping it.
    /// </summary>
    Dictionary<int, FLComEffectProcessNor> promiseEffectHash = new Dictionary<int, FLComEffectProcessNor>();
    Dictionary<int, GameObject> promiseFixEffectGoHash = new Dictionary<int, GameObject>();
    /// <summary>
    /// Runtime pivot lookup, which can also hold pivots merged in from other FLComPivot instances
    /// through AddPivot.
    /// </summary>
    Dictionary<int, GameObject> pivotHash = new Dictionary<int, GameObject>();

    /// <summary>
    /// Private, yet readable from another instance of this class, which is how AddPivot and
    /// DeletePivot read a peer's table.
    /// </summary>
    private Dictionary<int, GameObject> PivotHash
    {
        get { return this.pivotHash; }
    }

    //-------------------------------------------------------------------------
    private void Awake()
    {
        // The cyclic list is initialized here, before any tick or collider call can reach it.
        colCyclicList.Initialize();

        // Duplicate ids keep the first entry and later ones are skipped silently, whereas SetPivot
        // rejects duplicates with an error.
        foreach (FLPivotInfo info in pivotList)
        {
            if (pivotHash.ContainsKey(info.id) == false)
            {
                pivotHash.Add(info.id, info.pivotGO);
            }
        }

        foreach (FLPromiseFixEffect info in promiseFixEffectGoList)
        {
            if (promiseFixEffectGoHash.ContainsKey(info.id) == false)
            {
                promiseFixEffectGoHash.Add(info.id, info.fixEffectGO);
            }
        }
    }
    //-------------------------------------------------------------------------
    public bool AddPivot(FLComPivot comPivot)
    {
        // Stops at the first id already present and returns false; ids merged before the clash
        // stay added, so a failed merge is partial.
        foreach (KeyValuePair<int, GameObject> info in comPivot.PivotHash)
        {
            if(pivotHash.ContainsKey(info.Key) == false)
            {
                pivotHash.Add(info.Key, info.Value);
            }
            else
            {
                return false;
            }
        }
        return true;
    }

    //-------------------------------------------------------------------------
    public bool DeletePivot(FLComPivot comPivot)
    {
        // Ids absent here are skipped rather than failing; false comes only if Remove reports
        // failure for a key that was just found.
        foreach (KeyValuePair<int, GameObject> info in comPivot.PivotHash)
        {
            if (pivotHash.ContainsKey(info.Key) && pivotHash.Remove(info.Key) == false)
            {
                return false;
            }
        }
        return true;
    }

    //-------------------------------------------------------------------------
    public RESULT_TYPE SetPivot()
    {
        // Because the list is cleared first, an error return leaves it holding only the children
        // accepted before the bad one.
        pivotList.Clear();

        //Pivot Name을 가지고 있는 오브젝트를 찾는다.
        List<GameObject> goList = MyUtilUnityGameObject.GetChildObjects(base.transform, CONTAIN_NAME);
        foreach(GameObject go in goList)
        {
            // A name without SPLIT yields one token, so that child is skipped without an error.
            string[] name = go.name.Split(SPLIT);
            if(name.Length > 1)
            {
                //ID얻기
                int id = 0;
                // For EP_abc the second token fails to parse and the whole scan stops with
                // ERROR_EP_NAMEING.
                if(!Int32.TryParse(name[1], out id))
                {
                    return RESULT_TYPE.ERROR_EP_NAMEING;                    
                }

                //같은 값이 있으면 에러
                foreach (FLPivotInfo pivot in pivotList)
                {
                    // Checked against pivots accepted so far, so a duplicate is caught at its
                    // second occurrence.
                    if (pivot.id == id)
                    {
                        return RESULT_TYPE.ERROR_CONTAIN_SAME_EP;
                    }
                }

                //Pivot이 "R"라는 옵션이 있다면 방향을 동기화 시킨다.
                if (name.Length > 2 && name[2] == "R")
                {
                    // Copies this object's world rotation onto the pivot, changing the child
                    // transform itself.
                    go.transform.rotation = this.gameObject.transform.rotation;
                }

                //리스트에 추가하기.
                FLPivotInfo info = new FLPivotInfo();
                info.id = id;
                info.pivotGO = go;
                pivotList.Add(info);
            }
        }

        // Sorts ascending by id, so children EP_5 and EP_2 end up in the order 2, 5.
        pivotList.Sort(new FLPivotInfoComparer());
        return RESULT_TYPE.SUCCESS;
    }

    //-------------------------------------------------------------------------
    public GameObject FindPivot(int idx)
    {
        // Hashed lookup first; only a miss triggers a rescan of the children.
        if (pivotHash.ContainsKey(idx))
        {
            return pivotHash[idx];
        }

        // Rescans children, then adds only ids not yet hashed, so existing entries, including ones
        // merged through AddPivot, are kept; an id that never exists costs a full rescan on every
        // call.
        SetPivot();
        foreach (FLPivotInfo info in pivotList)
        {
            if (pivotHash.ContainsKey(info.id) == false)
            {
                pivotHash.Add(info.id, info.pivotGO);
            }
        }

        if (pivotHash.ContainsKey(idx))
        {
            return pivotHash[idx];
        }
            
        return null;
    }

    //-------------------------------------------------------------------------
    public FLComFXTronTrail FindTronTrailPivot(int idx)
    {
        // Unlike the id lookups, this is positional: idx indexes tronTrailList, and out-of-range
        // values return null.
        if (idx < 0 || idx >= tronTrailList.Count)
        {
            return null;
        }
        return tronTrailList[idx];
    }

    //-------------------------------------------------------------------------
    public bool IsContationPromiseEffect(int idx)
    {
        if (promiseEffectHash.ContainsKey(idx))
        {
            return true;
        }
        return false;
    }

    //-------------------------------------------------------------------------
    public void AddPromiseEffect(int idx, FLComEffectProcessNor effectNor)
    {
        // An id already present keeps its existing process; the new one is ignored and not
        // destroyed.
        if (promiseEffectHash.ContainsKey(idx) == false)
        {
            promiseEffectHash.Add(idx, effectNor);
        }
    }
   

    //-------------------------------------------------------------------------
    public void DeletePromiseEffect(int idx)
    {
        if (promiseEffectHash.ContainsKey(idx))
        {
            // The process is destroyed before it is removed from the table.
            promiseEffectHash[idx].Destory();
            promiseEffectHash.Remove(idx);
        }
    }

    //-------------------------------------------------------------------------
    public void SetPromiseFixEffect(int id, GameObject go)
    {
       // Replaces any existing object for the id; the previous object is no longer referenced here
       // but is not deactivated.
       if(promiseFixEffectGoHash.ContainsKey(id))
       {
           promiseFixEffectGoHash[id] = go;
       }
       else
       {
           promiseFixEffectGoHash.Add(id, go);
       }

    }
    //-------------------------------------------------------------------------
    public void EnablePromiseFixEffect(int idx, bool isEnable)
    {
        // A missing id or a null entry is ignored; Unity's overloaded null check also treats
        // destroyed objects as null.
        if (promiseFixEffectGoHash.ContainsKey(idx) && promiseFixEffectGoHash[idx] != null)
        {
            promiseFixEffectGoHash[idx].gameObject.SetActive(isEnable);
        }
    }

    //-------------------------------------------------------------------------
    public GameObject FindPromiseFixEffect(int idx)
    {
        if (promiseFixEffectGoHash.ContainsKey(idx) && promiseFixEffectGoHash[idx] != null)
        {
            return promiseFixEffectGoHash[idx].gameObject;
        }
        return null;
    }

    //-------------------------------------------------------------------------
    public void DeleteColliderCyclic(FLComEffectProcess proc)
    {
        colCyclicList.DeleteColliderCyclic(proc);
    }

    //-------------------------------------------------------------------------
    public void AddColliderCyclic(FLComEffectProcess proc)
    {
        colCyclicList.AddColliderCyclic(proc);
    }

    //-------------------------------------------------------------------------
    public void UpdateTick(float elapsedTime, object args)
    {
        // args is not used; only the elapsed time reaches the cyclic list.
        colCyclicList.Update(elapsedTime);
    }

    //-------------------------------------------------------------------------
    public void StartColliderCyclic(int effectID, float colliderCyclicTime)
    {
        colCyclicList.Start(effectID, colliderCyclicTime);
    }

    //-------------------------------------------------------------------------
    public void DestoryAll()
    {
        // Every pending process is destroyed before the table is cleared; pivots and fixed effects
        // are left as they are.
        foreach(FLComEffectProcessNor proce in promiseEffectHash.Values)
        {
            proce.Destory();
        }
        promiseEffectHash.Clear();
        colCyclicList.DestoryAll();        
    }


    //-------------------------------------------------------------------------
    public class FLPivotInfoComparer : IComparer<FLPivotInfo>
    {
        /// <summary>
        /// Orders ascending by id and returns 0 for equal ids.
        /// </summary>
        public int Compare(FLPivotInfo x, FLPivotInfo y)
        {
            if (x.id > y.id)
            {
                return 1;
            }
            else if (x.id < y.id)
            {
                return -1;
            }
            return 0;
        }
    }

    /// <summary>
    /// Clear and ResetData both just call DestoryAll, so they clear only pending effects and the
    /// cyclic list.
    /// </summary>
    public void Clear()
    {
        DestoryAll();
    }

    public void ResetData()
    {
        DestoryAll();
    }
}
