/*
 * Turns a ping value into one of three colored signal meters, choosing the color and bar count
 * from the PvP minPing and maxPing settings; higher latency shows fewer bars, from blue 6 down to
 * red 1.
 */
using UnityEngine;

public class NGCUIPvPLoadingLatency : MonoBehaviour
{
    public NGCUIPvPLoadingLatencyElem m_Red = null;
    public NGCUIPvPLoadingLatencyElem m_Green = null;
    public NGCUIPvPLoadingLatencyElem m_Blue = null;

    public void SetLatency(int latency)
    {
        if (latency >= NGCDataMgr.Instance.DataVar.pvp.maxPing)
        {
            this.m_Red.gameObject.SetActive(true);
            this.m_Green.gameObject.SetActive(false);
            this.m_Blue.gameObject.SetActive(false);

            this.m_Red.Show(1);
        }
        else if (latency <= NGCDataMgr.Instance.DataVar.pvp.minPing)
        {
            this.m_Red.gameObject.SetActive(false);
            this.m_Green.gameObject.SetActive(false);
            this.m_Blue.gameObject.SetActive(true);

            this.m_Blue.Show(6);
        }
        else
        {
            int MIN_PING = NGCDataMgr.Instance.DataVar.pvp.minPing;
            // Splits the min-to-max range into quarters, truncated to a whole number: with minPing
            // 50 and maxPing 250 each step is 50.
            float divisionVal = (int)((NGCDataMgr.Instance.DataVar.pvp.maxPing - NGCDataMgr.Instance.DataVar.pvp.minPing) * 0.25f);
            int currValue = latency - MIN_PING;
            // Counts whole steps above minPing: latency 120 gives 70/50 = 1 (blue, 5 bars), 180
            // gives 2 and 240 gives 3 (green, 4 and 3 bars).
            int caseValue = (int)(currValue / divisionVal);

            if (caseValue >= 4)
            {
                this.m_Red.gameObject.SetActive(true);
                this.m_Green.gameObject.SetActive(false);
                this.m_Blue.gameObject.SetActive(false);

                this.m_Red.Show(2);
            }
            else if (caseValue <= 1)
            {
                this.m_Red.gameObject.SetActive(false);
                this.m_Green.gameObject.SetActive(false);
                this.m_Blue.gameObject.SetActive(true);

                this.m_Blue.Show(5);
            }
            else
            {
                this.m_Red.gameObject.SetActive(false);
                this.m_Green.gameObject.SetActive(true);
                this.m_Blue.gameObject.SetActive(false);

                // Green covers caseValue 2 and 3 only, so it shows 4 or 3 bars.
                this.m_Green.Show(6 - caseValue);
            }
        }
    }
}
