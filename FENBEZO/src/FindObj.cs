/*
 * When bStart is set, Update empties list, collects every UISoundObj under objTarget (inactive
 * ones included) into objSound, and resets the flag. findAtlas and findFont add each atlas or
 * bitmap font used under objTarget to listAtlas or listFont, skipping any whose name is already
 * listed.
 */
using UnityEngine;
using System.Collections.Generic;

[ExecuteInEditMode]
public class FindObj : MonoBehaviour {

	public bool bStart = false;
	public List<UIAtlas> listAtlas = new List<UIAtlas>();
	public List<UIFont> listFont = new List<UIFont>();
	public List<UISprite> list = new List<UISprite>();


	public GameObject objTarget;
	public UISprite[] obj;

	public UIAtlas atlas;

	public UISoundObj[] objSound;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if (bStart) {

			list.Clear();

			objSound = objTarget.GetComponentsInChildren<UISoundObj>(true);

			bStart = false;
		}
	}

	void findAtlas(){
		// 하위 아틀라스 수집.
		UISprite[] obj = objTarget.GetComponentsInChildren<UISprite>(true);
		for (int i = 0; i < obj.Length; i++) {

			// atlas가 없으면 검사하지 않음.
			if (obj[i].atlas == null || obj[i] == null) { continue; }
			
			bool flag_ = false;
			// 리스트에 모아둔 아틀라스가 있는지 비교, 모여있으면 true;
			for (int j = 0; j < listAtlas.Count; ++j) {
				// Duplicates are judged by name, so two distinct atlases that share a name are
				// collected once, and entries gathered by earlier runs stay in the list.
				if (obj[i].atlas.name == listAtlas[j].name) {
					flag_ = true;
					break;
				}
			}
			
			if (flag_ == false) {
				listAtlas.Add(obj[i].atlas);
			}
		}
	}

	void findFont() {
		// 하위 폰트 수집.
		UILabel[] obj = objTarget.GetComponentsInChildren<UILabel>(true);

		for (int i = 0; i < obj.Length; i++) {

			if (obj[i].bitmapFont == null) { continue; }

			bool flag_ = false;
			for (int j = 0; j < listFont.Count; ++j) {

				if (obj[i].bitmapFont.name == listFont[j].name) {
					flag_ = true;
					break;
				}
			}
			
			if (flag_ == false) {
				listFont.Add(obj[i].bitmapFont);
			}
		}
	}
}
