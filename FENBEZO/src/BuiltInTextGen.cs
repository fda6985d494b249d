/*
 * Inspector settings that name a spreadsheet and a sheet, plus a list of text rows.
 */
using System.Collections.Generic;
using UnityEngine;

public class BuiltInTextGen : MonoBehaviour
{
	public string excelFileName;
	public string sheetName;

	public List<TextPairData> dataInfoList = new List<TextPairData>();
}
