using System;
using System.Collections.Generic;
using System.Net.NetworkInformation;

namespace MobileLiteConfig {
    /// <summary>
    /// This machine's adapter MACs in PhysicalAddress.ToString() form (12 hex digits), the form
    /// Form1 saves as interface_mac and puts at the end of p2p_id. Adapters without a 6-byte
    /// address, such as loopback, are skipped.
    /// </summary>
    static class NetInfo {
        static List<string> mac_list() {
            List<string> macs = new List<string>();
            foreach (NetworkInterface adapter in NetworkInterface.GetAllNetworkInterfaces()) {
                PhysicalAddress address = adapter.GetPhysicalAddress();
                if (address != null && address.GetAddressBytes().Length == 6) {
                    macs.Add(address.ToString());
                }
            }
            return macs;
        }

        /// <summary>Returns the MAC of the adapter at index, "" when there is none.</summary>
        public static string nai_get_mac_addr(int index) {
            List<string> macs = mac_list();
            return (index < macs.Count) ? macs[index] : "";
        }

        /// <summary>Returns 1 when an adapter of this machine has that MAC (any case), else 0.</summary>
        public static int nai_is_mac_exist(string mac) {
            foreach (string m in mac_list()) {
                if (string.Equals(m, mac, StringComparison.OrdinalIgnoreCase)) {
                    return 1;
                }
            }
            return 0;
        }
    }
}
