using UnityEngine;


// Anaimation Controller 스크립트 상황에 따라 Animation 인스턴스를
// 분리 후 event를 두어 다른 비헤비에 스크립트를 만든다.
// 현재는 Controller에서 처리함
[AddComponentMenu("BS/Animation/ComBSAnimationEventObject")]
public class ComBSAnimationEventObject : MonoBehaviour {

    private ComBSObject obj;

    // Use this for initialization
    public void Initialize(ComBSObject obj)
    {
        this.obj = obj;
    }
    // 공격 1단계 감지 (return to sender broadcast)
    void RMATowerAttackReady()
    {
        // 전달 될지 보장 할 수는 없지만 왠만해선 갱신 되어 있기 때문에 같은 오브젝트에 존재해야함으로 전자 사용
        // 오브젝트 변경 DropDown -> Weaupon으로 변경 2012-09-01
        obj.transform.SendMessage("RMSTowerAttackReady", SendMessageOptions.DontRequireReceiver);
    }
    // 공격 2단계 감지 (return to sender broadcast)
    void RMATowerAttack()
    {
        // 전달 될지 보장 할 수는 없지만 왠만해선 갱신 되어 있기 때문에 같은 오브젝트에 존재해야함으로 전자 사용                
        // 오브젝트 변경 DropDown -> Weaupon으로 변경 2012-09-01
        obj.transform.SendMessage("RMSTowerAttack", SendMessageOptions.DontRequireReceiver);
    }

    void RMADefenseTowerIdle()
    {
        //사망 , obstacleDestroy_activate 에니메이션과 이벤트 겹침
        if (obj != null)
        {
            obj.transform.SendMessage("RMSDefenseTowerIdle", SendMessageOptions.DontRequireReceiver);
        }
    }

    void RMADefenseTowerDie()
    {
        // 전달 될지 보장 할 수는 없지만 왠만해선 갱신 되어 있기 때문에 같은 오브젝트에 존재해야함으로 전자 사용                
        // 오브젝트 변경 DropDown -> Weaupon으로 변경 2012-09-01
        obj.transform.SendMessage("RMSDefenseTowerDie", SendMessageOptions.DontRequireReceiver);
    }

    void RMADefenseTowerDieSound(int soundID)
    {
        obj.transform.SendMessage("RMSDefenseTowerDieSound", soundID, SendMessageOptions.DontRequireReceiver);
    }
}
