/*
 * Plays door sounds requested by animation events. It uses the door's own ComGameSound, found in
 * Awake, and falls back to the main player's character sound component if that is missing.
 */
using UnityEngine;

// 문 
[RequireComponent(typeof(ComGameSound))]
[AddComponentMenu("BS/Object/ComNGCObjectDoor")]
public class ComNGCObjectDoor : MonoBehaviour
{
    //--------------------- Field ----------------------
    //------ 컴포넌트 --------
    private ComGameSound m_ComGameSound;

    //------------------------------------ 내부 메소드 -----------------------
    /** 객체 초기화시 자신 컴포넌트 장착. */
    private void Awake()
    {
        m_ComGameSound = gameObject.GetComponent<ComGameSound>();
    }

    //-------------------- 애니메션 이벤트 ---------------
    private void RMAPlayGameSound(int p_iSoundID)
    {
        // RequireComponent normally guarantees the component, so the fallback runs only if the
        // lookup still returned null.
        if (m_ComGameSound != null)
        {
            m_ComGameSound.PlayGameSound(p_iSoundID);
        }
        else
        {
            ComBSCharacter comBSChar = ComBSMainPlayer.root.BSCharacter;
            comBSChar.comGameSound.PlayGameSound(p_iSoundID);
        }
    }
}
