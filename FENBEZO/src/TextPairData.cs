/*
 * A serializable text row that renders itself as one enum member line with a summary block.
 */
using UnityEngine;

[System.Serializable]
public class TextPairData
{
	public int textID;
	public string textStr;
	public string defineStr;
	public string descStr;

	/// <summary>
	/// The new keyword hides object.ToString, so this output appears only when it is called through
	/// a TextPairData reference.
	/// </summary>
	public new string ToString()
	{
		string summary = string.Format("\t/// <summary>\n\t/// text : {0}\n\t/// desc : {1}\n\t/// </summary>\n", textStr, descStr);
		string define = string.Format("\t{0} = {1},\n", defineStr, textID);
		return string.Format("{0}{1}", summary, define);
	}
}
