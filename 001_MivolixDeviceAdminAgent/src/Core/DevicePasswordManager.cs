/*
 * Registers devices by MAC address in the device-parameter table through a lazily created
 * singleton. SetPassword normalises its input with GetMAC and hands the result to
 * SetDevicePasswordByMacAddress with an empty password. That method first looks the MAC up and
 * returns false if a row already exists, then writes a new row with Use set to 1. Database calls
 * are serialised on a shared static lock, taken separately for the lookup and for the write.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

using log4net;

using Mivolix.DeviceAdmin.Agent.Entity;
using Mivolix.DeviceAdmin.Agent.DbAccess;

namespace Mivolix.DeviceAdmin.Agent.Core
{
    /// <summary>
    /// デバイスパスワードの設定・取得を行います。
    /// </summary>
    public class DevicePasswordManager
    {
		#region constant

		/// <summary>MAC Address 形式</summary>
		private const string MAC_FORMAT = @"([0-9a-fA-F][0-9a-fA-F]:){5}([0-9a-fA-F][0-9a-fA-F])";
		/// <summary>MACアドレスの長さ</summary>
		private const int MACADDR_LENGTH = 12;
		/// <summary>USBデバイス(MAC) 接頭語</summary>
		private const string USBDEVICE_MACSTRING = "USB_MAC_";
		/// <summary>USB接続のデバイスはMACアドレスが取得できないため、識別名として固定文字列を付与する</summary>
		private const string USBDEVICE_PREFIX = "USB_";
		#endregion
		#region member var

		/// <summary>単一のインスタンス保持</summary>
		private static DevicePasswordManager m_Instance = null;

		/// <summary>ロックオブジェクト</summary>
		private static object m_Lock = new object();

		/// <summary>ロックオブジェクト(DBアクセス用)</summary>
		private static object m_DBAccessLock = new object();
		#endregion
		#region member var(static readonly)

		/// <summary>ロガー</summary>
		private static readonly ILog logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
		#endregion

		/// <summary>
		/// コンストラクタ
		/// </summary>
		private DevicePasswordManager ()
		{}

        /// <summary>
        /// インスタンスを取得します。
        /// </summary>
        /// <returns>インスタンス</returns>
        public static DevicePasswordManager GetInstance()
        {
            // Creation and return both happen under m_Lock, so concurrent first callers receive
            // the same object.
            lock (m_Lock) {
            	if (m_Instance == null)
            	{
                	m_Instance = new DevicePasswordManager();
            	}
            	return m_Instance;
            }
        }

		/// <summary>
        /// デバイスのパスワードを設定します。
        /// </summary>
		/// <param name="mac">MACアドレス</param>
		/// <returns>true:成功　false:失敗 </returns>
		public bool SetPassword(string mac)
		{
            // MACアドレスを取得する
            string macA = GetMAC(mac);
            // GetMAC returns an empty string for input it cannot turn into a MAC, such as USB
            // identifiers without a MAC, and that ends here as failure.
            if (string.IsNullOrEmpty(macA))
			{
				return false;
			}

            // DB登録を行う。Agent側では、登録してあるパスワードでの疎通確認はせず、パスワード未設定で登録する。
            if (!SetDevicePasswordByMacAddress(macA, string.Empty))
            {
                return false;
            }

			return true;
        }

		/// <summary>
		/// MACアドレスでデバイスパスワードを設定します
        /// </summary>
		/// <param name="macAddr">MACアドレス</param>
		/// <param name="password">デバイスパスワード</param>
		/// <returns></returns>
        public bool SetDevicePasswordByMacAddress(string macAddr, string password)
        {
            if (string.IsNullOrEmpty(macAddr))
            {
                return false;
            }

            // DB登録データ
            List<DeviceParam> deviceParamList = new List<DeviceParam>();
            // 取込区分(0:対象外、1:対象)
            int useUnit = 1;

            // デバイスパスワード設定情報の取得
            lock (m_DBAccessLock) {
            	List<DeviceParam> getDeviceParamList = DBAccessProcedure.GetDeviceParam(macAddr);
            	// 登録済みの場合は、登録しない
            	if (getDeviceParamList.Count != 0) {
					// An existing row for this MAC returns false, so a second call for the same
					// device registers nothing and reports failure.
					return false;
            	}
            }
            DeviceParam param = new DeviceParam();
            param.Mac = macAddr;
            param.Param = password;
            param.Use = useUnit;

            deviceParamList.Add(param);

            // 登録
            int result = 0;
            lock (m_DBAccessLock) {
            	result = DBAccessProcedure.DeleteInsertDeviceParam(deviceParamList);
            }
            // A result of 0 is treated as failure and logged at debug level; any non-zero value
            // counts as success.
            if (result == 0) {
				logger.DebugFormat("Failure to set device password. (MAC:{0})", macAddr);
				return false;
			}

            return true;
        }

        /// <summary>
        /// 渡された文字列から、MACアドレスを取得する
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private static string GetMAC(string str)
        {
            // Null or empty input yields an empty string, which callers treat as no MAC.
            if (string.IsNullOrEmpty(str))
            {
                return string.Empty;
            }

            // MACアドレスを抽出する
            if(str.Contains(USBDEVICE_MACSTRING))
            {
                // Checked before the plain USB_ prefix because USB_MAC_ also contains USB_. Remove
                // drops the first eight characters, assuming the marker starts the string; for
                // example, USB_MAC_001122AABBCC becomes 001122AABBCC.
                str = str.Remove(0, USBDEVICE_MACSTRING.Length);
            }
            else if (str.Contains(USBDEVICE_PREFIX))
            {
                // 上記以外の場合は対象外
                return string.Empty;
            }

            string ret = string.Empty;
            //  "XX:XX:XX:XX:XX:X"形式のMACAddress取得
            if (Regex.IsMatch(str, MAC_FORMAT))
            {
                // The pattern is not anchored, so any input containing a colon-separated MAC
                // matches and is returned whole, not just the matched part.
                ret = str;
            }
            // "XXXXXXXXXXXX"形式のMACAddress取得
            else if (str.Length == MACADDR_LENGTH)
            {
                // Twelve characters without separators are split into pairs, so 001122AABBCC
                // becomes 00:11:22:AA:BB:CC; other lengths fall through and return empty.
                ret = String.Format("{0}:{1}:{2}:{3}:{4}:{5}", str.Substring(0, 2), str.Substring(2, 2), str.Substring(4, 2), str.Substring(6, 2), str.Substring(8, 2), str.Substring(10, 2));
            }

            return ret;
        }
	}
}
