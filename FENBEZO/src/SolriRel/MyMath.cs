/*
 * Math helpers of the framework: rounding (half away from zero), float comparison, angles between
 * directions and look rotations (Unity's left-handed axes: a positive angle about Y turns forward
 * towards right), elapsed time as "mm:ss", and an in-place shuffle.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace SolriRel
{
    public class MyMath
    {
        const float EQUAL_TOLERANCE = 0.00001f;

        /// <summary>
        /// 반올림: digits_ 자리까지, .5는 0에서 먼 쪽으로 (2.5 -> 3, -2.5 -> -3).
        /// </summary>
        public static double Rounding(double value_, int digits_)
        {
            return Math.Round(value_, digits_, MidpointRounding.AwayFromZero);
        }

        public static bool IsEqual(float a_, float b_)
        {
            return Math.Abs(a_ - b_) <= EQUAL_TOLERANCE;
        }

        /// <summary>
        /// Signed angle (degrees, -180..180) about Y that turns from_ onto to_ on the XZ plane;
        /// transform.Rotate(Vector3.up, angle) applied to from_ gives to_.
        /// </summary>
        public static float GetAngleYFromDirectionToDirection(Vector3 from_, Vector3 to_)
        {
            float cross = from_.z * to_.x - from_.x * to_.z;
            float dot = from_.x * to_.x + from_.z * to_.z;
            return (float)(Math.Atan2(cross, dot) * 180.0 / Math.PI);
        }

        /// <summary>
        /// Signed angle (degrees, -180..180) about Z that turns from_ onto to_ on the XY plane;
        /// Quaternion.Euler(0, 0, angle) applied to from_ gives to_.
        /// </summary>
        public static float GetAngleZFromDirectionToDirection(Vector3 from_, Vector3 to_)
        {
            float cross = from_.x * to_.y - from_.y * to_.x;
            float dot = from_.x * to_.x + from_.y * to_.y;
            return (float)(Math.Atan2(cross, dot) * 180.0 / Math.PI);
        }

        /// <summary>
        /// Unsigned angle (degrees, 0..180) between src_'s forward and the direction to target_.
        /// </summary>
        public static float GetAngleFromObjectLookToOjbect(Transform src_, Transform target_)
        {
            Vector3 dir = target_.position - src_.position;
            return AngleBetween(src_.forward, dir);
        }

        /// <summary>
        /// Same as GetAngleFromObjectLookToOjbect with heights ignored.
        /// </summary>
        public static float GetAngleFromObjectLookToOjbectWithoutY(Transform src_, Transform target_)
        {
            Vector3 forward = src_.forward;
            Vector3 dir = target_.position - src_.position;
            forward.y = 0.0f;
            dir.y = 0.0f;
            return AngleBetween(forward, dir);
        }

        /// <summary>
        /// Which side of me_ (seen along its forward) target_ is on.
        /// </summary>
        public static Direction.Direction GetDirectionOnMe(GameObject me_, GameObject target_)
        {
            Vector3 dir = target_.transform.position - me_.transform.position;
            if (GetAngleYFromDirectionToDirection(me_.transform.forward, dir) < 0.0f)
                return Direction.Direction.LEFT;
            return Direction.Direction.RIGHT;
        }

        /// <summary>
        /// Rotation about Y that looks from from_ towards to_ on the XZ plane; from_'s own rotation
        /// when both stand on the same spot.
        /// </summary>
        public static Quaternion GetLookQuaternionFromObjectToOjbect(Transform from_, Transform to_)
        {
            Vector3 dir = to_.position - from_.position;
            dir.y = 0.0f;
            if (dir.x == 0.0f && dir.z == 0.0f)
                return from_.rotation;
            return Quaternion.Euler(0.0f, GetAngleYFromDirectionToDirection(Vector3.forward, dir), 0.0f);
        }

        /// <summary>
        /// Rotation about Y for a screen direction (x right, y up = forward) seen from a view turned
        /// viewAngle_ degrees about Y.
        /// </summary>
        public static Quaternion GetLookQuaternionByDirection(Vector2 direction_, float viewAngle_)
        {
            float angle = (float)(Math.Atan2(direction_.x, direction_.y) * 180.0 / Math.PI);
            return Quaternion.Euler(0.0f, angle + viewAngle_, 0.0f);
        }

        /// <summary>
        /// "mm:ss" (minutes not wrapped at an hour).
        /// </summary>
        public static string GetElapsedTimeToStringToExceptHour(float seconds_)
        {
            if (seconds_ < 0.0f)
                seconds_ = 0.0f;
            int total = (int)seconds_;
            return string.Format("{0:00}:{1:00}", total / 60, total % 60);
        }

        public static string GetElapsedTimeToStringToExceptHour(TimeSpan time_)
        {
            return GetElapsedTimeToStringToExceptHour((float)time_.TotalSeconds);
        }

        public static void Shuffle<T>(List<T> list_)
        {
            for (int i = list_.Count - 1; i > 0; i--)
            {
                int j = UnityEngine.Random.Range(0, i + 1);
                T tmp = list_[i];
                list_[i] = list_[j];
                list_[j] = tmp;
            }
        }

        private static float AngleBetween(Vector3 a_, Vector3 b_)
        {
            double lenA = Math.Sqrt(a_.x * a_.x + a_.y * a_.y + a_.z * a_.z);
            double lenB = Math.Sqrt(b_.x * b_.x + b_.y * b_.y + b_.z * b_.z);
            if (lenA < 1e-6 || lenB < 1e-6)
                return 0.0f;
            double cos = (a_.x * b_.x + a_.y * b_.y + a_.z * b_.z) / (lenA * lenB);
            if (cos > 1.0) cos = 1.0;
            if (cos < -1.0) cos = -1.0;
            return (float)(Math.Acos(cos) * 180.0 / Math.PI);
        }
    }
}
