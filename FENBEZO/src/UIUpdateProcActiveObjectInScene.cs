/*
 * Reports whether the UI root is active in the scene hierarchy, ignoring the callback.
 */
using UnityEngine;

public class UIUpdateProcActiveObjectInScene : IUIProcess
{
    public bool Process(GameObject uiRoot, DelegateBaseFunc cbFunc)
	{
        return uiRoot.activeInHierarchy;
	}
}
