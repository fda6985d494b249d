using UnityEngine;

//-------------------------------------------------------------
/// <summary>
/// NGC System
/// </summary>
public class NGCSystem {

    /// <summary>
    /// 프로세서 개수에 따른 하드웨어 사양을 리턴한다.
    /// </summary>
    static public DefineSystem.NGC_HW_QUALITY GetDefaultHardwareQuality() {

        if (SystemInfo.processorCount <= 2) {
            return DefineSystem.NGC_HW_QUALITY.LOW;
        }

        return DefineSystem.NGC_HW_QUALITY.MIDDLE;
    }
}
