// Stand-in for NGUI (UIInput): a text field without a keyboard. It keeps its value (cut to
// characterLimit), runs onChange when the value changes and onSubmit when Submit() is called.
using System.Collections.Generic;
using UnityEngine;

public class UIInput : MonoBehaviour
{
	/// <summary>The most characters the value may hold (0: no limit).</summary>
	public int characterLimit = 0;

	public List<EventDelegate> onSubmit = new List<EventDelegate>();
	public List<EventDelegate> onChange = new List<EventDelegate>();

	string mValue = "";

	public string value
	{
		get { return mValue; }
		set
		{
			string v = value ?? "";
			if (characterLimit > 0 && v.Length > characterLimit) v = v.Substring(0, characterLimit);
			if (v == mValue) return;
			mValue = v;
			EventDelegate.Execute(onChange);
		}
	}

	/// <summary>Submits the current value (what the Enter key does), running onSubmit.</summary>
	public void Submit()
	{
		EventDelegate.Execute(onSubmit);
	}
}
