using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 스프라이트 글꼴: 글자 하나마다 UISprite (spriteName = spriteNamePrefix + 글자) 를 만들어
/// 가로로 늘어놓는다. 숫자 표시 (공격력, 쿨타임, 개수 ...) 에 쓴다.
/// </summary>
public class PsdLayerSpriteFont : MonoBehaviour
{
	public UISprite template;				// 글자 스프라이트 원본 (꺼둔 채로)
	public string spriteNamePrefix = string.Empty;
	public int spacing = 0;					// 글자 사이 간격
	public bool alignCenter = false;

	[SerializeField]
	private string mText = string.Empty;
	private int mDepth = 0;
	private List<UISprite> sprites = new List<UISprite>();

	public string text
	{
		get { return mText; }
		set
		{
			mText = (value != null) ? value : string.Empty;
			Rebuild();
		}
	}

	public int depth
	{
		get { return mDepth; }
		set
		{
			mDepth = value;
			for (int i = 0; i < sprites.Count; i++)
			{
				sprites[i].depth = mDepth;
			}
		}
	}

	private void Rebuild()
	{
		if (template == null)
			return;

		while (sprites.Count < mText.Length)
		{
			GameObject go = Instantiate(template.gameObject) as GameObject;
			go.transform.parent = transform;
			go.transform.localScale = template.transform.localScale;
			UISprite sprite = go.GetComponent<UISprite>();
			sprite.depth = mDepth;
			sprites.Add(sprite);
		}

		int x = 0;
		for (int i = 0; i < sprites.Count; i++)
		{
			bool show = i < mText.Length;
			sprites[i].gameObject.SetActive(show);
			if (!show)
				continue;

			sprites[i].spriteName = spriteNamePrefix + mText[i];
			sprites[i].transform.localPosition = new Vector3(x, 0, 0);
			x += sprites[i].width + spacing;
		}

		if (alignCenter && mText.Length > 0)
		{
			int half = (x - spacing) / 2;
			for (int i = 0; i < mText.Length; i++)
			{
				Vector3 pos = sprites[i].transform.localPosition;
				sprites[i].transform.localPosition = new Vector3(pos.x - half, pos.y, pos.z);
			}
		}
	}
}
