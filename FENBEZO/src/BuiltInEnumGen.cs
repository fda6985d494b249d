/*
 * Inspector settings that name a spreadsheet, a sheet, a script file and an enum, plus the list of
 * text rows.
 */
using System.Collections.Generic;
using UnityEngine;

public class BuiltInEnumGen : MonoBehaviour
{
	public string excelFileName;
	public string sheetName;
	public string scriptFileName;
	public string enumName;
	
	public List<TextPairData> dataInfoList = new List<TextPairData>();
}
