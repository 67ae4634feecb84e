/*
 * Turns a device record into a resolved IP address string. One overload resolves the device's own
 * HostName property. The other first fetches the device's "DNS" attribute from the database
 * through GetHostName and also returns that name. Each failure (a null device, no host name, a
 * lookup exception or no address) ends in string.Empty rather than an exception.
 */
using System.Collections.Generic;
using System.Net;

using Mivolix.Core;

using Mivolix.DeviceAdmin.Agent.DbAccess;
using Mivolix.DeviceAdmin.Agent.Entity;

namespace Mivolix.DeviceAdmin.Agent.Utils
{
    /// <summary>
    /// DBアクセスをするデバイス情報のUtilityクラス
    /// </summary>
    static public class DatabaseDeviceInfoUtility
    {
        /// <summary>
        /// デバイス情報からIPアドレスを取得する
        /// </summary>
        /// <param name="device">デバイス情報</param>
        /// <returns>IPアドレス（ただしDNSのホスト名しかない場合は名前解決した結果）</returns>
        static public string GetIPAddressFromHostName(Device device)
        {
            IPAddress ip = null;

            if (device == null)
            {
                return string.Empty;
            }

            // This overload uses the HostName already on the entity and makes no database call.
            string hostName = device.HostName;

            // DNSの名前解決
            if (!string.IsNullOrEmpty(hostName))
            {
                try
                {
                    // Any exception from IPHelper.GetIPAddressForDNS is swallowed and reported as
                    // an empty string.
                    ip = IPHelper.GetIPAddressForDNS(hostName);
                }
                catch
                {
                    // ホスト名からIPアドレスの解決ができなかった場合は無視する。
                    return string.Empty;
                }
            }
            // 設定の限り無いはず
            if (ip == null)
            {
                // An empty host name skips resolution, so ip stays null and this path also returns
                // an empty string.
                return string.Empty;
            }
            return ip.ToString();
        }

        /// <summary>
        /// デバイス情報からIPアドレスを取得する
        /// </summary>
        /// <param name="device">デバイス情報</param>
        /// <param name="hostName">ホスト名（DNSのホスト名）</param>
        /// <returns>IPアドレス（ただしDNSのホスト名しかない場合は名前解決した結果）</returns>
        static public string GetIPAddressFromHostName(Device device, out string hostName)
        {
            IPAddress ip = null;
            hostName = string.Empty;

            if (device == null)
            {
                return string.Empty;
            }

            // hostName is filled before resolution, so callers still see the name that was tried
            // when the lookup fails.
            hostName = GetHostName(device);

            // DNSの名前解決
            if (!string.IsNullOrEmpty(hostName))
            {
                try
                {
                    ip = IPHelper.GetIPAddressForDNS(hostName);
                }
                catch
                {
                    // ホスト名からIPアドレスの解決ができなかった場合は無視する。
                    return string.Empty;
                }
            }
            // 設定の限り無いはず
            if (ip == null)
            {
                return string.Empty;
            }
            return ip.ToString();
        }

        /// <summary>
        /// DNSのホスト名を取得する。
        /// </summary>
        /// <param name="device">デバイス情報</param>
        /// <returns>DNSのホスト名</returns>
        static public string GetHostName(Device device)
        {
            // Devices without a positive Id are not looked up.
            if (device == null || device.Id <= 0)
            {
                return string.Empty;
            }

            string hostName = string.Empty;
            // devices_attribute のホスト名情報、デバイス名を取得する
            var deviceDataSetList = DBAccessProcedure.GetDeviceDataSet(new List<long> { device.Id });
            // Exactly one data set must come back for the single requested Id; zero or several are
            // treated as having no host name.
            if (deviceDataSetList == null || deviceDataSetList.Count != 1)
            {
                return string.Empty;
            }

            foreach (var deviceInfo in deviceDataSetList[0].DeviceInfoList)
            {
                // The first "DNS" item wins, and a null or empty value is normalized to
                // string.Empty.
                if (deviceInfo.ItemName == "DNS")
                {
                    hostName = string.IsNullOrEmpty(deviceInfo.ItemValue) ? string.Empty : deviceInfo.ItemValue;
                    break;
                }
            }
            return hostName;
        }

    }
}
