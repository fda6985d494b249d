/*
 * Defines a serializable character row and a read-only wrapper that looks rows up by ID.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[Serializable]
public class NGCDBCharacter
{
	public int ID;
	public int NAME_TEXT_ID;
	public DefineNGCGamePlay.CHARACTER_CLASS CLASS;
    public DefineNGCGamePlay.CHARACTER_TYPE CHARACTER_TYPE;	//プレイヤータイプ
	public string RES_TEXT_ID;
	public string ICON_TEXT_ID;
}

public class NGCDBCharacterList
{
	private List<NGCDBCharacter> list;

	public NGCDBCharacterList (List<NGCDBCharacter> list)
	{
		// This is a shallow copy: later adds or removes on the caller's list do not reach the
		// wrapper, but the row objects are shared.
		this.list = new List<NGCDBCharacter> (list);
	}

	public List<NGCDBCharacter> List {
		get { return list; }
	}

	/// <summary>
	/// Linear search that returns the first row with a matching ID, or null; with duplicate IDs the
	/// earlier row wins.
	/// </summary>
	public NGCDBCharacter Get (int id)
	{
		foreach (NGCDBCharacter data in list) {
			if (data.ID == id) {
				return data;
			}
		}
		return null;
	}
}
