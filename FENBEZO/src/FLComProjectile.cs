using UnityEngine;
using SolriRel;

/// <summary>
/// 투사체 이동. FLComEffectProcessPt 가 초기화하면 대상(대상 위치 + 높이 보정 targetMidPoint)을 향해 speed 로 날아간다.
/// 맞았을 때의 처리는 충돌(FLProjectileCollideProcess)에서 하고, lifeTime 이 지나도록 맞지 않으면 이펙트를 지운다.
/// </summary>
[AddComponentMenu("SolriRel/Effect/FLComProjectile")]
public class FLComProjectile : MonoBehaviour
{
    public float speed = 10.0f;         // 초당 이동 거리
    public float lifeTime = 5.0f;       // 최대 비행 시간

    GameObject targetGO;
    float targetMidPoint;
    FLComEffectProcess effectProcess;

    Vector3 direction = Vector3.forward;
    float curTime = 0.0f;
    bool isInit = false;

    public void Initialize(GameObject srcGO, GameObject targetGO, float targetMidPoint, FLComEffectProcess effectProcess)
    {
        this.targetGO = targetGO;
        this.targetMidPoint = targetMidPoint;
        this.effectProcess = effectProcess;

        curTime = 0.0f;
        direction = transform.forward;

        if (targetGO != null)
        {
            Vector3 dir = GetTargetPos() - transform.position;
            if (dir.sqrMagnitude > 0.0f)
            {
                direction = dir.normalized;
            }
        }

        isInit = true;
    }

    Vector3 GetTargetPos()
    {
        return targetGO.transform.position + new Vector3(0.0f, targetMidPoint, 0.0f);
    }

    void Update()
    {
        if (!isInit)
        {
            return;
        }

        curTime += Time.deltaTime;
        if (curTime >= lifeTime)
        {
            isInit = false;

            if (effectProcess != null)
            {
                effectProcess.Destory();
            }
            else
            {
                Object.Destroy(gameObject);
            }
            return;
        }

        float moveDist = speed * Time.deltaTime;

        // 대상을 계속 따라간다
        if (targetGO != null)
        {
            Vector3 dir = GetTargetPos() - transform.position;
            float dist = dir.magnitude;

            if (dist > 0.0f)
            {
                direction = dir / dist;
            }

            // 지나치지 않도록
            if (moveDist > dist)
            {
                moveDist = dist;
            }
        }

        transform.position += direction * moveDist;
        transform.rotation = Quaternion.LookRotation(direction);
    }
}
