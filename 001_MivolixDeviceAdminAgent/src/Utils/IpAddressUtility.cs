/*
 * Normalizes and validates dotted IPv4 strings. ToZeroSuppressedIpAddr strips leading zeros or
 * falls back to 0.0.0.0. StrIpAddrToUint32 turns the normalized text into a number whose top byte
 * is the first octet. IsValidIpAddress combines both to accept only ordinary unicast host
 * addresses.
 */
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;

namespace Mivolix.DeviceAdmin.Agent.Utils
{
    public class IpAddressUtility
    {
        // IPアドレス未設定フラグ
        public const string IP_NOT_SET_FLAG = "NotSet";

        /// <summary>
        /// Ipアドレスの開始部分をゼロサプレスする
        /// </summary>
        /// <param name="strRawIpAddr"></param>
        /// <returns></returns>
        public static string ToZeroSuppressedIpAddr(string strRawIpAddr)
        {
            string strDefault = "0.0.0.0";
            System.Net.IPAddress wkIpAddr;

            if (string.IsNullOrEmpty(strRawIpAddr))
                return strDefault;

            if (!Regex.IsMatch(strRawIpAddr,
                               @"^(([0-9]?[0-9]|[0-1][0-9]{2}|2[0-4][0-9]|25[0-5])\.){3}" +
                               "([0-9]?[0-9]|[0-1][0-9]{2}|2[0-4][0-9]|25[0-5])$"))
                return strDefault;

            var octetStrs = strRawIpAddr.Split('.').Select(t => byte.Parse(t));

            if (octetStrs.Count() != 4)
                return strDefault;

            wkIpAddr = new IPAddress(octetStrs.ToArray());
            return wkIpAddr.ToString();
        }

        /// <summary>
        /// IPをUnit32に変換
        /// </summary>
        /// <param name="strIpAddr"></param>
        /// <returns></returns>
        public static uint StrIpAddrToUint32(string strIpAddr)
        {
            //文字列IPアドレスをuintに変換
            strIpAddr = IpAddressUtility.ToZeroSuppressedIpAddr(strIpAddr);
            System.Net.IPAddress wkIpAddr;
            wkIpAddr = System.Net.IPAddress.Parse(strIpAddr);

            //リトルエンディアンの場合はバイト配列の順序が逆順になるため、ネットワークバイトオーダーに反転する
            byte[] wkBuf = wkIpAddr.GetAddressBytes();
            if (System.BitConverter.IsLittleEndian)
                System.Array.Reverse(wkBuf);
            return System.BitConverter.ToUInt32(wkBuf, 0);
        }

        /// <summary>
        /// IPアドレスの入力部
        /// </summary>
        /// <param name="strIpAddr"></param>
        /// <returns></returns>
        public static bool IsValidIpAddress(string strIpAddr)
        {
            bool retvalue = false;

            if (string.IsNullOrEmpty(strIpAddr))
                return retvalue;

            //最小入力が0.0.0.0（7文字）、最大入力255.255.255.255（15文字）
            if (strIpAddr.Length < 7 || strIpAddr.Length > 15)
                return retvalue;

            //0～255の数値のみで構成されているか
            if (!Regex.IsMatch(strIpAddr,
                     @"^(([0-9]?[0-9]|[0-1][0-9]{2}|2[0-4][0-9]|25[0-5])\.){3}" +
                     "([0-9]?[0-9]|[0-1][0-9]{2}|2[0-4][0-9]|25[0-5])$"))
                return retvalue;

            //先頭のゼロを除いた標準IPアドレス文字列に編集する
            strIpAddr = ToZeroSuppressedIpAddr(strIpAddr);
            if (!IPAddress.TryParse(strIpAddr, out IPAddress objAddr))
                return retvalue;

            //ブロードキャストアドレスか
            //Uint32に変換
            uint uint32IpAddr = StrIpAddrToUint32(strIpAddr);
            if (uint32IpAddr == 0 || uint32IpAddr == 0xFFFFFFFF)
                return retvalue;

            //ループバックか
            if (uint32IpAddr >> 24 == 127)
                return retvalue;

            //無効アドレス（0.x.x.x）か
            if (uint32IpAddr >> 24 == 0)
                return retvalue;

            //クラスD（マルチキャスト）、クラスEか
            if (uint32IpAddr >> 24 >= 224)
                return retvalue;

            retvalue = true;
            return retvalue;
        }
    }
}
