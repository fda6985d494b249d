/*
 * Declares callback delegate types and the contracts for a UI step, file saving and loading, and
 * web request handlers, with no state or logic of their own.
 */
using UnityEngine;

public delegate void DelegateResourceResultFunc(string err);
public delegate void DelegateResourceResultArgsFunc(string err, object args);

public delegate void DelegateBaseFunc();
public delegate void DelegateObjectFunc(object arg);
public delegate FENBEZO.MY_FSM_ACTION_RESULT DelegateFSMUpdateFunc();

public interface IUIProcess
{
	/// <summary>프로세스</summary>
	bool Process(GameObject uiRoot, DelegateBaseFunc cbFunc);
}


/// <summary>
/// Both methods pass error text back through the ref errorMsg argument, so the caller's string
/// changes only if an implementation assigns it.
/// </summary>
public interface IFileIO
{
	/// <summary>
	/// 저장하기
	/// </summary>
	/// <returns>true 성공</returns>
	bool Save(string path, object data, ref string errorMsg);

	/// <summary>
	/// 불러오기
	/// </summary>
	object Load(string path, ref string errorMsg);
}

////////////////////////////////////////////////////////////////////////////////////////////////
// Web
public interface IWebProcess
{
	void OnSuccess(string resultText);
	void OnFail(string err);

	bool OnProcessFormData(System.Collections.Generic.Dictionary<string, object> form);
}
