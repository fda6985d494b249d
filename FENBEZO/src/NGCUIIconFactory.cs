using UnityEngine;

/// <summary>
/// 아이템 아이콘 (NGCUIIcon) 구성: 아이템 종류 -> 레이아웃, 레이아웃에 맞는 뱃지 등록 (Create),
/// 아이콘 데이터로 이미지 / 뱃지 값 적용 (Change). 아이콘 이미지는 로비에서는 로비의 아이콘 로더,
/// 그 외에는 여기의 로더로 읽는다.
/// </summary>
public static class NGCUIIconFactory
{
	public enum IconLayout
	{
		Equip,		// 무기, 방어구: 강화 수치, 직업
		Jinn,		// 진: 성장 레벨
		Summon,		// 소환서: 직업
		Stack,		// 그 외: 개수
		UnKnown,	// 가지고 있지 않은 카드 (도감)
	}

	private static TextureLoader textureLoader = null;

	private static TextureLoader Loader
	{
		get
		{
			if (LobbyMgr.root != null)
				return LobbyMgr.root.Texture_Loader_Icon;

			if (textureLoader == null)
			{
				textureLoader = new TextureLoader();
				textureLoader.Init(NGCResMgr.NGC_RESOURCE_TYPE.IMG_ICON, 200);
			}
			return textureLoader;
		}
	}

	public static IconLayout ConvertTypeToLayout(DefineNGCGamePlay.ITEM_TYPE itemType_)
	{
		switch (itemType_)
		{
			case DefineNGCGamePlay.ITEM_TYPE.WEAPON:
			case DefineNGCGamePlay.ITEM_TYPE.ARMOR:
				return IconLayout.Equip;
			case DefineNGCGamePlay.ITEM_TYPE.JINN:
				return IconLayout.Jinn;
			case DefineNGCGamePlay.ITEM_TYPE.SUMMON_SCROLL:
				return IconLayout.Summon;
		}
		return IconLayout.Stack;
	}

	//! 레이아웃에 맞는 뱃지를 등록한다 (모두 꺼진 상태에서 시작).
	public static void Create(IconLayout layout_, NGCUIIcon icon_)
	{
		icon_.ResetUI();

		icon_.AddInfo(NGCAccessIconInfo.IconInfoType.LOCK, new NGCIconInfo(icon_.uiSprite_Lock));
		icon_.AddInfo(NGCAccessIconInfo.IconInfoType.UP_DOWN, new NGCIconInfo(icon_.uiSprite_TopRight));
		icon_.AddInfo(NGCAccessIconInfo.IconInfoType.MASK, new NGCIconInfo(icon_.uiSprite_Mask));
		icon_.AddInfo(NGCAccessIconInfo.IconInfoType.MAX, new NGCIconInfo(icon_.uiSprite_MAX));

		switch (layout_)
		{
			case IconLayout.Equip:
				icon_.AddInfo(NGCAccessIconInfo.IconInfoType.ENCHANT_NUM, new NGCAccessIconInfoNumber("0", icon_.uiFont_Enchant));
				icon_.AddInfo(NGCAccessIconInfo.IconInfoType.CLASS, new NGCIconInfo(icon_.uiSprite_Job));
				break;
			case IconLayout.Jinn:
				icon_.AddInfo(NGCAccessIconInfo.IconInfoType.GROWTH_LEVEL, new NGCAccessIconInfoNumber("0", icon_.uiFont_GrowthLevel));
				break;
			case IconLayout.Summon:
				icon_.AddInfo(NGCAccessIconInfo.IconInfoType.CLASS, new NGCIconInfo(icon_.uiSprite_Job));
				icon_.AddInfo(NGCAccessIconInfo.IconInfoType.COUNT, new NGCAccessIconInfoNumber("0", icon_.uiFont_Count));
				break;
			case IconLayout.Stack:
				icon_.AddInfo(NGCAccessIconInfo.IconInfoType.COUNT, new NGCAccessIconInfoNumber("0", icon_.uiFont_Count));
				break;
		}
	}

	//! 아이콘 데이터를 레이아웃대로 보여준다.
	public static void Change(IconLayout layout_, NGCUIIcon icon_, bool isMask_)
	{
		NGCUIIconData data = icon_.IconData;

		UISprite bg = icon_.GetComponent<UISprite>();
		if (bg != null)
		{
			int grade = Mathf.Clamp(data.grade, 0, NGCAccessIconInfo.IconInfoGrade.Length - 1);
			bg.spriteName = NGCAccessIconInfo.IconInfoGrade[grade];
		}

		icon_.ResetUI();
		icon_.SetActive(NGCAccessIconInfo.IconInfoType.MASK, isMask_);

		if (layout_ == IconLayout.UnKnown)
		{
			SetTexture(NGCAccessIconInfo.IconUnKnown, icon_.uiTexture_Icon, null);
			return;
		}

		SetTexture(data.iconName, icon_.uiTexture_Icon, null);
		icon_.IsLock(data.isLock);
		icon_.IsMax(data.isMax);

		switch (layout_)
		{
			case IconLayout.Equip:
				icon_.ChangeInfo(NGCAccessIconInfo.IconInfoType.ENCHANT_NUM, data.Enchant.ToString());
				icon_.SetActive(NGCAccessIconInfo.IconInfoType.ENCHANT_NUM, data.Enchant > 0);
				icon_.SetActive(NGCAccessIconInfo.IconInfoType.CLASS, data.classType > 0);
				break;
			case IconLayout.Jinn:
				icon_.ChangeInfo(NGCAccessIconInfo.IconInfoType.GROWTH_LEVEL, data.jinnLevel.ToString());
				icon_.SetActive(NGCAccessIconInfo.IconInfoType.GROWTH_LEVEL, data.jinnLevel > 0);
				break;
			case IconLayout.Summon:
				icon_.SetActive(NGCAccessIconInfo.IconInfoType.CLASS, data.classType > 0);
				icon_.ChangeInfo(NGCAccessIconInfo.IconInfoType.COUNT, data.amount.ToString());
				icon_.SetActive(NGCAccessIconInfo.IconInfoType.COUNT, data.amount > 1);
				break;
			case IconLayout.Stack:
				icon_.ChangeInfo(NGCAccessIconInfo.IconInfoType.COUNT, data.amount.ToString());
				icon_.SetActive(NGCAccessIconInfo.IconInfoType.COUNT, data.amount > 1);
				break;
		}
	}

	public static void SetTexture(string iconName_, UITexture texture_, DelegateBaseFunc loadEndFunc_)
	{
		if (texture_ == null || string.IsNullOrEmpty(iconName_))
			return;
		Loader.SetTexture(iconName_, texture_, loadEndFunc_);
	}

	public static void RemoveTexture(UITexture texture_)
	{
		if (texture_ == null)
			return;
		Loader.Remove_UITexture_Reference(texture_);
	}
}
