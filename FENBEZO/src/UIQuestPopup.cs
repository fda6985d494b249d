/*
 * Plain popup whose OK handler hides it; the other methods only toggle its GameObject.
 */
using UnityEngine;

public class UIQuestPopup : MonoBehaviour
{
    public UIQuestPopup() {}

    public void EnablePopup()
    {
        gameObject.SetActive(true);
    }

    public void DisablePopup()
    {
        gameObject.SetActive(false);
    }

    public void OnOK()
    {
        DisablePopup();
    }
}
