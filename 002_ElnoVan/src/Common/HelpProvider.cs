using ElnoVan.Common;
using System;
using System.Linq;




namespace ElnoVan.Common
{
    /// <summary>
    /// Provides access to EDAdmin's Help file.
    /// </summary>
    static class HelpProvider
    {
        private const string HELPFILENAME = "edadminhelp.chm";
        /// <summary>
        /// Gets whether this object can use the Help file.
        /// </summary>
        public static bool CanDisplayHelp
        {
            get
            {
                // True only when a localized path for the help file is returned; a null or empty
                // path disables help.
                return Argument.IsNotNullOrEmpty(GetHelpFile());
            }
        }

        /// <summary>
        /// Gives the local Help file
        /// </summary>
        /// <returns></returns>
        public static string GetHelpFile()
        {
            return LocalizedHelper.GetLocalizedPath(HELPFILENAME);
        }

        /// <summary>
        /// Indicates the Help file's name.
        /// </summary>
        /// <returns>CHM file's name</returns>
        public static string GetHelpFileName()
        {
            return HELPFILENAME;
        }
    }

    /// <summary>
    /// Utility class of IP Address
    /// </summary>
    internal class IpAddressUtility
    {
        /// <summary>
        /// check the valid of IP address（Check format and valid）is ipv4
        /// <para>format </para>
        /// <para>unicast address</para>
        /// <para>NOT all 0 or all 1</para>
        /// <para>NOT Loopback address（127.*.*.*）</para>
        /// <para>NOT The Zero Address（0.*.*.*）</para>
        /// <para>NOT Multicast addess （224.*.*.* ～ 239.*.*.*）</para>
        /// </summary>
        /// <param name="strIpAddr">IP address</param>
        /// <returns>Valid：true / Invalid：false</returns>
        public static bool IsValidIpAddress(string strIpAddr)
        {
            bool isValid = false;
            if (string.IsNullOrEmpty(strIpAddr) == false)
            {
                int iPLength = strIpAddr.Length;
                const int minIPAddressLength = 7;
                const int maxIPAddressLength = 15;
                if (iPLength >= minIPAddressLength && iPLength <= maxIPAddressLength)
                {
                    if (System.Text.RegularExpressions.Regex.IsMatch(strIpAddr, "^(([0-9]?[0-9]|[0-1][0-9]{2}|2[0-4][0-9]|25[0-5])\\.){3}([0-9]?[0-9]|[0-1][0-9]{2}|2[0-4][0-9]|25[0-5])$"))
                    {
                        strIpAddr = IpAddressUtility.ToZeroSuppressedIpAddr(strIpAddr);
                        System.Net.IPAddress dummy;
                        if (System.Net.IPAddress.TryParse(strIpAddr, out dummy))
                        {
                            uint uIpAddress = IpAddressUtility.StrIpAddrToUint32(strIpAddr);
                            const uint UNICAST_MIN = 0x01000000;
                            const uint LOOPBACK_NETWORK = 127;
                            const uint CLASSACD_ADDR_START = 224;
                            if (uIpAddress != uint.MinValue && uIpAddress != uint.MaxValue)
                            {
                                if (uIpAddress >> 24 != LOOPBACK_NETWORK)
                                {
                                    if (UNICAST_MIN <= uIpAddress && uIpAddress < CLASSACD_ADDR_START << 24)
                                    {
                                        isValid = true;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return isValid;
        }

        /// <summary>
        /// check the valid of Hostname address（Applicable within 255 bytes ASCII code）is fqdn
        /// <para> acceptable characters: alphanumerics, '-' and '_' (not at the start or end of a label) </para>
        /// <para> each label is 63 characters or less </para>
        /// </summary>
        /// <param name="hostname"> Host name </param>
        /// <returns>Valid：true / Invalid：false</returns>
        public static bool IsValidHostname(string hostname)
        {
            const int MAX_HOST_NAME_LEN = 63;
            bool isValid = false;
            if (!String.IsNullOrEmpty(hostname) && hostname.Length <= 255)
            {
                // The pattern limits labels to 63 characters and forbids '-' or '_' at a label's
                // edge; the loop below repeats the length check.
                if (System.Text.RegularExpressions.Regex.IsMatch(hostname, "^(([a-zA-Z0-9]|[0-9a-zA-Z][a-zA-Z0-9\\-_]{0,61}[a-zA-Z0-9])\\.)*([A-Za-z0-9]|[A-Za-z0-9][A-Za-z0-9\\-_]{0,61}[A-Za-z0-9])$"))
                {
                    // ラベルが63文字以下かのチェックを行う
                    int start = 0;
                    // Walks label by label only while the remaining text is longer than 63; a
                    // shorter remainder needs no split.
                    while (hostname.Length - start > MAX_HOST_NAME_LEN)
                    {
                        int dotPosition = hostname.IndexOf('.', start);
                        // ドットがない場合、ループを抜ける
                        // ※残りの長さのチェックは最後にある
                        if (dotPosition == -1)
                            break;

                        // 63文字以下チェック
                        if (dotPosition - start > MAX_HOST_NAME_LEN)
                            break;

                        // 今回判定した文字列の次から判定を始める
                        start = dotPosition + 1;
                    }
                    // Passes when the last unchecked stretch is 63 characters or fewer; an early
                    // break on an overlong label leaves this false.
                    if (hostname.Length - start <= MAX_HOST_NAME_LEN)
                    {
                        isValid = true;
                    }
                }
            }

            return isValid;
        }

        /// <summary>
        /// check the valid of subnet mask address（Check format and valid）is ipv4
        /// <para>format</para>
        /// <para>NOT all 0 or all 1</para>
        /// <para>NOT 255.255.255. 254 (11111111.11111111.11111111.11111110)</para>        
        /// <para>Following the widths of consecutive "1s" of 32-bit in length</para>        
        /// </summary> 
        /// <param name="strSubnet">Subnet mask</param>
        /// <returns>Valid：true / Invalid：false</returns>
        public static bool IsValidSubnetMask(string strSubnet)
        {
            bool isValid = false;
            if (string.IsNullOrEmpty(strSubnet) == false)
            {
                // Unlike IsValidIpAddress there is no separate length check; the pattern alone
                // bounds the input.
                if (System.Text.RegularExpressions.Regex.IsMatch(strSubnet, "^(([0-9]?[0-9]|[0-1][0-9]{2}|2[0-4][0-9]|25[0-5])\\.){3}([0-9]?[0-9]|[0-1][0-9]{2}|2[0-4][0-9]|25[0-5])$"))
                {
                    strSubnet = IpAddressUtility.ToZeroSuppressedIpAddr(strSubnet);
                    System.Net.IPAddress dummy;
                    if (System.Net.IPAddress.TryParse(strSubnet, out dummy))
                    {
                        uint uSubnet = IpAddressUtility.StrIpAddrToUint32(strSubnet);
                        const uint SUBNET_31BIT = 0xFFFFFFFE;
                        if (uSubnet != uint.MinValue && uSubnet != uint.MaxValue)
                        {
                            if (uSubnet != SUBNET_31BIT)
                            {
                                // Scans from the lowest bit: zeros first, then ones; a zero after
                                // the first one sets isOne back to true and fails the mask.
                                bool isOne = true;
                                for (int i = 0; i < 32; i++)
                                {
                                    if (isOne)
                                    {
                                        // With i = 31, 1 << i is negative as an int, but the AND
                                        // still tests the top bit because the value widens to
                                        // long.
                                        if ((uSubnet & (1 << i)) != 0)
                                        {
                                            isOne = false;
                                        }
                                    }
                                    else
                                    {
                                        if ((uSubnet & (1 << i)) == 0)
                                        {
                                            isOne = true;
                                            break;
                                        }
                                    }
                                }
                                if (isOne == false)
                                {
                                    isValid = true;
                                }
                            }
                        }
                    }
                }
            }
            return isValid;
        }

        /// <summary>
        /// Format it in the 0-suppressed IP address
        /// </summary>
        /// <param name="strRawIpAddr"></param>
        /// <returns>Format valid：Format result / Format Invalid：0.0.0.0</returns>
        public static string ToZeroSuppressedIpAddr(string strRawIpAddr)
        {
            string strRet = "0.0.0.0";
            if (string.IsNullOrEmpty(strRawIpAddr) == false)
            {
                if (System.Text.RegularExpressions.Regex.IsMatch(strRawIpAddr, "^(([0-9]?[0-9]|[0-1][0-9]{2}|2[0-4][0-9]|25[0-5])\\.){3}([0-9]?[0-9]|[0-1][0-9]{2}|2[0-4][0-9]|25[0-5])$"))
                {
                    var bytes = strRawIpAddr.Split('.').Select(t => byte.Parse(t));
                    // The pattern already guarantees four parts, so this count check always holds
                    // for matched input.
                    int numOfData = bytes.Count();
                    if (numOfData == 4)
                    {
                        var ipAddr = new System.Net.IPAddress(bytes.ToArray());
                        strRet = ipAddr.ToString();
                    }
                }
            }
            return strRet;
        }

        /// <summary>
        /// Change it to uint in the order of A , B, C , D , For IP address or Subnet mask 
        /// </summary>
        /// <param name="strIpAddr">IP address or Subnet mask</param>
        /// <returns> Format valid：Format result / Format Invalid：0 </returns>
        public static uint StrIpAddrToUint32(string strIpAddr)
        {
            strIpAddr = IpAddressUtility.ToZeroSuppressedIpAddr(strIpAddr);
            byte[] dummy = System.Net.IPAddress.Parse(strIpAddr).GetAddressBytes();
            // GetAddressBytes is in network order; reversing on little-endian hosts makes ToUInt32
            // read the first octet as the high byte.
            if (BitConverter.IsLittleEndian)
            {
                Array.Reverse(dummy);
            }
            return BitConverter.ToUInt32(dummy, 0);
        }

        /// <summary>
        /// Judgment whether Broadcast.
        /// <para>IP address AND "NOT" subnet mask = all 1.</para>
        /// </summary>
        /// <param name="strIpAddr">IP address for check</param>
        /// <param name="list">network interface list.</param>
        /// <returns>Broadcast:true / Differ:false</returns>
        public static bool IsBroadcastAddress(string strIpAddr, System.Net.NetworkInformation.NetworkInterface[] list = null)
        {
            // An invalid address becomes 0 here, which can never satisfy the all-ones test below.
            uint u15 = IpAddressUtility.StrIpAddrToUint32(strIpAddr);
            bool ret = false;
            if (list == null)
            {
                list = System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces();
            }
            try
            {
                foreach (var n in list)
                {
                    foreach (var ip in n.GetIPProperties().UnicastAddresses)
                    {
                        if (ip.Address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                        {
                            uint u2 = IpAddressUtility.StrIpAddrToUint32(ip.Address.ToString());
                            uint u3 = IpAddressUtility.StrIpAddrToUint32(ip.IPv4Mask.ToString());
                            uint u45 = u2 & u3;
                            uint u1 = u15 & u3;
                            if ((u45 == u1) && ((u15 | u3) == uint.MaxValue))
                            {
                                // == Broadcast.
                                ret = true;
                                return ret;
                            }
                        }
                    }
                }
            }
            catch { }
            return ret;
        }
    }
}
