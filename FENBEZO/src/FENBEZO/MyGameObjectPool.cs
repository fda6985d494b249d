/*
 * Keeps a reusable set of instances of one prefab so callers can take and return scene objects
 * instead of creating and destroying them. Init records the prefab and limits and pre-creates
 * initCount inactive objects. Spawn pops an idle one, or grows the pool in steps of increaseCount
 * up to maxCount. Unspawn pushes an object back and deactivates it. all holds every object the
 * pool created and available only the idle ones, so the active count is their difference.
 */
using System.Collections.Generic;
using UnityEngine;

namespace FENBEZO
{
    public class MyGameObjectPool
    {
        private GameObject prefab;
        /// <summary>
        /// Idle objects ready for Spawn; an object is pushed at most once because Unspawn checks
        /// membership first.
        /// </summary>
        private Stack<GameObject> available = new Stack<GameObject>();
        /// <summary>
        /// Every object the pool created, active or idle; null until Init, so Init must run before
        /// Spawn or GetActiveCount.
        /// </summary>
        private List<GameObject> all;
        private int increaseCount;
        private int initCount;
        private int maxCount;
        private bool isInit;

        public bool IsInit
        {
            get
            {
                return isInit;
            }
        }
        public bool Init(GameObject prefab, int initCount, int increaseCount, int maxCount)
        {
            this.prefab = prefab;

            if (initCount > 0)
            {
                available = new Stack<GameObject>(initCount);
                all = new List<GameObject>(initCount);
            }
            else
            {
                available = new Stack<GameObject>();
                all = new List<GameObject>();
            }

            this.increaseCount = increaseCount;
            this.initCount = initCount;
            this.maxCount = maxCount;

            // maxCount is raised to initCount so pre-population never exceeds the cap; for example
            // Init(prefab, 10, 5, 8) leaves maxCount at 10.
            if (this.initCount > maxCount)
                this.maxCount = this.initCount;

            isInit = true;

            PrePopulate(this.initCount);

            return true;
        }

        public GameObject Spawn(Vector3 position, Quaternion rotation)
        {
            GameObject obj;

            if (available.Count == 0)
            {
                int availableCount = 0;
                // Growth size is a full step when it fits, otherwise only what remains below
                // maxCount: with increaseCount 5 and maxCount 20, 10 existing objects give a step
                // of 5, 18 give 2, and 20 return null.
                if (maxCount >= all.Count + increaseCount)
                {
                    availableCount = increaseCount;
                }
                else
                {
                    if (all.Count >= maxCount)
                        return null;

                    availableCount = maxCount - all.Count;
                }

                // Creates availableCount minus one idle spares; the last one is created below at
                // the requested position and handed to the caller, so the pool grows by
                // availableCount in total.
                for (int i = 0; i < availableCount - 1; i++)
                {
                    obj = GameObject.Instantiate(prefab, Vector3.zero, Quaternion.identity) as GameObject;
                    all.Add(obj);
                    SetActive(obj, false);
                    Unspawn(obj);
                }

                obj = GameObject.Instantiate(prefab, position, rotation) as GameObject;
                all.Add(obj);
            }
            else
            {
                obj = available.Pop();

                // Setup the transform
                Transform trans = obj.transform;
                trans.position = position;
                trans.rotation = rotation;

                // Activate it!
                SetActive(obj, true);
            }

            return obj;
        }

        public bool Unspawn(GameObject obj)
        {
            // Returns false and changes nothing when the object is already idle, so unspawning
            // twice doesn't put it on the stack twice.
            if (!available.Contains(obj))
            {
                available.Push(obj);
                SetActive(obj, false);
                return true;
            }
            else
                return false;
        }

        // Instantiates an initialCount number of objects and adds them to the pool. They are initially set to unactive.
        private void PrePopulate(int count)
        {
            GameObject[] temp = new GameObject[count];

            for (int i = 0; i < count; i++)
            {
                temp[i] = GameObject.Instantiate(prefab, Vector3.zero, Quaternion.identity) as GameObject;
                SetActive(temp[i], false);
                all.Add(temp[i]);
            }

            // Re-add the items to the available stack
            for (int i = 0; i < count; i++)
            {
                Unspawn(temp[i]);
            }
        }

        public void UnspawnAll()
        {
            for (int i = 0; i < all.Count; ++i)
            {
                GameObject o = all[i];
                Unspawn(o);
            }
        }

        /// <summary>
        /// Forgets all objects without destroying them, so they stay in the scene inactive; Destory
        /// is the variant that also destroys them.
        /// </summary>
        public void Clear()
        {
            if (null != all)
            {
                UnspawnAll();
                all.Clear();
            }

            if (null != available)
                available.Clear();
        }

        public int GetActiveCount()
        {
            return all.Count - available.Count;
        }

        public int GetAvailableCount()
        {
            return available.Count;
        }

        public GameObject GetPrefab()
        {
            return prefab;
        }

        // Using this so we can control the behaviour of how the gameobject is activated and deactivate (e.g we can use GameObject.active instead of SetActiveRecursively and send messages)
        private void SetActive(GameObject obj, bool val)
        {
            obj.SetActive(val);
        }

        /// <summary>
        /// Object.Destroy is deferred to the end of the frame, so the Clear call below can still
        /// deactivate the objects before dropping the references.
        /// </summary>
        public void Destory()
        {
            foreach (GameObject o in all)
            {
                UnityEngine.Object.Destroy(o);
            }

            Clear();
        }
    }
}
