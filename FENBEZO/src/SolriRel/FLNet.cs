/*
 * Network helper: GetMacAddress returns the hardware address of the first working network
 * interface that is not a loopback one, as hex digits, or an empty string when there is none.
 */
using System;
using System.Net.NetworkInformation;

namespace SolriRel
{
    public class FLNet
    {
        public static string GetMacAddress()
        {
            try
            {
                foreach (NetworkInterface nic in NetworkInterface.GetAllNetworkInterfaces())
                {
                    if (nic.NetworkInterfaceType == NetworkInterfaceType.Loopback)
                        continue;
                    if (nic.OperationalStatus != OperationalStatus.Up)
                        continue;

                    string address = nic.GetPhysicalAddress().ToString();
                    if (string.IsNullOrEmpty(address) == false)
                        return address;
                }
            }
            catch (NetworkInformationException)
            {
            }

            return string.Empty;
        }
    }
}
