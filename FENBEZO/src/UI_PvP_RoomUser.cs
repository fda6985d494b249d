/*
 * Draws one member of a PvP room from a RoomUsers record: master or ready marker, class icon,
 * level and name.
 */
using UnityEngine;
using elletra;
public class UI_PvP_RoomUser : MonoBehaviour {

    public UISprite          m_spCharacter;
    public UILabel           m_laLv;
    public UILabel           m_laName;
    public GameObject       m_objMaster;
    public GameObject        m_objReady;

    private RoomUsers        m_Info;

    public void Show(RoomUsers info)
    {
        m_Info = info;

        // Slot 0 is the master; the master slot never shows the ready marker, even when isReady is
        // set.
        m_objMaster.SetActive(0 == m_Info.slotIndex);
        m_objReady.SetActive(m_Info.isReady && 0 != m_Info.slotIndex);
        m_spCharacter.spriteName = DefineNGCGamePlay.GET_CLASS_ICON_NAME((DefineNGCGamePlay.CHARACTER_CLASS)m_Info.jobCode);
        m_laLv.text = string.Format("Lv.{0}",m_Info.level);
        m_laName.text = m_Info.name;

        gameObject.SetActive(true);
    }

    public void BN_Info()
    {

    }
}
