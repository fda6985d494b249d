/*
 * Two static helpers: one compares IP address strings by value, the other turns a colour into six
 * hex digits.
 */
using UnityEngine;
using System;
using System.Net;
using System.Net.NetworkInformation;

namespace SolriRel
{
    public class FLUtilMisc
    {
        public static bool CompareIP(string strIP, string strIP2)
        {
            // IPAddress.Parse throws on null or unparsable text, so both strings must be valid
            // IPv4 or IPv6 addresses.
            System.Net.IPAddress address = System.Net.IPAddress.Parse(strIP);
            System.Net.IPAddress address2 = System.Net.IPAddress.Parse(strIP2);
            return address.Equals(address2);
        }

        public static string GetRGBHexFromColor(Color color)
        {
            // Channels are scaled and truncated, not rounded: r 0.5 gives 127, written as 7F.
            // Alpha is dropped.
            return string.Format("{0:X2}{1:X2}{2:X2}", (int)(color.r * 255), (int)(color.g * 255), (int)(color.b * 255));
        }
    }
}
