/*
 * Marks this GameObject as the main player. Awake publishes the component through the static root,
 * fetches the ComBSCharacter on the same object and flags it IsMainPlayer. OnDestroy clears root
 * again. The RMS-prefixed methods forward combo, key-window, move-while-attacking and rotation
 * requests to the BSControlMgr singleton, and RMSCameraShake triggers a camera shake.
 */
using UnityEngine;

/// <summary>
/// 메인 플레이어 선별 및 프리팹 리스트.
/// </summary>
[AddComponentMenu("BS/Object/ComBSMainPlayer")]
public class ComBSMainPlayer : MonoBehaviour
{
    //자기 자신. 메인 플레이어
    public static ComBSMainPlayer root = null;

    //-----
    ComBSCharacter bsCharacter = null;
    public ComBSCharacter BSCharacter
    {
        get
        {
            return bsCharacter;
        }
    }

    public NGCCharacterMgr CharacterMgr
    {
        get
        {
            return NGCCharacterMgr.Instance;
        }
    }

    //캐릭터 정보 설정
    void Awake()
    {
        //초기화 시작
        root = this;
        bsCharacter = GetComponent<ComBSCharacter>();
        if (bsCharacter == null)
        {
            // On this path bsCharacter stays null and IsMainPlayer is not set.
            NGCErrorCodeMgr.Instance.ProcessClientFatalError((int)DefineError.ERROR_NO.ON_AWAKE_MAIN_PLAYER, base.gameObject); //ComBSCharacter가 null입니다.
            return;
        }
        bsCharacter.IsMainPlayer = true;
    }

    private void OnDestroy()
    {
        // Clearing the static reference stops other code from reaching a destroyed component
        // through root.
        root = null;
    }

    // Use this for initialization
    void Start()
    {
    }

    //연속콤보 처리
    void RMSConNextAniPlay()
    {
        // Playing the next combo step also resets the character's hit count, so stiffness counting
        // starts over with each step.
        BSControlMgr.Instance.ConNextAniPlay();

        //피격횟수 초기화
        bsCharacter.StiffTrigger.ClearHitCount();
    }
    void RMSConKeyStart()
    {
        BSControlMgr.Instance.ContKeyStart();
    }
    void RMSConKeyEnd()
    {
        BSControlMgr.Instance.ContKeyEnd();
    }
    void RMSRestrictMoveWhenAttack()
    {
        BSControlMgr.Instance.IsMoveWhenAttack = false;
    }
    void RMSEnableMoveWhenAttack(int i)
    {
        // Only 0 disables; any other value, such as 2, enables movement while attacking.
        if (i==0)
        {
            BSControlMgr.Instance.IsMoveWhenAttack = false;
        }
        else
        {
            BSControlMgr.Instance.IsMoveWhenAttack = true;
        }        
    }

    void RMSEnableRotateWhenAttack()
    {
        BSControlMgr.Instance.RotateFromCurMoveDirection();
    }

    void RMSChangeMoveStateWhenAttack(int i)
    {
        if (i == 0)
        {
            BSControlMgr.Instance.IsChangeMoveStateWhenAttack = false;
        }
        else
        {
            BSControlMgr.Instance.IsChangeMoveStateWhenAttack = true;
        }
    }

    void RMSCameraShake(string msg)
    {
        // Expects at least two comma-separated values, "range,duration"; for example "0.5,0.3"
        // shakes with range 0.5 for duration 0.3.
        string[] messageFormat = msg.Split(',');
        
        {
            float fShakeRange = 0f;
            if (!float.TryParse(messageFormat[0], out fShakeRange))
            {
                // If either value fails to parse, the method returns without shaking.
                return;
            }
            float fShakeDuration = 0f;
            if (!float.TryParse(messageFormat[1], out fShakeDuration))
            {
                return;
            }

            BSUtilGamePlay.CameraShakeWithoutRevertOriPos(fShakeRange, fShakeDuration);
        }
    }
}
