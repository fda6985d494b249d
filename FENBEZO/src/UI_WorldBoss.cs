/*
 * Toggles the make-room panel through button handlers, hiding it each time this component is
 * enabled so it starts closed.
 */
using UnityEngine;

public class UI_WorldBoss : MonoBehaviour
{
    public GameObject temMakeRoom;

    void OnEnable()
    {
        temMakeRoom.SetActive(false);
    }

    public void BN_ShowMakeRoom()
    {
        temMakeRoom.SetActive(true);
    }

    public void BN_HideMakeRoom()
    {
        temMakeRoom.SetActive(false);
    }
}
