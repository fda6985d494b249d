/*
 * A trap that reacts when a player-layer object enters its trigger or collides with it. It takes a
 * fraction of the character's max HP and switches the character's FSM to state 18 with push
 * arguments.
 */
using UnityEngine;

// 함정 데미지
public class ComNGCObjectDmg : MonoBehaviour
{
    public float dmg = 0.1f;

    // -------------------- 내부 메쏘드 ----------
    private void Awake()
    {
    }
    
    // -------------------- Event ------------
    private void OnTriggerEnter(Collider other)
    {
        Process(other.gameObject);
    }

    private void OnCollisionEnter(Collision collision)
    {
        Process(collision.gameObject);
    }

    // -------------------- 내부 메쏘드 ----------
    private void Process(GameObject obj)
    {
        if (obj.layer == 10) // Player Character 레이어에만 반응한다.
        {
            var unit = obj.GetComponent<ComBSCharacter>();
            if (unit != null)
            {
                // The push direction is the opposite of the character's facing.
                BSStateBePushedArgs args = new BSStateBePushedArgs(-(unit.transform.forward), 110003);
                // Example: maxHitPoint 500 and dmg 0.1 give 500 * -0.1 = -50, which is truncated
                // to int and added as damage.
                unit.AddHitPoint((int)(unit.maxHitPoint * -dmg)); // 데미지 비율 : 최대 체력의 10%
                unit.MyFsm.Fsm.ChangeState(18, args, false, true);
            }
        }
    }
}
