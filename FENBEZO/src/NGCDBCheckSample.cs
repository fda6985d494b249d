/*
 * Serializable row with four sample fields of string, int and float types.
 */
using System;

[Serializable]
public class NGCDBCheckSample
{
	public string Data1;
	public int Data2;
	public float Data3;
	public string Data4;
}
