/*
 * When search is ticked, collects every UISprite under UITransform whose spriteName equals
 * searchSpriteName, including inactive ones because of the true argument. It then logs each
 * match's full hierarchy path. tempStorage is cleared before each search, so it holds only the
 * latest matches.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class TestSearchUISpriteName : MonoBehaviour
{
    public Transform    UITransform;
    public string       searchSpriteName;
    public bool         search;

    public List<Transform> tempStorage = new List<Transform>();
	// Use this for initialization
	void Start ()
    {	    
	}

    void Update()
    {
        if(this.UITransform == null)
            return;

        if(this.search == true)
        {
            this.search = false;
            this.tempStorage.Clear();

            getChilds(ref this.UITransform, this.UITransform.gameObject.name);

            /// Tempstorage에는 선택된 Transform의 SpriteName이 일치하는 UITransform이 들어있다
            /// 모든 아이템을 순회하면서 종속 경로를 찾는다
            searchParentPath();
        }
    }
    private void getChilds(ref Transform transformObj_, string path_)
    {
        UISprite[] childs = transformObj_.GetComponentsInChildren<UISprite>( true );
        foreach(UISprite child in childs)
        {
            if(child.spriteName.Equals(searchSpriteName) == true)
            {
                tempStorage.Add(child.transform);
            }
        }
    }

    private void searchParentPath()
    {
        foreach(Transform child in tempStorage)
        {
            searchParentPath(child, child.gameObject.name);
        }
    }


    /// <summary>
    /// Each step prepends the parent's name and recurses until a transform has no parent, then logs
    /// once; for example, Root/Panel/Icon. The path runs to the scene root, past UITransform.
    /// </summary>
    private void searchParentPath(Transform child_, string childPath_)
    {
        Transform parent = child_.parent;
        if(parent != null)
        {
            string parentPath = string.Format("{0}/{1}", parent.gameObject.name, childPath_);
            searchParentPath(parent, parentPath);
        }
        else
        {
            Debug.Log(childPath_);
        }
    }
}
