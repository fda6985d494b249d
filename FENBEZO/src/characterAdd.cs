/*
 * Holds the reply shape for character creation and a request that forwards all of its work to an
 * IFunWebProcCreateCharacter built from the job code and name. Form building, success and failure
 * are each passed to that object unchanged, and this request is handed to it at construction.
 */
using System.Collections.Generic;

public class NGCWCFWebResultCharacterAdd
{
	public NGCWCFWebResultCharacterAdd()
	{
		
	}

	public int ErrorCode { get; set; }
	
	public byte	CharacterSlotCount	{ get; set; }
	public int	Gold				{ get; set; }
	public int	Jewel				{ get; set; }
	public string	LastSelectedCharacterUID	{ get; set; }
	public int	SpecialKey			{ get; set; }
	public int	WorldBossKey		{ get; set; }
	
	public short	BuySkillPoint			{ get; set; }
	public short	RemainSkillPoint		{ get; set; }

	public NGCWCFWebDataClearMapInfo[] ClearMapInfos { get; set; }
}

public class NGCWCFWebCharacterAdd : SolriRel.FLWCFWeb
{
	/// <summary>
	/// Created in the constructor, so it is set before any override runs.
	/// </summary>
	IWebProcess webProc;

    public NGCWCFWebCharacterAdd(int jobCode, string name)
    {
		webProc = new IFunWebProcCreateCharacter(this, jobCode, name);
    }

    protected override bool OnProcessFormData(Dictionary<string, object> form)
    {
		return webProc.OnProcessFormData(form);
    }

    protected override void OnSuccess(string resultText)
    {
		webProc.OnSuccess(resultText);
    }

    protected override void OnFail(string err)
    {
		webProc.OnFail(err);
    }
}
