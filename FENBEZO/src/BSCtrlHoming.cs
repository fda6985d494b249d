/*
 * Turns the character toward a nearby monster during the two general attack animations. SetHoming
 * picks the nearest monster within homingData.distance and accepts it only if it lies within
 * angleRange of the character's facing. It then fixes a signed turn rate from which side the
 * monster is on. Update rotates by that rate each frame and copies the result into the control's
 * TargetQuat until the remaining angle is at most stopAngle, then EndHoming clears the state.
 * Initialize must come first, because both methods read controlData and the character.
 */
using UnityEngine;

using static DefineGamePlay;
using SolriRel;

public class BSCtrlHoming
{
    //================================
    // Member Variables
    //================================

    private GameObject        targetObjForHoming;
    private float             destHomingAngle    = 0.0f;
    /// <summary>
    /// Degrees per second, with the sign giving the turn side; negative turns left.
    /// </summary>
    private float             homingAnglePerSec  = 0.0f;
    private bool              isHoming  = false;
    private BSControl         control;
    private BSControlData     controlData;
    private ComBSCharacter    bSCharacter;

    //================================
    // Init / Destroy Function
    //================================
    public BSCtrlHoming()
    {
        
    }

    public bool Initialize(BSControl control, BSControlData controlData, ComBSCharacter bSCharacter)
    {
        this.control = control;
        this.controlData = controlData;
        this.bSCharacter = bSCharacter;

        return true;
    }

    //================================
    // Other Function
    //================================
    public void Update()
    {
        if(isHoming == true && this.targetObjForHoming != null)
        {
            float angle = MyMath.GetAngleFromObjectLookToOjbectWithoutY(bSCharacter.transform, this.targetObjForHoming.transform);
            // Example: with stopAngle 5 and a remaining 20 degrees, turning continues. At 360 per
            // second and deltaTime 0.02 this frame turns 7.2 degrees.
            if(angle > controlData.homingData.stopAngle)
            {
                float value = homingAnglePerSec * Time.deltaTime;

                bSCharacter.gameObject.transform.Rotate(0.0f, value, 0.0f, Space.World);
                // Keeps the control's TargetQuat equal to the rotation just applied.
                control.TargetQuat = bSCharacter.gameObject.transform.rotation;
            }
            else
            {
                EndHoming();

            }


        }
    }


    public void SetHoming(ANIMATION_PLAYER_ID aniID)
    {
        if(aniID == ANIMATION_PLAYER_ID.ATTACK_GEN_1
        || aniID == ANIMATION_PLAYER_ID.ATTACK_GEN_2)
        {
            GameObject obj = BSUtilGamePlay.FindNearestMonster(bSCharacter, controlData.homingData.distance);
            if(obj != null)
            {
                float angle = MyMath.GetAngleFromObjectLookToOjbectWithoutY(bSCharacter.transform, obj.transform);
                if(angle <= controlData.homingData.angleRange)
                {
                    bool isLeft;
                    if (MyMath.GetDirectionOnMe(bSCharacter.gameObject, obj) == Direction.Direction.LEFT)
                    {
                        isLeft = true;
                    }
                    else
                    {
                        isLeft  = false;
                    }

                    homingAnglePerSec = controlData.homingData.angleSpeedPerSec;
                    targetObjForHoming = obj;
                    isHoming = true;

                    if(isLeft)
                    {
                        // Negative because a positive world-Y rotation turns to the right.
                        homingAnglePerSec *= -1.0f;
                    }
                }
            }
        }
        else
        {
            // Any other animation ID cancels homing in progress.
            EndHoming();
        }
    }
    public void EndHoming()
    {
        isHoming = false;
        targetObjForHoming = null;
    }
}
