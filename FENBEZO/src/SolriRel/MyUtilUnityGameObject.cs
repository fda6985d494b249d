/*
 * GameObject helpers.
 */
using UnityEngine;
using System.Collections.Generic;

namespace SolriRel
{
    public static class MyUtilUnityGameObject
    {
        // root 아래 (자신 제외, 꺼진 것 포함) 이름에 containName 이 들어간 오브젝트 전부
        public static List<GameObject> GetChildObjects(Transform root, string containName)
        {
            List<GameObject> result = new List<GameObject>();
            AddChildObjects(root, containName, result);
            return result;
        }

        private static void AddChildObjects(Transform parent, string containName, List<GameObject> result)
        {
            for (int i = 0; i < parent.childCount; i++)
            {
                Transform child = parent.GetChild(i);
                if (string.IsNullOrEmpty(containName) || child.name.Contains(containName))
                {
                    result.Add(child.gameObject);
                }
                AddChildObjects(child, containName, result);
            }
        }
    }
}
