/*
 * Pools instances of one prefab so they are reused instead of created and destroyed. all tracks
 * every instance the pool has made, and available is a stack of inactive instances ready for
 * reuse. Spawn pops from the stack or, when it is empty, grows the pool in steps of increaseCount
 * up to maxCount; Unspawn deactivates an object and pushes it back. The type argument only
 * separates one singleton pool from another, and Init must run before Spawn because all is null
 * until then.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace FENBEZO
{
    public class MyGameObjectPool<T>
    {
        private static volatile MyGameObjectPool<T> instance;
        private GameObject prefab;
        private Stack<GameObject> available = new Stack<GameObject>();
        private List<GameObject> all;

        private int increaseCount;
        private int initCount;
        private int maxCount;
        
        private bool isInit;
        
        // singleton pattern
        private MyGameObjectPool()
        {
        }

        public static MyGameObjectPool<T> Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new MyGameObjectPool<T>();
                }
                return instance;
            }
        }
        
        public bool IsInit
        {
            get
            {
                return isInit;
            }
        }
        
        /// <summary>
        /// If initCount is larger than maxCount, maxCount is raised to initCount. With initCount 0
        /// nothing is made ahead of time, and the first Spawn grows the pool.
        /// </summary>
        public bool Init(GameObject prefab, int initCount, int increaseCount, int maxCount)
        {
            this.prefab = prefab;
            if( initCount > 0 )
            {
                this.available = new Stack<GameObject>(initCount);
                this.all = new List<GameObject>(initCount);
            }
            else
            {
                this.available = new Stack<GameObject>();
                this.all = new List<GameObject>();
            }

            this.increaseCount = increaseCount;
            this.initCount = initCount;
            this.maxCount = maxCount;

            // 최대치가 작으면 초기화치가 최대치가 된다.
            if( this.initCount > maxCount )
                this.maxCount = this.initCount;
            
            isInit = true;
            
            // 초기화가 0이 아니면 초기 생성(0이면 증가치로 생성);
            PrePopulate(this.initCount);
            
            return true;
        }
        
        // 게임 오브젝트 생성
        public GameObject Spawn(Vector3 position, Quaternion rotation)
        {
            GameObject obj;
            
            if (available.Count == 0)
            {
                int count = 0;
                
                // Example of the growth rule: with maxCount 10, 8 already made and increaseCount
                // 5, growing to 13 would pass 10, so only the remaining 2 are made. With 10
                // already made, Spawn returns null.
                if (maxCount >= (all.Count + increaseCount))
                {
                    count = increaseCount;
                }
                else
                {
                    // 다 쓴 상태면 생성하지 않는다.
                    if (all.Count >= maxCount)
                    {
                        return null;
                    }
                    else
                    {
                        // 잔여 자원을 생성.
                        count = maxCount - all.Count;
                    }
                }
                
                // Creates count - 1 spare objects and parks them inactive at the origin. The last
                // object is created at the requested pose and returned, so count objects are made
                // in total.
                for (int i = 0; i < count - 1; i++)
                {
                    obj = (Object.Instantiate(prefab, Vector3.zero, Quaternion.identity) as GameObject);
                    all.Add(obj);
                    SetActive(obj, false);
                    Unspawn(obj);
                }
                
                obj = (Object.Instantiate(prefab, position, rotation) as GameObject);
                // The returned instance is tracked in all but is not pushed onto available until
                // it is unspawned.
                all.Add(obj);
            }
            else
            {
                obj = available.Pop();
                
                Transform tr = obj.transform;
                // The pose is set before activation, so scripts enabled on the object see the new
                // position.
                tr.position = position;
                tr.rotation = rotation;
                
                SetActive(obj, true);
            }
            return obj;
        }
        
        // 게임 오브젝트 회수
        public bool Unspawn(GameObject obj)
        {
            // Stack.Contains is a linear search. A second Unspawn of the same object returns false
            // instead of stacking it twice.
            if (!available.Contains(obj))
            {
                available.Push(obj);
                SetActive(obj, false);

                return true;
            }
            return false;
        }
        
        private void PrePopulate(int count)
        {
            GameObject[] data = new GameObject[count];

            for (int i = 0; i < count; i++)
            {
                data[i] = (Object.Instantiate(prefab, Vector3.zero, Quaternion.identity) as GameObject);
                SetActive(data[i], false);
                all.Add(data[i]);
            }
            // Objects are recorded in all before they are pushed, the same order Spawn uses.
            for (int i = 0; i < count; i++)
            {
                Unspawn(data[i]);
            }
        }
        
        // 살아있는 게임 오브젝트를 모두 회수
        public void UnspawnAll()
        {
            for (int i = 0; i < all.Count; ++i)
            {
                GameObject obj = all[i];
                // Relies on activeSelf, so an object deactivated elsewhere without Unspawn is not
                // put back into available.
                if (obj.activeSelf == true)
                {
                    Unspawn(obj);
                }
            }
        }
        
        public void Clear()
        {
            if (all != null)
            {
                // Forgets the instances without destroying them, and isInit stays true.
                this.UnspawnAll();
                all.Clear();
            }
            if (available != null)
            {
                available.Clear();
            }
        }
        
        public int GetActiveCount()
        {
            // Counts objects that have been handed out and not returned.
            return (all.Count - available.Count);
        }
        
        public int GetAvailableCount()
        {
            return available.Count;
        }
        
        public GameObject GetPrefab()
        {
            return this.prefab;
        }
        
        private void SetActive(GameObject obj, bool val)
        {
            obj.SetActive(val);
        }
        
        // 모든 게임 오브젝트 파괴
        public void Destory()
        {
            foreach (GameObject o in all)
            {
                // Object.Destroy takes effect at the end of the frame, so the UnspawnAll inside
                // Clear can still read the objects.
                Object.Destroy(o);
            }
            this.Clear();
        }
    }
}
