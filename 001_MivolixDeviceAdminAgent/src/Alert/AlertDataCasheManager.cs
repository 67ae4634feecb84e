/*
 * Keeps a running, per-device, per-UTC-day tally of three scanner error counters (jam, double feed
 * and the protection counter) and raises each alert at most once per day when its tally reaches a
 * configured threshold. A caller passes fresh printer properties to a public SetPaper...AlertData
 * method. The private SetPaper...Alert then builds a new cache record, SetScanner...Count derives
 * its span from the previous record, and IsNotice... compares the span with the setting and sets
 * the noticed flag. The resulting isNoticeAlert is then handed to SetNWDevice... or
 * SetUSBDevice..., which strip device-reported entries for that code and add one synthesized entry
 * when due.
 */
using Mivolix.DeviceAdmin.Agent.DbAccess;
using Mivolix.DeviceAdmin.Agent.Entity;
using Mivolix.DeviceAdmin.Agent.Utils.Converter;
using Mivolix.PCC;
using Mivolix.PCC.Network;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace Mivolix.DeviceAdmin.Agent.Alert
{
    /// <summary>
    /// One process-wide instance is reached through Instance. Its three dictionaries, keyed by
    /// Device.Id, are the only state kept between polls, and each new counter reading is
    /// interpreted against the record left there by the previous poll.
    /// </summary>
    public class AlertDataCasheManager
    {
        /// <summary>
        /// A到Scan keyのスキャナジャム回数
        /// </summary>
        private const string KEY_SCNINPUT_JAM_ERC = "SCNINPUT_JAM_ERC";

        /// <summary>
        /// A到Scan keyの重送回数
        /// </summary>
        private const string KEY_SCNINPUT_DFD_ERC = "SCNINPUT_DFD_ERC";

        /// <summary>
        /// A到Scan keyの原稿保護回数
        /// </summary>
        private const string KEY_SCNINPUT_PPN_ERC = "SCNINPUT_PPN_ERC";

        /// <summary>
        /// Singleton
        /// </summary>
        private static volatile AlertDataCasheManager m_Instance;

        /// <summary>
        /// Lock用object
        /// </summary>
        private static object m_SyncRoot = new object();

        /// <summary>
        /// DeviceIdで対応する値を取得するDictionary
        /// </summary>
        private ConcurrentDictionary<long, PaperJamAlertDataCashe> m_PaperJamAlertDataCasheDict = new ConcurrentDictionary<long, PaperJamAlertDataCashe>();

        /// <summary>
        /// DeviceIdで対応する値を取得するDictionary
        /// </summary>
        private ConcurrentDictionary<long, PaperDoubleFeedAlertDataCashe> m_PaperDoubleFeedAlertDataCasheDict = new ConcurrentDictionary<long, PaperDoubleFeedAlertDataCashe>();

        /// <summary>
        /// DeviceIdで対応する値を取得するDictionary
        /// </summary>
        private ConcurrentDictionary<long, PaperProtectionAlertDataCashe> m_PaperProtectionAlertDataCasheDict = new ConcurrentDictionary<long, PaperProtectionAlertDataCashe>();

        /// <summary>
        /// Constructor
        /// </summary>
        private AlertDataCasheManager() { }

        /// <summary>
        /// Singletonパターンによるインスタンス化
        /// </summary>
        public static AlertDataCasheManager Instance
        {
            // Double-checked locking: the unlocked null test avoids taking the lock on every
            // access once the instance exists. The field is volatile so a thread reading it
            // outside the lock sees a fully constructed object.
            get
            {
                if (m_Instance == null)
                {
                    lock (m_SyncRoot)
                    {
                        // Re-checked inside the lock because another thread may have created the
                        // instance while this one waited. Without it two instances could exist,
                        // each with its own dictionaries, and cached counts would split between
                        // them.
                        if (m_Instance == null)
                        {
                            m_Instance = new AlertDataCasheManager();
                        }
                    }
                }
                return m_Instance;
            }
        }

        /// <summary>
        /// プリンタのペーパージャム回数を取得し、ScanAlertPublishTimeのPaperJamをキャッシング入れる
        /// </summary>
        /// <param name="device">デバイス情報</param>
        /// <param name="properties">プリンタのプロパティ</param>
        /// <param name="isNoticeAlert">スキャナアラート通知有無</param>
        /// <returns>true : キャッシング入る , false : 失敗</returns>
        public bool SetPaperJamAlertData(Device device, IList<IPrinterProperty> properties, ref bool isNoticeAlert)
        {
            if (device == null)
            {
                return false;
            }
            // A device with neither a MAC nor a serial number is rejected before any cache work,
            // so nothing is stored and isNoticeAlert keeps the value the caller passed in.
            if (string.IsNullOrEmpty(device.Mac) && string.IsNullOrEmpty(device.Sn))
            {
                return false;
            }

            // Parses the jam counter from the properties and replaces this device's jam record. On
            // false the stored record is left exactly as it was.
            bool resSetPaperJamAlert = SetPaperJamAlert(device, properties);

            if (resSetPaperJamAlert == true)
            {
                // Runs only after a successful update, so the threshold check sees the span just
                // stored. When the update fails, isNoticeAlert is not assigned and still holds the
                // caller's value.
                isNoticeAlert = IsNoticeJamAlert(device);
            }

            return resSetPaperJamAlert;
        }

        /// <summary>
        /// プリンタのペーパー重送回数を取得し、ScanAlertPublishTimeのPaperDoubleFeedをキャッシング入れる
        /// </summary>
        /// <param name="device">デバイス情報</param>
        /// <param name="properties">プリンタのプロパティ</param>
        /// <param name="isNoticeAlert">スキャナアラート通知有無</param>
        /// <returns>true : キャッシング入る , false : 失敗</returns>
        public bool SetPaperDoubleFeedAlertData(Device device, IList<IPrinterProperty> properties, ref bool isNoticeAlert)
        {
            if (device == null)
            {
                return false;
            }
            // Same validation as the jam method; a device lacking both identifiers returns false
            // with isNoticeAlert untouched.
            if (string.IsNullOrEmpty(device.Mac) && string.IsNullOrEmpty(device.Sn))
            {
                return false;
            }

            // Same flow as the jam path but on the double-feed dictionary; isNoticeAlert is
            // written only when this returns true.
            bool resSetPaperDoubleFeedAlert = SetPaperDoubleFeedAlert(device, properties);

            if (resSetPaperDoubleFeedAlert == true)
            {
                isNoticeAlert = IsNoticePaperDoubleFeedAlert(device);
            }

            return resSetPaperDoubleFeedAlert;
        }

        /// <summary>
        /// プリンタの原稿保護回数を取得し、ScanAlertPublishTimeのPaperProtectionをキャッシング入れる
        /// </summary>
        /// <param name="device">デバイス情報</param>
        /// <param name="properties">プリンタのプロパティ</param>
        /// <param name="isNoticeAlert">スキャナアラート通知有無</param>
        /// <returns>true : キャッシング入る , false : 失敗</returns>
        public bool SetPaperProtectionAlertData(Device device, IList<IPrinterProperty> properties, ref bool isNoticeAlert)
        {
            if (device == null)
            {
                return false;
            }
            // Same validation as the other two entry points.
            if (string.IsNullOrEmpty(device.Mac) && string.IsNullOrEmpty(device.Sn))
            {
                return false;
            }

            // Same flow on the protection dictionary; isNoticeAlert is written only on a
            // successful cache update.
            bool resSetPaperProtectionAlert = SetPaperProtectionAlert(device, properties);

            if (resSetPaperProtectionAlert == true)
            {
                isNoticeAlert = IsNoticePaperProtectionAlert(device);
            }

            return resSetPaperProtectionAlert;
        }

        /// <summary>
        /// JAM状態を通知したことをセットする。
        /// </summary>
        /// <param name="device">デバイス情報</param>
        /// <returns>true : 成功 , false : 失敗</returns>
        public bool SetNoticedScannerJam(Device device)
        {
            bool result = false;

            // Returns false when the device has no jam record yet. Once set, the flag is copied
            // forward by SetScannerJamCount on same-day updates and cleared on the first update of
            // a new UTC day, so IsNoticeJamAlert stays false until then.
            if (m_PaperJamAlertDataCasheDict.ContainsKey(device.Id))
            {
                m_PaperJamAlertDataCasheDict[device.Id].IsNoticeScannerJam = true;
                result = true;
            }

            return result;
        }

        /// <summary>
        /// 重送状態を通知したことをセットする。
        /// </summary>
        /// <param name="device">デバイス情報</param>
        /// <returns>true : 成功 , false : 失敗</returns>
        public bool SetNoticedScannerPaperDoubleFeed(Device device)
        {
            bool result = false;

            // Same as the jam version, for the double-feed record; false when no record exists.
            if (m_PaperDoubleFeedAlertDataCasheDict.ContainsKey(device.Id))
            {
                m_PaperDoubleFeedAlertDataCasheDict[device.Id].IsNoticeScannerPaperDoubleFeed = true;
                result = true;
            }

            return result;
        }

        /// <summary>
        /// 原稿保護状態を通知したことをセットする。
        /// </summary>
        /// <param name="device">デバイス情報</param>
        /// <returns>true : 成功 , false : 失敗</returns>
        public bool SetNoticedScannerPaperProtection(Device device)
        {
            bool result = false;

            // Same as the jam version, for the protection record; false when no record exists.
            if (m_PaperProtectionAlertDataCasheDict.ContainsKey(device.Id))
            {
                m_PaperProtectionAlertDataCasheDict[device.Id].IsNoticeScannerPaperProtection = true;
                result = true;
            }

            return result;
        }

        /// <summary>
        /// NW機でペーパージャムアラートを通知したか判定し、アラート情報を生成
        /// </summary>
        /// <param name="device">デバイス情報</param>
        /// <param name="valueArray">アラート情報配列</param>
        /// <param name="isNoticeAlert">スキャナアラート通知有無</param>
        /// <returns>値が入った結果配列</returns>
        public string[] SetNWDevicePaperJamAlertInfo(Device device, string[] valueArray, bool isNoticeAlert)
        {
            // A null array is returned as null, not as an empty array, so callers must handle
            // both.
            if (valueArray == null)
            {
                return null;
            }

            // ReadOnly回避
            List<string> resultList = new List<string>(valueArray);

            string workErCode = string.Empty;
            string workMessageId = string.Empty;
            string workMessageParameterId = string.Empty;
            string workSubMessage = string.Empty;

            // Compared only against the first pipe-separated field of each status entry.
            string messageIdJam = "10102";

            // デバイスから取得したステータスのスキャンジャム（10102）を削除
            for (int i = resultList.Count - 1; i >= 0; i--)
            {
                // Iterates from the end so RemoveAt shifts only entries already examined. A string
                // with no '|' splits into a single element holding the whole string, which is then
                // compared as the first field.
                string[] statusValues = resultList[i].Split('|');

                for (int j = 0; j < statusValues.Length; j++)
                {
                    // Because of the j == 0 test, only the first field counts; the code appearing
                    // in a later field does not remove the entry. Every matching entry is removed,
                    // not just the first.
                    if (j == 0 && statusValues[j] == messageIdJam)
                    {
                        // アラートが存在した場合はデバイスからのスキャンジャム情報を削除
                        resultList.RemoveAt(i);
                        // Stops scanning fields once the entry is gone, since statusValues belongs
                        // to an entry no longer in the list.
                        break;
                    }
                }
            }

            // スキャンジャムアラート回数がALERT_PUBLISH_TIMES回目で発生していた場合はスキャン状態に10102を追加
            if (isNoticeAlert == true)
            {
                // ER_CODE
                workErCode = "10102";

                // MESSAGE_ID
                workMessageId = "3";

                // MESSAGE_PARAMETER_ID
                workMessageParameterId = "3";

                // SUB_MESSAGE
                workSubMessage = "[Nd]paper jam";

                // データ追加
                resultList.Add(
                    string.Format(
                    "{0}|{1}|{2}|{3}|{4}|{5}",
                    workErCode,
                    workMessageId,
                    workMessageParameterId,
                    string.Empty,
                    string.Empty,
                    workSubMessage)
                    );
            }

            // Example: input {"10102|a", "20001|b"} with isNoticeAlert false returns {"20001|b"}.
            // With true it returns {"20001|b", "10102|3|3|||[Nd]paper jam"}; the two empty
            // arguments fill the fourth and fifth of the six fields.
            return resultList.ToArray();
        }

        /// <summary>
        /// NW機でペーパー重送アラートを通知したか判定し、アラート情報を生成
        /// </summary>
        /// <param name="device">デバイス情報</param>
        /// <param name="valueArray">アラート情報配列</param>
        /// <param name="isNoticeAlert">スキャナアラート通知有無</param>
        /// <returns>値が入った結果配列</returns>
        public string[] SetNWDevicePaperDoubleFeedAlertInfo(Device device, string[] valueArray, bool isNoticeAlert)
        {
            // Null is passed through as null, as in the jam variant.
            if (valueArray == null)
            {
                return null;
            }

            // ReadOnly回避
            List<string> resultList = new List<string>(valueArray);

            string workErCode = string.Empty;
            string workMessageId = string.Empty;
            string workMessageParameterId = string.Empty;
            string workSubMessage = string.Empty;

            // Matched only against the first pipe-separated field of each entry.
            string messageIdPaperDoubleFeed = "10104";

            // デバイスから取得したステータスの重送（10104）を削除
            for (int i = resultList.Count - 1; i >= 0; i--)
            {
                // Backward iteration keeps indices valid across RemoveAt; every entry starting
                // with this code is dropped.
                string[] statusValues = resultList[i].Split('|');

                for (int j = 0; j < statusValues.Length; j++)
                {
                    // A code in any field other than the first is ignored.
                    if (j == 0 && statusValues[j] == messageIdPaperDoubleFeed)
                    {
                        // アラートが存在した場合はデバイスからの重送情報を削除
                        resultList.RemoveAt(i);
                        break;
                    }
                }
            }

            // 重送アラート回数がALERT_PUBLISH_TIMES回目で発生していた場合はスキャン状態に10104を追加
            if (isNoticeAlert == true)
            {
                // ER_CODE
                workErCode = "10104";

                // MESSAGE_ID
                workMessageId = "3";

                // MESSAGE_PARAMETER_ID
                workMessageParameterId = "3";

                // SUB_MESSAGE
                workSubMessage = "[Nd]paper double feed";

                // データ追加
                resultList.Add(
                    string.Format(
                    "{0}|{1}|{2}|{3}|{4}|{5}",
                    workErCode,
                    workMessageId,
                    workMessageParameterId,
                    string.Empty,
                    string.Empty,
                    workSubMessage)
                    );
            }

            // Returns the filtered entries, plus one "10104|3|3|||[Nd]paper double feed" entry
            // appended at the end when isNoticeAlert is true.
            return resultList.ToArray();
        }

        /// <summary>
        /// NW機で原稿保護アラートを通知したか判定し、アラート情報を生成
        /// </summary>
        /// <param name="device">デバイス情報</param>
        /// <param name="valueArray">アラート情報配列</param>
        /// <param name="isNoticeAlert">スキャナアラート通知有無</param>
        /// <returns>値が入った結果配列</returns>
        public string[] SetNWDevicePaperProtectionAlertInfo(Device device, string[] valueArray, bool isNoticeAlert)
        {
            // Null is passed through as null, as in the other two variants.
            if (valueArray == null)
            {
                return null;
            }

            // ReadOnly回避
            List<string> resultList = new List<string>(valueArray);

            string workErCode = string.Empty;
            string workMessageId = string.Empty;
            string workMessageParameterId = string.Empty;
            string workSubMessage = string.Empty;

            // Matched only against the first pipe-separated field of each entry.
            string messageIdPaperProtection = "10107";

            // デバイスから取得したステータスの原稿保護（10107）を削除
            for (int i = resultList.Count - 1; i >= 0; i--)
            {
                // Backward iteration keeps indices valid across RemoveAt; every entry starting
                // with this code is dropped.
                string[] statusValues = resultList[i].Split('|');

                for (int j = 0; j < statusValues.Length; j++)
                {
                    // A code in any field other than the first is ignored.
                    if (j == 0 && statusValues[j] == messageIdPaperProtection)
                    {
                        // アラートが存在した場合はデバイスからの原稿保護情報を削除
                        resultList.RemoveAt(i);
                        break;
                    }
                }
            }

            // 原稿保護アラート回数がALERT_PUBLISH_TIMES回目で発生していた場合はスキャン状態に10107を追加
            if (isNoticeAlert == true)
            {
                // ER_CODE
                workErCode = "10107";

                // MESSAGE_ID
                workMessageId = "3";

                // MESSAGE_PARAMETER_ID
                workMessageParameterId = "4";

                // SUB_MESSAGE
                workSubMessage = "[Nd]paper protection";

                // データ追加
                resultList.Add(
                    string.Format(
                    "{0}|{1}|{2}|{3}|{4}|{5}",
                    workErCode,
                    workMessageId,
                    workMessageParameterId,
                    string.Empty,
                    string.Empty,
                    workSubMessage)
                    );
            }

            // The appended entry here carries MESSAGE_PARAMETER_ID 4, where the jam and
            // double-feed entries use 3; it is "10107|3|4|||[Nd]paper protection".
            return resultList.ToArray();
        }

        /// <summary>
        /// USB機でペーパージャムアラートを通知したか判定し、アラート情報を生成
        /// </summary>
        /// <param name="device">デバイス情報</param>
        /// <param name="propertyList">プロパティ一覧</param>
        /// <param name="isNoticeAlert">スキャナアラート通知有無</param>
        /// <returns>値が入った結果一覧</returns>
        public List<IPrinterProperty> SetUSBDevicePaperJamAlertInfo(Device device, List<IPrinterProperty> propertyList, bool isNoticeAlert)
        {
            // Null is passed through as null.
            if (propertyList == null)
            {
                return null;
            }

            // ReadOnly回避
            List<IPrinterProperty> resultPropertyList = new List<IPrinterProperty>(propertyList);

            // Hold the key and value of the property appended when an alert is due.
            string w1 = string.Empty;
            string w2 = string.Empty;

            // 取得出来るKeyは「STC」と「SSTC」の2つがあるが同じ意味。
            string keySTC = "STC";
            // Device-reported entries under either key are removed, but the synthesized entry
            // always uses SSTC.
            string keyTC = "SSTC";
            string valueJamParam = "0102"; // IPrinterPropertyのメソッドは文字列で返すため‼付が削除されている

            // デバイスから取得したステータスのスキャンジャム（0102）を削除
            for (int i = resultPropertyList.Count - 1; i >= 0; i--)
            {
                // A null element reads as an empty key, matches neither key, and is kept in the
                // result.
                string key = resultPropertyList[i]?.Key ?? string.Empty;
                string value = resultPropertyList[i]?.Value ?? string.Empty;

                if (key == keyTC || key == keySTC)
                {
                    // Only an exact string match removes the entry; every matching element is
                    // removed, since the loop does not stop after the first.
                    if (value == valueJamParam)
                    {
                        // アラートが存在した場合はデバイスからのスキャンジャム情報を削除
                        resultPropertyList.RemoveAt(i);
                    }
                }
            }

            // スキャンジャムアラート回数がALERT_PUBLISH_TIMES回目で発生していた場合はスキャン状態に0102を追加
            if (isNoticeAlert == true)
            {
                // The key is SSTC even when the removed entries used STC, so at most one jam entry
                // remains and it is the synthesized one.
                w1 = keyTC;
                w2 = valueJamParam;

                IPrinterProperty nwpPropertyJam = new NetworkPrinterProperty(w1, w2);

                // Appended at the end of the list, after all device-reported properties.
                resultPropertyList.Add(nwpPropertyJam);
            }

            // The returned list is a new list, so the caller's list keeps its elements; the
            // property objects themselves are shared between the two.
            return resultPropertyList;
        }

        /// <summary>
        /// USB機でペーパー重送エラーアラートを通知したか判定し、アラート情報を生成
        /// </summary>
        /// <param name="device">デバイス情報</param>
        /// <param name="propertyList">プロパティ一覧</param>
        /// <param name="isNoticeAlert">スキャナアラート通知有無</param>
        /// <returns>値が入った結果一覧</returns>
        public List<IPrinterProperty> SetUSBDevicePaperDoubleFeedAlertInfo(Device device, List<IPrinterProperty> propertyList, bool isNoticeAlert)
        {
            // Null is passed through as null.
            if (propertyList == null)
            {
                return null;
            }

            // ReadOnly回避
            List<IPrinterProperty> resultPropertyList = new List<IPrinterProperty>(propertyList);

            string w1 = string.Empty;
            string w2 = string.Empty;

            // 取得出来るKeyは「STC」と「SSTC」の2つがあるが同じ意味。
            string keySTC = "STC";
            // Device-reported entries under either key are removed; the synthesized entry always
            // uses SSTC.
            string keyTC = "SSTC";
            string valuePaperDoubleFeed = "0103"; // IPrinterPropertyのメソッドは文字列で返すため‼付が削除されている

            // デバイスから取得したステータスの重送（0103）を削除
            for (int i = resultPropertyList.Count - 1; i >= 0; i--)
            {
                // A null element reads as an empty key and is kept.
                string key = resultPropertyList[i]?.Key ?? string.Empty;
                string value = resultPropertyList[i]?.Value ?? string.Empty;

                if (key == keyTC || key == keySTC)
                {
                    // Every STC or SSTC entry whose value equals the double-feed code is removed.
                    if (value == valuePaperDoubleFeed)
                    {
                        // アラートが存在した場合はデバイスからの重送情報を削除
                        resultPropertyList.RemoveAt(i);
                    }
                }
            }

            // 重送アラート回数がALERT_PUBLISH_TIMES回目で発生していた場合はスキャン状態に0103を追加
            if (isNoticeAlert == true)
            {
                w1 = keyTC;
                w2 = valuePaperDoubleFeed;

                // Built from the SSTC key and the double-feed code and appended at the end of the
                // list.
                IPrinterProperty nwpPropertyJam = new NetworkPrinterProperty(w1, w2);

                resultPropertyList.Add(nwpPropertyJam);
            }

            // A new list is returned; the caller's list keeps its elements.
            return resultPropertyList;
        }

        /// <summary>
        /// プリンタのペーパージャム回数を取得し、ScanAlertPublishTimeのPaperJamをキャッシング入れる
        /// </summary>
        /// <param name="device">デバイス情報</param>
        /// <param name="properties">プリンタのプロパティ</param>
        /// <returns>true : キャッシング入る , false : 失敗</returns>
        private bool SetPaperJamAlert(Device device, IList<IPrinterProperty> properties)
        {
            // Stays false when no item carries the jam name, so nothing is cached for that poll.
            bool result = false;

            // AcquireDateTime comes from UTC now, so the same-day test in SetScannerJamCount rolls
            // over at UTC midnight. IsNoticeScannerJam starts false and is replaced only by a
            // same-day copy of the stored flag.
            PaperJamAlertDataCashe alertDataCashe = new PaperJamAlertDataCashe()
            {
                DeviceId = device.Id,
                MAC = device.Mac,
                Serial = device.Sn,
                AcquireDateTime = DateTime.UtcNow,
                IsNoticeScannerJam = false
            };
            List<DeviceInfo> deviceInfos = new List<DeviceInfo>();
            // The converter turns the raw properties into name/value items; only the item named by
            // KEY_SCNINPUT_JAM_ERC is used here.
            deviceInfos.AddRange(DataCollectConverter.GetMultiValuesOfSCNINPUT(properties));
            // If several items carry the jam name, each is applied to the same record in turn, and
            // result reflects the last one.
            foreach (DeviceInfo deviceInfo in deviceInfos)
            {
                if (deviceInfo.ItemName == KEY_SCNINPUT_JAM_ERC)
                {
                    result = SetScannerJamCount(device, deviceInfo, ref alertDataCashe);
                }
            }

            // A missing, unparsable or negative counter returns here before the dictionary is
            // touched, so the previous record, with its span and noticed flag, survives to the
            // next poll.
            if (!result)
            {
                return result;
            }

            // The new record replaces the old one wholesale. This store must come after
            // SetScannerJamCount, which reads the old record to derive the span and carry the
            // flag.
            if (m_PaperJamAlertDataCasheDict.ContainsKey(device.Id))
            {
                m_PaperJamAlertDataCasheDict[device.Id] = alertDataCashe;
            }
            else
            {
                // If another thread added a record between ContainsKey and TryAdd, TryAdd returns
                // false and that thread's record is kept.
                m_PaperJamAlertDataCasheDict.TryAdd(device.Id, alertDataCashe);
            }

            return result;
        }

        /// <summary>
        /// プリンタのペーパー重送回数を取得し、ScanAlertPublishTimeのPaperDoubleFeedをキャッシング入れる
        /// </summary>
        /// <param name="device">デバイス情報</param>
        /// <param name="properties">プリンタのプロパティ</param>
        /// <returns>true : キャッシング入る , false : 失敗</returns>
        private bool SetPaperDoubleFeedAlert(Device device, IList<IPrinterProperty> properties)
        {
            // Stays false when no double-feed item is present, leaving the cache unchanged.
            bool result = false;

            // Timestamped in UTC for the same-day test; the noticed flag starts false.
            PaperDoubleFeedAlertDataCashe alertDataCashe = new PaperDoubleFeedAlertDataCashe()
            {
                DeviceId = device.Id,
                MAC = device.Mac,
                Serial = device.Sn,
                AcquireDateTime = DateTime.UtcNow,
                IsNoticeScannerPaperDoubleFeed = false
            };
            List<DeviceInfo> deviceInfos = new List<DeviceInfo>();
            // Only the item named by KEY_SCNINPUT_DFD_ERC is applied.
            deviceInfos.AddRange(DataCollectConverter.GetMultiValuesOfSCNINPUT(properties));
            foreach (DeviceInfo deviceInfo in deviceInfos)
            {
                if (deviceInfo.ItemName == KEY_SCNINPUT_DFD_ERC)
                {
                    result = SetScannerPaperDoubleFeedCount(device, deviceInfo, ref alertDataCashe);
                }
            }

            // A failed parse keeps the previous record in place.
            if (!result)
            {
                return result;
            }

            // Stored only after SetScannerPaperDoubleFeedCount has read the old record.
            if (m_PaperDoubleFeedAlertDataCasheDict.ContainsKey(device.Id))
            {
                m_PaperDoubleFeedAlertDataCasheDict[device.Id] = alertDataCashe;
            }
            else
            {
                m_PaperDoubleFeedAlertDataCasheDict.TryAdd(device.Id, alertDataCashe);
            }

            return result;
        }

        /// <summary>
        /// プリンタの原稿保護回数を取得し、ScanAlertPublishTimeのPaperProtectionをキャッシング入れる
        /// </summary>
        /// <param name="device">デバイス情報</param>
        /// <param name="properties">プリンタのプロパティ</param>
        /// <returns>true : キャッシング入る , false : 失敗</returns>
        private bool SetPaperProtectionAlert(Device device, IList<IPrinterProperty> properties)
        {
            // Stays false when no protection item is present, leaving the cache unchanged.
            bool result = false;

            // Timestamped in UTC for the same-day test; the noticed flag starts false.
            PaperProtectionAlertDataCashe alertDataCashe = new PaperProtectionAlertDataCashe()
            {
                DeviceId = device.Id,
                MAC = device.Mac,
                Serial = device.Sn,
                AcquireDateTime = DateTime.UtcNow,
                IsNoticeScannerPaperProtection = false
            };
            List<DeviceInfo> deviceInfos = new List<DeviceInfo>();
            // Only the item named by KEY_SCNINPUT_PPN_ERC is applied.
            deviceInfos.AddRange(DataCollectConverter.GetMultiValuesOfSCNINPUT(properties));
            foreach (DeviceInfo deviceInfo in deviceInfos)
            {
                if (deviceInfo.ItemName == KEY_SCNINPUT_PPN_ERC)
                {
                    result = SetScannerPaperProtectionCount(device, deviceInfo, ref alertDataCashe);
                }
            }

            // A failed parse keeps the previous record in place.
            if (!result)
            {
                return result;
            }

            // Stored only after SetScannerPaperProtectionCount has read the old record.
            if (m_PaperProtectionAlertDataCasheDict.ContainsKey(device.Id))
            {
                m_PaperProtectionAlertDataCasheDict[device.Id] = alertDataCashe;
            }
            else
            {
                m_PaperProtectionAlertDataCasheDict.TryAdd(device.Id, alertDataCashe);
            }

            return result;
        }

        /// <summary>
        /// 取得したジャム値を設定。
        /// </summary>
        /// <param name="device">デバイス</param>
        /// <param name="deviceInfo">デバイス情報</param>
        /// <param name="alertDataCashe"></param>
        /// <returns>true : 成功 , false : 失敗</returns>
        private bool SetScannerJamCount(Device device, DeviceInfo deviceInfo,
            ref PaperJamAlertDataCashe alertDataCashe)
        {
            bool result = false;
            int value = 0;

            // An item of any other name returns false without changing the record.
            if (deviceInfo.ItemName != KEY_SCNINPUT_JAM_ERC)
            {
                return false;
            }

            // Non-numeric text, or a number outside the int range, fails TryParse and yields
            // false. Negative values are rejected by the next test, so neither reaches the cache.
            if (int.TryParse(deviceInfo.ItemValue, out value))
            {
                if (value >= 0)
                {
                    // The raw device counter is kept as the baseline for the next poll's
                    // difference.
                    alertDataCashe.CurrentJamCount = value;

                    // With no stored record the span starts at 0 and the flag keeps its
                    // initializer value false, so the first reading only sets a baseline.
                    if (m_PaperJamAlertDataCasheDict.ContainsKey(device.Id))
                    {
                        // Worked example: stored Current 7 and Span 2; a new value of 10 gives
                        // Span 2 + (10 − 7) = 5. A new value of 3, below 7, is taken as a counter
                        // reset and added whole, giving 2 + 3 = 5. An unchanged value of 7 adds 0.
                        if (m_PaperJamAlertDataCasheDict[device.Id].AcquireDateTime.Date == alertDataCashe.AcquireDateTime.Date)
                        {
                            // 5/25 00:00:00から見た前回取得ジャム回数
                            int preSpanJamCount = m_PaperJamAlertDataCasheDict[device.Id].SpanJamCount;
                            // 5/25 00:00:00から見た今回取得ジャム回数
                            int preJamCount = m_PaperJamAlertDataCasheDict[device.Id].CurrentJamCount;
                            // 5/25 01:00:00から見た今回取得ジャム回数=今回取得ジャム回数たまにデバイス側のジャム回数がリセットされるから回数を補正する必要があり
                            alertDataCashe.SpanJamCount = preSpanJamCount + (value >= preJamCount ? value - preJamCount : value);
                            // スキャンジャムアラートを表示したかどうか
                            alertDataCashe.IsNoticeScannerJam = m_PaperJamAlertDataCasheDict[device.Id].IsNoticeScannerJam;
                        }
                        else
                        {
                            // On a new UTC day the span restarts at 0 and the flag is cleared, so
                            // that day can alert again. The new reading becomes the baseline for
                            // later differences.
                            alertDataCashe.SpanJamCount = 0;
                            alertDataCashe.IsNoticeScannerJam = false;
                        }

                        // True in both branches once the value parsed, which lets the caller store
                        // the record.
                        result = true;
                    }
                    else
                    {
                        // First reading for this device: no previous baseline, so no errors are
                        // counted yet.
                        alertDataCashe.SpanJamCount = 0;
                        result = true;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// 取得した重送値を設定。
        /// </summary>
        /// <param name="device">デバイス</param>
        /// <param name="deviceInfo">デバイス情報</param>
        /// <param name="paperDoubleFeedAlertDataCashe"></param>
        /// <returns>true : 成功 , false : 失敗</returns>
        private bool SetScannerPaperDoubleFeedCount(Device device, DeviceInfo deviceInfo,
            ref PaperDoubleFeedAlertDataCashe paperDoubleFeedAlertDataCashe)
        {
            bool result = false;
            int value = 0;

            // An item of any other name returns false with no change.
            if (deviceInfo.ItemName != KEY_SCNINPUT_DFD_ERC)
            {
                return false;
            }

            // Unparsable or negative values return false, so the caller leaves the stored record
            // in place.
            if (int.TryParse(deviceInfo.ItemValue, out value))
            {
                if (value >= 0)
                {
                    paperDoubleFeedAlertDataCashe.CurrentPaperDoubleFeedCount = value;

                    // Without a stored record the span starts at 0 and the flag stays false.
                    if (m_PaperDoubleFeedAlertDataCasheDict.ContainsKey(device.Id))
                    {
                        // Same arithmetic as the jam count: the difference from the stored counter
                        // is added, or the whole value when it dropped below the stored counter.
                        if (m_PaperDoubleFeedAlertDataCasheDict[device.Id].AcquireDateTime.Date == paperDoubleFeedAlertDataCashe.AcquireDateTime.Date)
                        {
                            // 5/25 00:00:00から見た前回取得重送回数
                            int preSpanPaperDoubleFeedCount = m_PaperDoubleFeedAlertDataCasheDict[device.Id].SpanPaperDoubleFeedCount;
                            // 5/25 00:00:00から見た今回取得重送回数
                            int preCurrentPaperDoubleFeedCount = m_PaperDoubleFeedAlertDataCasheDict[device.Id].CurrentPaperDoubleFeedCount;
                            // 5/25 01:00:00から見た今回取得重送回数=今回取得重送回数たまにデバイス側の重送回数がリセットされるから回数を補正する必要があり
                            paperDoubleFeedAlertDataCashe.SpanPaperDoubleFeedCount = preSpanPaperDoubleFeedCount + (value >= preCurrentPaperDoubleFeedCount ? value - preCurrentPaperDoubleFeedCount : value);
                            // スキャン重送アラートを表示したかどうか
                            paperDoubleFeedAlertDataCashe.IsNoticeScannerPaperDoubleFeed = m_PaperDoubleFeedAlertDataCasheDict[device.Id].IsNoticeScannerPaperDoubleFeed;
                        }
                        else
                        {
                            // A new UTC day restarts the span and clears the flag.
                            paperDoubleFeedAlertDataCashe.SpanPaperDoubleFeedCount = 0;
                            paperDoubleFeedAlertDataCashe.IsNoticeScannerPaperDoubleFeed = false;
                        }

                        result = true;
                    }
                    else
                    {
                        paperDoubleFeedAlertDataCashe.SpanPaperDoubleFeedCount = 0;
                        result = true;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// 取得した原稿保護値を設定。
        /// </summary>
        /// <param name="device">デバイス</param>
        /// <param name="deviceInfo">デバイス情報</param>
        /// <param name="paperProtectionAlertDataCashe"></param>
        /// <returns>true : 成功 , false : 失敗</returns>
        private bool SetScannerPaperProtectionCount(Device device, DeviceInfo deviceInfo,
            ref PaperProtectionAlertDataCashe paperProtectionAlertDataCashe)
        {
            bool result = false;
            int value = 0;

            // An item of any other name returns false with no change.
            if (deviceInfo.ItemName != KEY_SCNINPUT_PPN_ERC)
            {
                return false;
            }

            // Unparsable or negative values return false, leaving the stored record in place.
            if (int.TryParse(deviceInfo.ItemValue, out value))
            {
                if (value >= 0)
                {
                    paperProtectionAlertDataCashe.CurrentPaperProtectionCount = value;

                    // Without a stored record the span starts at 0 and the flag stays false.
                    if (m_PaperProtectionAlertDataCasheDict.ContainsKey(device.Id))
                    {
                        // Same arithmetic as the jam count: the difference is added, or the whole
                        // value when the counter dropped.
                        if (m_PaperProtectionAlertDataCasheDict[device.Id].AcquireDateTime.Date == paperProtectionAlertDataCashe.AcquireDateTime.Date)
                        {
                            // 5/25 00:00:00から見た前回取得原稿保護回数
                            int preSpanPaperProtectionCount = m_PaperProtectionAlertDataCasheDict[device.Id].SpanPaperProtectionCount;
                            // 5/25 00:00:00から見た今回取得原稿保護回数
                            int preCurrentPaperProtectionCount = m_PaperProtectionAlertDataCasheDict[device.Id].CurrentPaperProtectionCount;
                            // 5/25 01:00:00から見た今回取得原稿保護回数=今回取得原稿保護回数
                            paperProtectionAlertDataCashe.SpanPaperProtectionCount = preSpanPaperProtectionCount + (value >= preCurrentPaperProtectionCount ? value - preCurrentPaperProtectionCount : value);
                            // 原稿保護アラートを表示したかどうか
                            paperProtectionAlertDataCashe.IsNoticeScannerPaperProtection = m_PaperProtectionAlertDataCasheDict[device.Id].IsNoticeScannerPaperProtection;
                        }
                        else
                        {
                            // A new UTC day restarts the span and clears the flag.
                            paperProtectionAlertDataCashe.SpanPaperProtectionCount = 0;
                            paperProtectionAlertDataCashe.IsNoticeScannerPaperProtection = false;
                        }

                        result = true;
                    }
                    else
                    {
                        paperProtectionAlertDataCashe.SpanPaperProtectionCount = 0;
                        result = true;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// アラート通知可否を判定する
        /// </summary>
        /// <param name="device">デバイス情報</param>
        /// <returns>アラートを通知する: true ; アラートを通知しない: false</returns>
        private bool IsNoticeJamAlert(Device device)
        {
            bool result = false;

            // Returns false when the device has no jam record.
            if (m_PaperJamAlertDataCasheDict.ContainsKey(device.Id))
            {
                // The span is converted to a string and parsed back before comparison.
                string strSpanJamCount = m_PaperJamAlertDataCasheDict[device.Id].SpanJamCount.ToString();
                int spanJamCount = -1;
                // The threshold is read from the application settings on every call; the
                // double-feed and protection checks read this same CheckScannerPaperJamInterval
                // value.
                string strAlertLimit = DBAccessProcedure.GetAppSetting().Alert.CheckScannerPaperJamInterval.ToString();
                int alertLimit = -1;
                // Records already flagged are skipped, which limits the alert to once per device
                // per UTC day.
                if (m_PaperJamAlertDataCasheDict[device.Id].IsNoticeScannerJam == false
                    && int.TryParse(strSpanJamCount, out spanJamCount) == true
                    && int.TryParse(strAlertLimit, out alertLimit) == true)
                {
                    // Example with threshold 5: same-day spans 3, 5 and 6 return false, true and
                    // false, the last because the flag is now set. A threshold of 0 or less fires
                    // on the first successful update of the day, even at span 0.
                    if (spanJamCount >= alertLimit)
                    {
                        // Sets the flag on the stored record before returning, so the next
                        // same-day update copies it forward.
                        SetNoticedScannerJam(device);

                        result = true;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// アラート通知可否を判定する
        /// </summary>
        /// <param name="device">デバイス情報</param>
        /// <returns>アラートを通知する: true ; アラートを通知しない: false</returns>
        private bool IsNoticePaperDoubleFeedAlert(Device device)
        {
            bool result = false;

            // Returns false when the device has no double-feed record.
            if (m_PaperDoubleFeedAlertDataCasheDict.ContainsKey(device.Id))
            {
                string strSpanPaperDoubleFeedCount = m_PaperDoubleFeedAlertDataCasheDict[device.Id].SpanPaperDoubleFeedCount.ToString();
                int spanPaperDoubleFeedCount = -1;
                // Reads the same CheckScannerPaperJamInterval setting as the jam check.
                string strAlertLimit = DBAccessProcedure.GetAppSetting().Alert.CheckScannerPaperJamInterval.ToString();
                int alertLimit = -1;
                // A record already flagged today is skipped.
                if (m_PaperDoubleFeedAlertDataCasheDict[device.Id].IsNoticeScannerPaperDoubleFeed == false
                    && int.TryParse(strSpanPaperDoubleFeedCount, out spanPaperDoubleFeedCount) == true
                    && int.TryParse(strAlertLimit, out alertLimit) == true)
                {
                    if (spanPaperDoubleFeedCount >= alertLimit)
                    {
                        // Flags the stored record so the alert is not raised again until the UTC
                        // date changes.
                        SetNoticedScannerPaperDoubleFeed(device);

                        result = true;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// アラート通知可否を判定する
        /// </summary>
        /// <param name="device">デバイス情報</param>
        /// <returns>アラートを通知する: true ; アラートを通知しない: false</returns>
        private bool IsNoticePaperProtectionAlert(Device device)
        {
            bool result = false;

            // Returns false when the device has no protection record.
            if (m_PaperProtectionAlertDataCasheDict.ContainsKey(device.Id))
            {
                string strSpanPaperProtectionCount = m_PaperProtectionAlertDataCasheDict[device.Id].SpanPaperProtectionCount.ToString();
                int spanPaperProtectionCount = -1;
                // Reads the same CheckScannerPaperJamInterval setting as the jam check.
                string strAlertLimit = DBAccessProcedure.GetAppSetting().Alert.CheckScannerPaperJamInterval.ToString();
                int alertLimit = -1;
                // A record already flagged today is skipped.
                if (m_PaperProtectionAlertDataCasheDict[device.Id].IsNoticeScannerPaperProtection == false
                    && int.TryParse(strSpanPaperProtectionCount, out spanPaperProtectionCount) == true
                    && int.TryParse(strAlertLimit, out alertLimit) == true)
                {
                    if (spanPaperProtectionCount >= alertLimit)
                    {
                        // Flags the stored record so the alert is not raised again until the UTC
                        // date changes.
                        SetNoticedScannerPaperProtection(device);

                        result = true;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// ペーパージャムアラート情報
        /// </summary>
        private class PaperJamAlertDataCashe
        {
            /// <summary>
            /// Always equals the dictionary key under which the record is stored.
            /// </summary>
            public long DeviceId { get; set; }
            public string MAC { get; set; }
            public string Serial { get; set; }
            /// <summary>
            /// UTC time of the poll that produced this record; only its date is compared.
            /// </summary>
            public DateTime AcquireDateTime { get; set; }
            /// <summary>
            /// Last raw device counter, used as the baseline for the next difference.
            /// </summary>
            public int CurrentJamCount { get; set; }
            /// <summary>
            /// Jam errors accumulated since the first reading of the current UTC day; compared
            /// against the threshold.
            /// </summary>
            public int SpanJamCount { get; set; }
            /// <summary>
            /// True once the day's jam alert has been raised; cleared on a new UTC day.
            /// </summary>
            public bool IsNoticeScannerJam { get; set; }
        }

        /// <summary>
        /// ペーパ重送アラート情報
        /// </summary>
        private class PaperDoubleFeedAlertDataCashe
        {
            public long DeviceId { get; set; }
            public string MAC { get; set; }
            public string Serial { get; set; }
            /// <summary>
            /// UTC time of the poll; only its date is compared.
            /// </summary>
            public DateTime AcquireDateTime { get; set; }
            /// <summary>
            /// Last raw device counter, used as the baseline for the next difference.
            /// </summary>
            public int CurrentPaperDoubleFeedCount { get; set; }
            /// <summary>
            /// Double feeds accumulated within the current UTC day.
            /// </summary>
            public int SpanPaperDoubleFeedCount { get; set; }
            /// <summary>
            /// True once the day's double-feed alert has been raised.
            /// </summary>
            public bool IsNoticeScannerPaperDoubleFeed { get; set; }
        }

        /// <summary>
        /// 原稿保護アラート情報
        /// </summary>
        private class PaperProtectionAlertDataCashe
        {
            public long DeviceId { get; set; }
            public string MAC { get; set; }
            public string Serial { get; set; }
            /// <summary>
            /// UTC time of the poll; only its date is compared.
            /// </summary>
            public DateTime AcquireDateTime { get; set; }
            /// <summary>
            /// Last raw device counter, used as the baseline for the next difference.
            /// </summary>
            public int CurrentPaperProtectionCount { get; set; }
            /// <summary>
            /// Protection events accumulated within the current UTC day.
            /// </summary>
            public int SpanPaperProtectionCount { get; set; }
            /// <summary>
            /// True once the day's protection alert has been raised.
            /// </summary>
            public bool IsNoticeScannerPaperProtection { get; set; }
        }
    }
}
