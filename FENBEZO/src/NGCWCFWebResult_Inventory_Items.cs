/// <summary>
/// Plain data shapes for inventory-related web API payloads: enchant skill info, armor, weapons,
/// jinn, etc stacks, posts and summons. Armor, weapon and jinn entries carry an options array of
/// NGCWCFWebAddOption. The summon trust and new classes each hold a single field, so a summon JSON
/// string can be parsed again just for that value. The trust list handler does this for
/// ConsignerUID and IsNew.
/// </summary>
public class NGCWCFWebAIPEnchantSkillInfoVo
{
	public int		Enchant				{ get; set; }
	public int		SkillLinkId			{ get; set; }
}
/// <summary>
/// Armor tracks defense and health enchant rates, while the weapon class tracks attack rates; both
/// keep try counts and a lock flag.
/// </summary>
public class NGCWCFWebAPIUserArmorVo
{
	public int									ID						{ get; set; }
	public string								ItemUID					{ get; set; }
	public int									Enchant					{ get; set; }
	public float								MagicalDefEnchantRate	{ get; set; }
	public float								PhysicalDefEnchantRate	{ get; set; }
	public float								HealthEnchantRate		{ get; set; }
	public int									TryCount				{ get; set; }
	public int									ExpendTryCount			{ get; set; }
	public bool									IsLock					{ get; set; }
	public NGCWCFWebAddOption[]					options					{ get; set; }
}
public class NGCWCFWebAPIUserEtcItemVo
{
	public int									ID						{ get; set; }
	public int									Idx						{ get; set; }
	public int									Amount					{ get; set; }
}
public class NGCWCFWebAPIUserJinnVo
{
	public int									ID						{ get; set; }
	public string								ItemUID					{ get; set; }
	public int									BattleSkillOption		{ get; set; }
	public int									StatCode				{ get; set; }
	public int									Level					{ get; set; }
	public int									Exp						{ get; set; }
	public bool									IsLock					{ get; set; }
	public NGCWCFWebAddOption[]					options					{ get; set; }
}
public class NGCWCFWebAPIUserPostVo
{
	public string								AttachInfo				{ get; set; }
	public int									AttachType				{ get; set; }
	public bool									IsNew					{ get; set; }
	public string								PostUID					{ get; set; }
	public long									Time					{ get; set; }
	public int									Whence					{ get; set; }
}
/// <summary>
/// SummonStatus and ExpireTime are kept as raw numbers; nothing here converts them.
/// </summary>
public class NGCWCFWebAPIUserSummonsVo
{
	public int									ID						{ get; set; }
	public string								ItemUID					{ get; set; }
	public int									SummonStatus			{ get; set; }
	public long									ExpireTime				{ get; set; }
}
public class NGCWCFWebAPIUserSummonsTrustVo
{
	public string								ConsignerUID			{ get; set; }
}
public class NGCWCFWebAPIUserSummonsCooperationVo
{
	public int									JoinCount				{ get; set; }
	public string								RegisterName			{ get; set; }
}
public class NGCWCFWebAPIUserSummonsNew
{
	public bool									IsNew					{ get; set; }
}

public class NGCWCFWebAPIUserWeaponVo
{
	public int									ID						{ get; set; }
	public string								ItemUID					{ get; set; }
	public int									Enchant					{ get; set; }
	public float								MagicalAttEnchantRate	{ get; set; }
	public float								PhysicalAttEnchantRate	{ get; set; }
	public int									TryCount				{ get; set; }
	public int									ExpendTryCount			{ get; set; }
	public bool									IsLock					{ get; set; }
	public NGCWCFWebAddOption[]					options					{ get; set; }
}

/// <summary>
/// Unlike NGCWCFWebAPIUserEtcItemVo, this identifies the stack by ItemUID instead of Idx.
/// </summary>
public class NGCWCFWebItemEtcVo
{
	public int									ID						{ get; set; }
	public string								ItemUID					{ get; set; }
	public int									Amount					{ get; set; }
}
