/*
 * Turns raw key/value properties read from a device into the record lists the agent stores and the
 * alert entries it compares. ToDeviceInfoList keeps keys registered in DataCollectionDictionary,
 * expands packed comma-separated properties through that dictionary's multi-value converter lists
 * (the list-taking GetMultiValuesOf* methods below share that converter shape), then runs model
 * checks, tray renaming, check-scanner error counts from the alert log, and appends the agent
 * version and a firmware certificate item. ToUSBDeviceInfoList also rebuilds the ST and STT status
 * items from error, warning and scanner codes, and ToDataCollectInfo filters the same input into
 * DataCollectInfo rows by collection kind. The only shared state is the agent version, read once
 * when the type is initialized. Within each converter the post-processing must follow the
 * expansion, because it looks for items such as PPU and DES that the expansion may have added.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

using Mivolix.DeviceAdmin.Agent.Core;
using Mivolix.DeviceAdmin.Agent.DataCollection;
using Mivolix.DeviceAdmin.Agent.DbAccess;
using Mivolix.DeviceAdmin.Agent.Entity;
using Mivolix.PCC;
using Mivolix.PCC.Network;

namespace Mivolix.DeviceAdmin.Agent.Utils.Converter
{
    /// <summary>
    /// Converter class for data collection
    /// </summary>
    static class DataCollectConverter
    {
        /// <summary>
        /// DES value that marks a print server. CheckPrintServer compares it case-insensitively,
        /// and a match makes ToDataCollectInfo drop every row except the DES, IP, MAC and RAMSIZE
        /// items.
        /// </summary>
        private const string PrintServer = "Printer";
        /// <summary>
        /// Item name under which both AddEDAAgentVersion overloads append the agent version, so
        /// device records and collection rows use the same key.
        /// </summary>
        private const string EDAAGENT_VERSION_KEY = "EDAAV";
        /// <summary>
        /// Set once by the static initializer, so every record in the process carries the same
        /// version text. An exception thrown by GetEDAAgentProductVersion would surface as a type
        /// initialization failure on the first use of the class.
        /// </summary>
        private static string EDAAgentProductVersion = GetEDAAgentProductVersion();
        /// <summary>
        /// Separator that GetCheckScannerStatusString places between check-scanner descriptions.
        /// ToDataCollectInfo uses the same text when it replaces '#' in ST values.
        /// </summary>
        private static string INFO_SEPARATOR_DST = " / ";
        /// <summary>
        /// Negative day offset: the DeviceInfo form of AddErrorDetectedCounts adds it to the
        /// current local time, so its window covers the 7 days up to the moment of the call.
        /// </summary>
        private static double DEVICE_INFO_CS_COLLECT_DAYS = -7.0;

        /// <summary>
        /// Holds the table that GetErrorDetectedCounts uses to sort check-scanner alert codes into
        /// counters.
        /// </summary>
        public static class CheckScanner
        {
            /// <summary>
            /// Each alert status code maps to the counter it raises. GetErrorDetectedCounts looks
            /// up every '#'-separated code from an alert log, and codes absent from this table are
            /// skipped. Lookups use the default string comparer, so they are exact and
            /// case-sensitive, and a code with surrounding spaces will not match.
            /// </summary>
            public static Dictionary<string, AlertCountType> STATUS_CODE_ALERT_TYPE_DICT = new Dictionary<string, AlertCountType>()
            {
                { "3MA31", AlertCountType.FeedError},
                { "3BB21", AlertCountType.FeedError},
                { "3BE61", AlertCountType.FeedError},
                { "3BE62", AlertCountType.FeedError},
                { "3BE71", AlertCountType.FeedError},
                { "3BE91", AlertCountType.FeedError},
                { "3BH21", AlertCountType.FeedError},
                { "3MA22", AlertCountType.FeedError},

                { "3MA11", AlertCountType.MICRError},

                { "AAA21", AlertCountType.ServiceCallError},
                { "AAF21", AlertCountType.ServiceCallError},
                { "ABED1", AlertCountType.ServiceCallError},
                { "ABEE1", AlertCountType.ServiceCallError},
                { "AAF31", AlertCountType.ServiceCallError},
                { "AGA14", AlertCountType.ServiceCallError},
                { "AGB11", AlertCountType.ServiceCallError},
                { "AGC22", AlertCountType.ServiceCallError},
                { "AGD21", AlertCountType.ServiceCallError},
                { "AGD22", AlertCountType.ServiceCallError},
                { "AHB11", AlertCountType.ServiceCallError},
                { "AHB12", AlertCountType.ServiceCallError},
                { "AKA11", AlertCountType.ServiceCallError},
                { "AKA31", AlertCountType.ServiceCallError},
                { "AKA41", AlertCountType.ServiceCallError},
                { "AKA42", AlertCountType.ServiceCallError},
                { "AKA51", AlertCountType.ServiceCallError},
                { "AKA52", AlertCountType.ServiceCallError},
                { "AKA71", AlertCountType.ServiceCallError},
                { "AKA81", AlertCountType.ServiceCallError},
                { "AKA82", AlertCountType.ServiceCallError},
                { "AKA83", AlertCountType.ServiceCallError},
                { "AMA23", AlertCountType.ServiceCallError},
                { "APA11", AlertCountType.ServiceCallError},
                { "APA12", AlertCountType.ServiceCallError},
                { "APA13", AlertCountType.ServiceCallError},
                { "APA14", AlertCountType.ServiceCallError},
                { "BGA1F", AlertCountType.ServiceCallError},
                { "BGA31", AlertCountType.ServiceCallError},
            };
        }

        /// <summary>
        /// Counter kinds used as values in STATUS_CODE_ALERT_TYPE_DICT. The switch in
        /// GetErrorDetectedCounts handles exactly these three members, so any new member also needs
        /// a case and an output item there.
        /// </summary>
        public enum AlertCountType : int
        {
            FeedError = 1,
            MICRError = 2,
            ServiceCallError = 3,
        }

        /// <summary>
        /// Converter for EDAAgent device collection
        /// </summary>
        /// <param name="deviceId">Device id</param>
        /// <param name="deviceInfoList">Device information list</param>
        /// <returns>Device information list</returns>
        public static List<DeviceInfo> ToDeviceInfoList(long deviceId, IList<IPrinterProperty> deviceInfoList, string nwDeviceIp = "")
        {
            // Builds the device record list in a fixed order: plain registered keys first, then
            // items produced by the multi-value converters, then the conditional adjustments, and
            // finally the version and FWCERT items. Every new DeviceInfo gets the given deviceId.
            // When the input is empty, the result still holds the EDAAV and FWCERT items.
            List<DeviceInfo> convertDeviceInfoList = new List<DeviceInfo>();

            // First pass: a raw property is kept only when its key is in RegistDeviceInfo.
            // Unregistered keys can still appear later if a converter emits them and a decision
            // function accepts them.
            foreach (var item in deviceInfoList)
            {
                if (DataCollectionDictionary.RegistDeviceInfo.ContainsKey(item.Key))
                {
                    DeviceInfo deviceInfo = new DeviceInfo()
                    {
                        DeviceId = deviceId,
                        ItemName = item.Key,
                        ItemValue = item.Value
                    };
                    convertDeviceInfoList.Add(deviceInfo);
                }
            }

            // Each converter receives the whole raw input, not only the registered subset, so it
            // can read packed keys that the first pass dropped. Because Count is read at once on
            // its result, a converter must return a list and never null.
            foreach (var converter in DataCollectionDictionary.RegistDeviceMultiValuesConverterList)
            {
                List<DeviceInfo> retMultiValuesDeviceInfoList = converter(deviceInfoList);
                if (retMultiValuesDeviceInfoList.Count > 0)
                {
                    foreach (var multiDeviceInfo in retMultiValuesDeviceInfoList)
                    {
                        bool decision = false;
                        foreach (var decisionFunc in DataCollectionDictionary.RegistDeviceMultiValuesDecisionList)
                        {
                            // Decision functions take an IPrinterProperty, so each candidate item
                            // is wrapped in a new WebPrinterProperty for every check. The using
                            // block disposes the wrapper before the next decision function runs.
                            using (var property = new WebPrinterProperty())
                            {
                                property.Key = multiDeviceInfo.ItemName;
                                property.Value = multiDeviceInfo.ItemValue;
                                if (decisionFunc(property))
                                {
                                    decision = true;
                                    break;
                                }
                            }
                        }
                        // Fallback: an item no decision function accepted is still kept when its
                        // name is a registered key. Example: a converter emitting PPU is kept if
                        // PPU is in RegistDeviceInfo, even when no decision function recognizes
                        // it.
                        if (!decision)
                        {
                            decision = DataCollectionDictionary.RegistDeviceInfo.ContainsKey(multiDeviceInfo.ItemName);
                        }
                        if(decision)
                        {
                            DeviceInfo deviceInfo = new DeviceInfo()
                            {
                                DeviceId = deviceId,
                                ItemName = multiDeviceInfo.ItemName,
                                ItemValue = multiDeviceInfo.ItemValue
                            };
                            convertDeviceInfoList.Add(deviceInfo);
                        }
                    }
                }
            }

            // Model adjustments run in this order on the converted list. The DXU removal and the
            // maintenance-unit removal both depend on the first DES item, so they run only after
            // the converters may have supplied it.
            if (CheckDeviceInfoList(convertDeviceInfoList))
            {
                convertDeviceInfoList = RemoveBugDeviceInfo(convertDeviceInfoList);
            }
            if (CheckDeviceInfoListForLiatris2(convertDeviceInfoList))
            {
                convertDeviceInfoList = RemoveMentenansUnitDeviceInfo(convertDeviceInfoList);
            }
            // Unlike the checks around it, this one reads the raw input list, so the decision
            // depends on the INPUTn properties the device reported, not on which of them survived
            // filtering.
            if (CheckDeviceInfoListForSideMPTray(deviceInfoList))
            {
                convertDeviceInfoList = ConvertPPUFromMPTrayToSideMPTray(convertDeviceInfoList);
            }
            // The two lambdas give the generic check its name and value accessors, so the same
            // method serves DeviceInfo lists here and DataCollectInfo lists in ToDataCollectInfo.
            if (CheckDeviceInfoListForCheckScanner<DeviceInfo>(convertDeviceInfoList, info => { return info.ItemName; }, info => { return info.ItemValue; }))
            {
                // Adds the CSFDERRC and CSERRC counts (and CSMICRERRC when a CARDSC item exists)
                // for the past seven days of alert logs. These items exist only for devices
                // detected as check scanners.
                convertDeviceInfoList = AddErrorDetectedCounts(deviceId, convertDeviceInfoList);
            }

            // Appended after all conditional steps, so every result carries one EDAAV item and one
            // FWCERT item for this device, whatever the input held.
            convertDeviceInfoList = AddEDAAgentVersion(deviceId, convertDeviceInfoList);
            convertDeviceInfoList = AddOrUpdateFWCERT(deviceId, convertDeviceInfoList, nwDeviceIp);
            // GC.KeepAlive keeps the input list reachable up to this point and has no effect on
            // the returned list.
            GC.KeepAlive(deviceInfoList);

            return convertDeviceInfoList;
        }

        /// <summary>
        /// USB path: produces the same list as ToDeviceInfoList and then rewrites the ST and STT
        /// items in place from the collected error, warning and scanner codes.
        /// </summary>
        public static List<DeviceInfo> ToUSBDeviceInfoList(long deviceId, IList<IPrinterProperty> deviceInfoList, string nwDeviceIp = "")
        {
            return UpdateStatusDeviceInfoList(DataCollectConverter.ToDeviceInfoList(deviceId, deviceInfoList, nwDeviceIp));
        }

        /// <summary>
        /// True when the first DES item names a model in DataCollectionDictionary.BugDuplexUnit.
        /// The value is lowercased and has two fixed substrings and all spaces removed before the
        /// comparison, and each list entry is lowercased too, so case and spacing differences are
        /// ignored. Later DES items are never checked because of the break.
        /// </summary>
        private static bool CheckDeviceInfoList(List<DeviceInfo> deviceInfoList)
        {
            bool ret = false;
            foreach (var deviceInfo in deviceInfoList)
            {
                if ("DES" == deviceInfo.ItemName)
                {
                    string desValue = deviceInfo.ItemValue.ToLowerInvariant();
                    desValue = desValue.Replace("mivolix", "");
                    desValue = desValue.Replace("series", "");
                    desValue = desValue.Replace(" ", "");
                    foreach (string bugDuplexUnit in DataCollectionDictionary.BugDuplexUnit)
                    {
                        if (desValue == bugDuplexUnit.ToLowerInvariant())
                        {
                            ret = true;
                            break;
                        }
                    }

                    break;
                }
            }

            return ret;
        }

        /// <summary>
        /// Removes only the first DXU item. The break directly after RemoveAt is required: changing
        /// a List&lt;T&gt; while a foreach enumerates it makes the next MoveNext throw
        /// InvalidOperationException.
        /// </summary>
        private static List<DeviceInfo> RemoveBugDeviceInfo(List<DeviceInfo> deviceInfoList)
        {
            int rIndex = 0;
            foreach (var deviceInfo in deviceInfoList)
            {
                if ("DXU" == deviceInfo.ItemName)
                {
                    deviceInfoList.RemoveAt(rIndex);
                    break;
                }

                rIndex++;
            }

            return deviceInfoList;
        }

        /// <summary>
        /// Same normalization and first-DES rule as CheckDeviceInfoList, but matched against
        /// DataCollectionDictionary.Liatris2DeviceName.
        /// </summary>
        private static bool CheckDeviceInfoListForLiatris2(List<DeviceInfo> deviceInfoList)
        {
            bool ret = false;
            foreach (var deviceInfo in deviceInfoList)
            {
                if ("DES" == deviceInfo.ItemName)
                {
                    string desValue = deviceInfo.ItemValue.ToLowerInvariant();
                    desValue = desValue.Replace("mivolix", "");
                    desValue = desValue.Replace("series", "");
                    desValue = desValue.Replace(" ", "");
                    foreach (string bugDuplexUnit in DataCollectionDictionary.Liatris2DeviceName)
                    {
                        if (desValue == bugDuplexUnit.ToLowerInvariant())
                        {
                            ret = true;
                            break;
                        }
                    }

                    break;
                }
            }

            return ret;
        }

        /// <summary>
        /// For each key in Liatris2RemoveKey, removes the first item with that name and breaks
        /// before the enumerator can move again. rIndex restarts at zero for every key because
        /// earlier removals shift the positions. A key that occurs twice loses only its first
        /// occurrence.
        /// </summary>
        private static List<DeviceInfo> RemoveMentenansUnitDeviceInfo(List<DeviceInfo> deviceInfoList)
        {
            foreach (string removeKey in DataCollectionDictionary.Liatris2RemoveKey)
            {
                int rIndex = 0;
                foreach (var deviceInfo in deviceInfoList)
                {
                    if (removeKey == deviceInfo.ItemName)
                    {
                        deviceInfoList.RemoveAt(rIndex);
                        break;
                    }

                    rIndex++;
                }
            }

            return deviceInfoList;
        }

        /// <summary>
        /// Rewrites the ST item (status text) and the STT item (status category) from the other
        /// status items. One pass records positions and raw values. The device type then picks the
        /// rule: check scanners get joined error descriptions, lasers and unrecognized types keep
        /// their values, and inkjets and scanners get text built from ERRC, WGC, SSTC and STC.
        /// Items are changed in place and the same list is returned.
        /// </summary>
        private static List<DeviceInfo> UpdateStatusDeviceInfoList(List<DeviceInfo> deviceInfoList)
        {
            bool isCISS = false;
            bool isHideInkLow = false;
            bool isInkJetDevice = false;
            bool isLaserDevice = false;
            bool isScannerDevice = false;
            bool isCheckScannerDevice = false;
            // Starts as Normal and is replaced by the STT value when one exists. The inkjet and
            // scanner branch then raises or keeps it step by step.
            string stCategory = StatusCategory.Normal.ToString();
            string stValue = string.Empty;
            string erCValue = string.Empty;
            List<string> wgCList = new List<string>();
            string wgCCategory = StatusCategory.Normal.ToString();
            List<string> sstcList = new List<string>();
            List<string> stcList = new List<string>();
            string sstcCateValue = string.Empty;
            string sstcMargeValue = string.Empty;
            string scSttsValue = string.Empty;
            // Positions of the ST, STT and STC items. A value of -1 means the item is absent, and
            // then the matching write-back is skipped, so no new items are ever added here.
            int indexST = -1;
            int indexSTT = -1;
            int indexStc = -1;

            #region Collect value for calculating MIVOLIX device value

            // When a name occurs more than once, the later item wins for positions and single
            // values. WGC is the exception: every WGC item adds its codes to wgCList, so two WGC
            // items of "01,02" and "03" give three codes.
            for (int i = 0; i < deviceInfoList.Count; i++)
            {
                if ("ST" == deviceInfoList[i].ItemName)
                {
                    indexST = i;
                }
                else if ("STT".Equals(deviceInfoList[i].ItemName))
                {
                    indexSTT = i;
                    stCategory = deviceInfoList[i].ItemValue;
                }
                else if ("CISS".Equals(deviceInfoList[i].ItemName))
                {
                    // Only the exact string "1" sets the flag. CISS is passed to the error and
                    // warning helpers, which pick their text with it.
                    if ("1".Equals(deviceInfoList[i].ItemValue))
                    {
                        isCISS = true;
                    }
                }
                else if ("ILDISP".Equals(deviceInfoList[i].ItemName))
                {
                    if (MivolixInkLowDisplayProperty.IsHideInkLow(deviceInfoList[i].ItemValue))
                    {
                        isHideInkLow = true;
                    }
                }
                else if ("STC".Equals(deviceInfoList[i].ItemName))
                {
                    indexStc = i;
                    stValue = deviceInfoList[i].ItemValue;
                }
                else if ("SSTC".Equals(deviceInfoList[i].ItemName))
                {
                    sstcCateValue = deviceInfoList[i].ItemValue;
                }
                else if ("WGC".Equals(deviceInfoList[i].ItemName))
                {
                    // WGC holds comma-separated hex warning codes, each handled on its own later.
                    // An empty value still adds one empty entry, which later fails hex parsing and
                    // is skipped.
                    string[] itemValues = deviceInfoList[i].ItemValue.Split(',');
                    foreach (var itemValue in itemValues)
                    {
                        wgCList.Add(itemValue);
                    }
                }
                else if ("ERRC".Equals(deviceInfoList[i].ItemName))
                {
                    erCValue = deviceInfoList[i].ItemValue;
                }
                else if ("CSSTC".Equals(deviceInfoList[i].ItemName))
                {
                    scSttsValue = deviceInfoList[i].ItemValue;
                }
                else if ("DEVICETYPE".Equals(deviceInfoList[i].ItemName))
                {
                    // DEVICETYPE values are compared exactly. If none matches, all four flags stay
                    // false and the laser branch below handles the device.
                    if (deviceInfoList[i].ItemValue == "MivolixInkjet")
                    {
                        isInkJetDevice = true;
                    }
                    else if (deviceInfoList[i].ItemValue == "MivolixLasers")
                    {
                        isLaserDevice = true;
                    }
                    else if (deviceInfoList[i].ItemValue == "MivolixScanner")
                    {
                        isScannerDevice = true;
                    }
                    else if (deviceInfoList[i].ItemValue == DataCollectionDictionary.CheckScannerDeviceType)
                    {
                        isCheckScannerDevice = true;
                    }
                }
            }

            // If the device is a scanner device, clear ST char
            if (isScannerDevice)
            {
                // Clearing stValue here stops the STC code from supplying the fallback ST text in
                // the inkjet and scanner branch that scanners fall into.
                stValue = string.Empty;
            }

            // Check scanner: ST becomes the joined descriptions of the '#'-separated CSSTC codes,
            // and the STC item is overwritten with the raw CSSTC string. stCategory keeps the STT
            // value, so STT is rewritten unchanged. With an empty CSSTC, ST is set to an empty
            // string when it exists.
            if (isCheckScannerDevice)
            {
                if (!string.IsNullOrEmpty(scSttsValue))
                {
                    sstcMargeValue = GetCheckScannerStatusString(scSttsValue);

                    // Set CheckScanner error code
                    if (indexStc >= 0)
                    {
                        deviceInfoList[indexStc].ItemValue = scSttsValue;
                    }
                }
            }
            else if (isLaserDevice || (!isLaserDevice && !isInkJetDevice && !isScannerDevice))
            {
                if (indexST >= 0)
                {
                    sstcMargeValue = deviceInfoList[indexST].ItemValue;
                }

                if (indexSTT >= 0)
                {
                    stCategory = deviceInfoList[indexSTT].ItemValue;
                }
            }
            else
            {
                #region Create status string for calculate value

                // Set error char
                if (!string.IsNullOrEmpty(erCValue))
                {
                    // Inkjet and scanner branch. The ERRC hex code becomes the first part of the
                    // text, and its category replaces stCategory only when the helper returned
                    // text. An unparsable ERRC leaves both text and category unchanged.
                    string errorCharWithColor = GetErrorStatusString(erCValue, isCISS);
                    if (!string.IsNullOrEmpty(errorCharWithColor))
                    {
                        sstcMargeValue += errorCharWithColor;
                        stCategory = GetErrorCodeStatusCategory(erCValue);
                    }
                }

                // Set warning char
                if (wgCList.Count > 0)
                {
                    // One text per WGC code, in input order. Empty texts are skipped, and the
                    // others are joined with '#' after whatever text ERRC produced. Example: error
                    // text "E" with warning texts "", "W1" and "W2" gives "E#W1#W2".
                    sstcList = GetWarningStatusWithColor(wgCList, deviceInfoList, isCISS, isHideInkLow);
                    if (sstcList.Count > 0)
                    {
                        foreach (var warningCharWithColor in sstcList)
                        {
                            if (!string.IsNullOrEmpty(warningCharWithColor))
                            {
                                if (string.IsNullOrEmpty(sstcMargeValue))
                                {
                                    sstcMargeValue = warningCharWithColor;
                                }
                                else
                                {
                                    sstcMargeValue += string.Format("#{0}", warningCharWithColor);
                                }
                            }

                        }

                        // The warning category applies only while the category is still Normal, so
                        // an Error or Warning set from ERRC, or a non-Normal STT value, is not
                        // lowered.
                        if (stCategory == StatusCategory.Normal.ToString())
                        {
                            stCategory = GetWarningCodeStatusCategory(wgCList);
                        }

                        // When ink-low messages are hidden and no warning produced visible text,
                        // the device is reported as Idle rather than Normal or Warning.
                        if (isHideInkLow && string.IsNullOrEmpty(sstcMargeValue))
                        {
                            stCategory = StatusCategory.Idle.ToString();
                        }
                    }
                }

                // Set scanner unit's status string with color
                if (!string.IsNullOrEmpty(sstcCateValue))
                {
                    // SSTC holds comma-separated scanner-unit codes. Their texts and combined
                    // category are computed here and merged into ST and STT further down.
                    if (stcList.Count == 0)
                    {
                        stcList = GetScannerStatusStringList(sstcCateValue);
                        wgCCategory = GetScannerStatusCategory(sstcCateValue);
                    }
                }

                // Set sstc char
                if (!string.IsNullOrEmpty(stValue))
                {
                    // The STC code is a fallback: it supplies ST text only when neither ERRC nor
                    // WGC produced any, and it turns a Normal category into Idle.
                    if (string.IsNullOrEmpty(sstcMargeValue))
                    {
                        sstcMargeValue = GetStatusString(stValue);
                        if (stCategory == StatusCategory.Normal.ToString())
                        {
                            stCategory = StatusCategory.Idle.ToString();
                        }
                    }
                }

                #endregion

                #region Make status string

                // Scanner-unit texts are joined with '#'. The category is merged first, and that
                // merged category is then passed as the base category when the texts are combined.
                if (stcList.Count > 0)
                {
                    string wgCString = string.Empty;
                    foreach (var warningCharString in stcList)
                    {
                        if (!string.IsNullOrEmpty(warningCharString))
                        {
                            if (string.IsNullOrEmpty(wgCString))
                            {
                                wgCString = warningCharString;
                            }
                            else
                            {
                                wgCString += string.Format("#{0}", warningCharString);
                            }
                        }
                    }

                    stCategory = MergeStatusCategory(stCategory, wgCCategory);
                    sstcMargeValue = MergeStatusText(stCategory, sstcMargeValue, wgCCategory, wgCString);
                }

                #endregion
            }

            // Set ST from SSTC-ERRC-WGC_C
            if (indexST >= 0)
            {
                // Writes the built text back to ST, even when it is empty, so a device with no
                // active codes ends up with an empty ST.
                deviceInfoList[indexST].ItemValue = sstcMargeValue;
            }

            // Set STT by status category
            if (indexSTT >= 0)
            {
                // Writes the final category back to STT. The category can be an empty string when
                // GetErrorCodeStatusCategory or a merge returned empty.
                deviceInfoList[indexSTT].ItemValue = stCategory;
            }

            #endregion

            // GC.KeepAlive keeps the list reachable up to this point and has no effect on the
            // result.
            GC.KeepAlive(deviceInfoList);

            return deviceInfoList;
        }

        /// <summary>
        /// Parses the STC value as a hexadecimal byte with the invariant culture. Example: "1A"
        /// gives 26, which StatusCode turns into text. A value such as "1FF" overflows a byte and
        /// "G1" is not hex, so both give an empty string. A "0x" prefix is not accepted by
        /// AllowHexSpecifier.
        /// </summary>
        private static string GetStatusString(string statusCode)
        {
            byte errorCode = 0xFF;
            string stStr = string.Empty;
            if (!byte.TryParse(statusCode, System.Globalization.NumberStyles.AllowHexSpecifier, System.Globalization.CultureInfo.InvariantCulture, out errorCode))
            {
                return string.Empty;
            }
            // The StatusCode helper is created for each lookup and disposed right after it.
            using (var sttCode = new StatusCode())
            {
                stStr = sttCode.GetStatusString(errorCode);
            }
            return stStr;
        }

        /// <summary>
        /// Splits the SSTC value on commas and keeps the non-empty texts that
        /// ISProtocolDevicePropertyConverter returns. Codes with no text are dropped, so the list
        /// can be shorter than the number of codes.
        /// </summary>
        private static List<string> GetScannerStatusStringList(string sstcValue)
        {
            string[] sstcMsbLsb = sstcValue.Split(',');
            List<string> returnStringList = new List<string>();
            foreach (var msbLsb in sstcMsbLsb)
            {
                string statusStr = GetScannerStatusString(msbLsb);
                if (!string.IsNullOrEmpty(statusStr))
                {
                    returnStringList.Add(statusStr);
                }
            }
            return returnStringList;
        }

        private static string GetScannerStatusString(string statusCode)
        {
            return ISProtocolDevicePropertyConverter.GetValueStatus(statusCode);
        }

        /// <summary>
        /// Folds the category of every comma-separated code into one, starting from Normal.
        /// Example: codes giving Idle then Warning yield Normal+Idle = Idle, then Idle+Warning =
        /// Warning.
        /// </summary>
        private static string GetScannerStatusCategory(string sstcValue)
        {
            string[] sstcMsbLsb = sstcValue.Split(',');
            string returnCategory = StatusCategory.Normal.ToString();
            foreach (var msbLsb in sstcMsbLsb)
            {
                StatusCategory statusCategory = ISProtocolDevicePropertyConverter.GetStatusCategory(msbLsb);
                returnCategory = MergeStatusCategory(returnCategory, statusCategory.ToString());
            }
            return returnCategory;
        }

        /// <summary>
        /// Combines two category names by precedence. A base of Error or Offline wins outright. A
        /// base of Warning gives way only to Error, a base of Idle gives way to Error or Warning,
        /// and a base of Normal takes the other value. The order of arguments matters: base Warning
        /// with Offline gives Warning, while base Normal with Offline gives Offline.
        /// </summary>
        private static string MergeStatusCategory(string baseStatusCategory, string mergeStatusCategory)
        {
            string returnCategory = string.Empty;
            string errorCategory = StatusCategory.Error.ToString();
            string warningCategory = StatusCategory.Warning.ToString();
            string idleCategory = StatusCategory.Idle.ToString();
            string offlineCategory = StatusCategory.Offline.ToString();
            string normalCategory = StatusCategory.Normal.ToString();

            // The five names produced by StatusCategory.ToString(). Comparisons are exact, so a
            // category in any other case counts as unknown.
            HashSet<string> statusCategoryList = new HashSet<string>()
            {
                errorCategory,
                warningCategory,
                idleCategory,
                offlineCategory,
                normalCategory
            };

            // Unknown names: if both are unknown the result is empty. If only one is unknown the
            // other is returned, so Normal merged with an empty category stays Normal.
            if (!statusCategoryList.Contains(baseStatusCategory) && !statusCategoryList.Contains(mergeStatusCategory))
            {
                return string.Empty;
            }
            if (!statusCategoryList.Contains(baseStatusCategory))
            {
                return mergeStatusCategory;
            }
            if (!statusCategoryList.Contains(mergeStatusCategory))
            {
                return baseStatusCategory;
            }

            if (errorCategory == baseStatusCategory)
            {
                returnCategory = errorCategory;
            }
            else if (warningCategory == baseStatusCategory)
            {
                if (errorCategory == mergeStatusCategory)
                {
                    returnCategory = errorCategory;
                }
                else
                {
                    returnCategory = warningCategory;
                }
            }
            else if (idleCategory == baseStatusCategory)
            {
                if (errorCategory == mergeStatusCategory)
                {
                    returnCategory = errorCategory;
                }
                else if (warningCategory == mergeStatusCategory)
                {
                    returnCategory = warningCategory;
                }
                else
                {
                    returnCategory = idleCategory;
                }
            }
            else if (offlineCategory == baseStatusCategory)
            {
                returnCategory = offlineCategory;
            }
            else if (normalCategory == baseStatusCategory)
            {
                returnCategory = mergeStatusCategory;
            }

            return returnCategory;
        }

        /// <summary>
        /// Combines two status texts using their categories, with '#' as the separator. When both
        /// are Idle, the base text wins unless it is empty. When exactly one side is Idle, the
        /// other side's text is used alone. Otherwise both texts are joined as "base#merge", or the
        /// merge text is used alone when the base text is empty.
        /// </summary>
        private static string MergeStatusText(string baseStatusCategory, string baseStatus, string mergeStatusCategory, string mergeStatus)
        {
            string returnStatus = string.Empty;
            string errorCategory = StatusCategory.Error.ToString();
            string warningCategory = StatusCategory.Warning.ToString();
            string idleCategory = StatusCategory.Idle.ToString();
            string offlineCategory = StatusCategory.Offline.ToString();
            string normalCategory = StatusCategory.Normal.ToString();

            HashSet<string> statusCategoryList = new HashSet<string>()
            {
                errorCategory,
                warningCategory,
                idleCategory,
                offlineCategory,
                normalCategory
            };

            if (!statusCategoryList.Contains(baseStatusCategory) && !statusCategoryList.Contains(mergeStatusCategory))
            {
                return string.Empty;
            }
            if (!statusCategoryList.Contains(baseStatusCategory))
            {
                return mergeStatusCategory;
            }
            if (!statusCategoryList.Contains(mergeStatusCategory))
            {
                return baseStatusCategory;
            }

            if (baseStatusCategory == idleCategory
                && mergeStatusCategory == idleCategory)
            {
                returnStatus = !string.IsNullOrEmpty(baseStatus) ? baseStatus : mergeStatus;
            }
            else if (baseStatusCategory == idleCategory
                     && mergeStatusCategory != idleCategory)
            {
                returnStatus = mergeStatus;
            }
            else if (baseStatusCategory != idleCategory
                     && mergeStatusCategory == idleCategory)
            {
                returnStatus = baseStatus;
            }
            else
            {
                if (string.IsNullOrEmpty(baseStatus))
                {
                    returnStatus = mergeStatus;
                }
                else
                {
                    returnStatus = string.Format("{0}#{1}", baseStatus, mergeStatus);
                }
            }

            return returnStatus;
        }

        /// <summary>
        /// Parses the ERRC value as a hexadecimal byte. A value that does not parse gives an empty
        /// string, which makes the caller skip both the error text and the error category.
        /// </summary>
        private static string GetErrorStatusString(string statusCode, bool isCISS)
        {
            byte errorCode = 0xFF;
            string errorStr = string.Empty;
            if (!byte.TryParse(statusCode, System.Globalization.NumberStyles.AllowHexSpecifier, System.Globalization.CultureInfo.InvariantCulture, out errorCode))
            {
                return string.Empty;
            }
            // ErrorCode chooses the text from the code and the CISS flag. The helper is disposed
            // after the single lookup.
            using (var cospErrorCode = new ErrorCode())
            {
                errorStr = cospErrorCode.GetErrorString(errorCode, isCISS);
            }
            return errorStr;
        }

        /// <summary>
        /// Maps an ERRC hex code to a category. Codes that ErrorCode reports as paper out or as a
        /// different interface selected count only as Warning, every other parsed code is Error,
        /// and an unparsable value gives an empty string.
        /// </summary>
        private static string GetErrorCodeStatusCategory(string statusCode)
        {
            byte errorCode = 0xFF;
            string CategoryStr = StatusCategory.Normal.ToString();
            if (!byte.TryParse(statusCode, System.Globalization.NumberStyles.AllowHexSpecifier, System.Globalization.CultureInfo.InvariantCulture, out errorCode))
            {
                return string.Empty;
            }
            if (ErrorCode.IsPaperOut(errorCode) || ErrorCode.IsOtherIFIsSelected(errorCode))
            {
                CategoryStr = StatusCategory.Warning.ToString();
            }
            else if (!string.IsNullOrEmpty(statusCode))
            {
                CategoryStr = StatusCategory.Error.ToString();
            }
            return CategoryStr;
        }

        /// <summary>
        /// Produces one entry per warning code in the same order. Empty strings are kept in the
        /// list, and the caller skips them when joining.
        /// </summary>
        private static List<string> GetWarningStatusWithColor(List<string> warningCodeList, List<DeviceInfo> deviceInfoList, bool isCISS, bool isHideInkLow)
        {
            List<string> returnStringList = new List<string>();
            foreach (var warningCode in warningCodeList)
            {
                returnStringList.Add(GetWarningStatusWithColor(warningCode, deviceInfoList, isCISS, isHideInkLow));
            }
            GC.KeepAlive(deviceInfoList);
            return returnStringList;
        }

        /// <summary>
        /// Returns Warning when any parsable code is not flagged by WarningCode.IsNotWarning, and
        /// Normal otherwise. Unparsable codes are skipped, so a list holding only "zz" gives
        /// Normal.
        /// </summary>
        private static string GetWarningCodeStatusCategory(List<string> warningCodeList)
        {
            bool isError = false;
            string errorCategory = StatusCategory.Normal.ToString();
            foreach (var warningCode in warningCodeList)
            {
                byte code = 0xFF;
                if (!byte.TryParse(warningCode, System.Globalization.NumberStyles.AllowHexSpecifier, System.Globalization.CultureInfo.InvariantCulture, out code))
                {
                    continue;
                }
                if (!WarningCode.IsNotWarning(code))
                {
                    isError = true;
                    break;
                }
            }
            if (isError)
            {
                errorCategory = StatusCategory.Warning.ToString();
            }
            GC.KeepAlive(warningCodeList);
            return errorCategory;
        }
        /// <summary>
        /// Builds the colored text for one hex warning code. Ink codes choose an index into the ink
        /// descriptions that the first ICARRAYINFO item supplies for the device's model, and
        /// WarningCode formats the text. An empty DES value, an unparsable code or an incomplete
        /// ink list gives an empty string.
        /// </summary>
        private static string GetWarningStatusWithColor(string warningCode, List<DeviceInfo> deviceInfoList, bool isCISS, bool isHideInkLow)
        {
            List<string> inkDescriptionList = new List<string>();
            string deviceNumber = string.Empty;
            int icNumber = -1;
            byte code;
            string colorStatusStr = string.Empty;
            // Codes for which an ink index is computed from the high and low nibbles. Any other
            // code leaves icNumber at -1, which lets the text be built even when no ink
            // descriptions exist.
            var inkCodeList = new HashSet<byte>()
            {
                0x10,
                0x11,
                0x12,
                0x13,
                0x14,
                0x15,
                0x16,
                0x17,
                0x18,
                0x19,
                0x1A,
                0x51,
                0x52,
                0x53,
                0x54,
                0x55,
                0x56,
                0x57,
                0x58,
                0x59,
                0x5A,
                0x91,
                0x92
            };

            // Only the first DES item counts. If it is empty the warning gets no text at all. If
            // DES is missing, deviceNumber stays empty and the generic ink description lookup is
            // used.
            foreach (DeviceInfo deviceInfo in deviceInfoList)
            {
                if (deviceInfo.ItemName == "DES")
                {
                    if (string.IsNullOrEmpty(deviceInfo.ItemValue))
                    {
                        return string.Empty;
                    }

                    deviceNumber = deviceInfo.ItemValue;
                    break;
                }
            }

            if (!byte.TryParse(warningCode, System.Globalization.NumberStyles.AllowHexSpecifier, System.Globalization.CultureInfo.InvariantCulture, out code))
            {
                return string.Empty;
            }

            if (inkCodeList.Contains(code))
            {
                // value 10-1A => 0 - 10
                if (code >> 4 == 1)
                {
                    icNumber = code & 0x0F;
                }
                // value 51-5A => 0 - 9
                else if (code >> 4 == 5)
                {
                    icNumber = (code & 0x0F) - 1;
                }
                else if (code >> 4 == 7)
                {
                    icNumber = (code & 0x0F) - 1;
                }
                else if (code >> 4 == 8)
                {
                    icNumber = (code & 0x0F) - 1;
                }
                // value 91-92 => 0 - 1
                else if (code >> 4 == 9)
                {
                    icNumber = (code & 0x0F) - 1;
                }
            }

            // Turns each comma-separated hex code of the first ICARRAYINFO item into a
            // description, using the model-specific method chosen from the DES value. The first
            // matching model check wins.
            foreach (DeviceInfo deviceInfo in deviceInfoList)
            {
                if (deviceInfo.ItemName == "ICARRAYINFO")
                {
                    if (string.IsNullOrEmpty(deviceInfo.ItemValue))
                    {
                        break;
                    }

                    using (InkCartridgeInfo inkCartInfo = new InkCartridgeInfo())
                    {
                        string[] inkCodeArr = deviceInfo.ItemValue.Split(',');
                        foreach (var inkCodeStr in inkCodeArr)
                        {
                            byte icCode = 0;
                            string inkDescription = string.Empty;
                            if (!byte.TryParse(inkCodeStr, System.Globalization.NumberStyles.AllowHexSpecifier, System.Globalization.CultureInfo.InvariantCulture, out icCode))
                            {
                                // Parsing stops at the first non-hex entry. The count comparison
                                // after the loop then sees fewer descriptions than entries and
                                // returns an empty string.
                                break;
                            }
                            if (InkCartridgeInfo.IsPX7V(deviceNumber))
                            {
                                inkDescription = inkCartInfo.GetPX7VInkDescription(icCode);
                            }
                            else if (InkCartridgeInfo.IsAlster(deviceNumber))
                            {
                                inkDescription = inkCartInfo.GetAlsterInkDescription(icCode);
                            }
                            else if (InkCartridgeInfo.IsNeymar(deviceNumber))
                            {
                                inkDescription = inkCartInfo.GetNeymarInkDescription(icCode);
                            }
                            else if (InkCartridgeInfo.IsPersie(deviceNumber))
                            {
                                inkDescription = inkCartInfo.GetPersieInkDescription(icCode);
                            }
                            else if (InkCartridgeInfo.IsGaga(deviceNumber))
                            {
                                inkDescription = inkCartInfo.GetGagaInkDescription(icCode);
                            }
                            else if (InkCartridgeInfo.IsFusion(deviceNumber))
                            {
                                inkDescription = inkCartInfo.GetFusionInkDescription(icCode);
                            }
                            else
                            {
                                inkDescription = inkCartInfo.GetInkDescription(icCode);
                            }

                            // A code with no description also stops the loop, with the same
                            // effect: the warning gets an empty text.
                            if (string.IsNullOrEmpty(inkDescription))
                            {
                                break;
                            }

                            inkDescriptionList.Add(inkDescription);
                        }

                        // All entries must be described. Example: "01,zz,03" yields one
                        // description for three entries, so the method returns empty.
                        if (inkCodeArr.Length != inkDescriptionList.Count)
                        {
                            return string.Empty;
                        }

                        // Only the first ICARRAYINFO item is read, whether or not its descriptions
                        // were used.
                        break;
                    }
                }
            }

            // The description list must reach the computed index. Example: index 3 needs at least
            // 4 descriptions. A non-ink code (index -1) passes even with an empty list, while an
            // ink code with no ICARRAYINFO gives an empty string.
            if (inkDescriptionList.Count >= icNumber + 1)
            {
                using (WarningCode warningCodeHelper = new WarningCode())
                {
                    // HideInkLow is set before the lookup so the helper can hide ink-low texts.
                    // UpdateStatusDeviceInfoList then treats an all-empty result under this flag
                    // as Idle.
                    warningCodeHelper.HideInkLow = isHideInkLow;
                    colorStatusStr = warningCodeHelper.GetWarningStringWithColor(code, isCISS, inkDescriptionList);
                }
            }

            GC.KeepAlive(deviceInfoList);
            return colorStatusStr;

        }

        /// <summary>
        /// Splits the CSSTC value on '#', keeps the non-empty descriptions from EPCSErrorCode, and
        /// joins them with " / ". Example: codes "A#B", where only A has a description, give that
        /// description alone. If no code has a description, the result is empty.
        /// </summary>
        private static string GetCheckScannerStatusString(string csStcValue)
        {
            string[] errorCodes = csStcValue.Split('#');

            List<string> dstCodes = new List<string>();
            foreach (var errorCode in errorCodes)
            {
                string dstCode = EPCSErrorCode.GetErrorString(errorCode);
                if (!string.IsNullOrEmpty(dstCode))
                {
                    dstCodes.Add(dstCode);
                }
            }

            string csSttsDst = string.Empty;
            if (dstCodes.Count > 0)
            {
                csSttsDst = string.Join(INFO_SEPARATOR_DST, dstCodes);
            }

            return csSttsDst;
        }

        /// <summary>
        /// Check devceInfoList whether there is need to check SideMPTray or not
        /// </summary>
        /// <param name="properties">Device information list</param>
        /// <returns>need to check SideMPTray</returns>
        private static bool CheckDeviceInfoListForSideMPTray(IList<IPrinterProperty> properties)
        {
            // True when some INPUTn property (positive numeric suffix) has "9" as its first comma
            // field. Any INPUT entry with fewer than seven fields returns false at once, even if a
            // later entry would match.
            bool retSideMPTray = false;

            foreach (var deviceInfo in properties)
            {
                if (IsMultiValuesOfINPUT(deviceInfo))
                {
                    string inputKey = typeof(MultiValuesKeys.INPUT).Name;
                    string key = deviceInfo.Key;
                    if (!string.IsNullOrEmpty(key) && key.StartsWith(inputKey))
                    {
                        string[] values = deviceInfo.Value.Split(',');
                        string category = string.Empty;
                        // The Split result is never null, so only the field count matters here.
                        // Seven fields is the minimum the INPUT format checks elsewhere in this
                        // class also require.
                        if (values == null || values.Length < 7)
                        {
                            return false;
                        }
                        else
                        {
                            category = string.IsNullOrEmpty(values[0]) ? string.Empty : values[0];
                            if ("9" == category)
                            {
                                retSideMPTray = true;
                            }
                        }

                        if (retSideMPTray)
                        {
                            break;
                        }
                    }
                }
            }

            GC.KeepAlive(properties);
            return retSideMPTray;
        }

        /// <summary>
        /// Renames the first entry of the first PPU item that equals "mp tray" in any case to "Side
        /// MP Tray", keeping ';' as the separator. Example: "lc1;MP Tray" becomes "lc1;Side MP
        /// Tray". Other entries and later PPU items are untouched.
        /// </summary>
        private static List<DeviceInfo> ConvertPPUFromMPTrayToSideMPTray(List<DeviceInfo> deviceInfoList)
        {
            for (int i = 0; i < deviceInfoList.Count; i++)
            {
                if ("PPU" == deviceInfoList[i].ItemName)
                {
                    string[] inputDevices = deviceInfoList[i].ItemValue.Split(';');
                    for (int j = 0; j < inputDevices.Length; j++)
                    {
                        if (inputDevices[j].ToLowerInvariant() == "mp tray")
                        {
                            inputDevices[j] = "Side MP Tray";
                            break;
                        }
                    }
                    deviceInfoList[i].ItemValue = string.Join(";", inputDevices);
                    break;
                }
            }

            return deviceInfoList;
        }

        /// <summary>
        /// True when the first DEVICETYPE item equals the check-scanner device type, or when the
        /// first SCNTYPE item equals "CheckScanner". The two loops are independent, so a DEVICETYPE
        /// mismatch does not prevent the SCNTYPE match.
        /// </summary>
        private static bool CheckDeviceInfoListForCheckScanner<Type>(List<Type> deviceInfoList, Func<Type, string> itemName, Func<Type, string> itemValue)
        {
            bool retCheckScanner = false;

            foreach (var deviceInfo in deviceInfoList)
            {
                if ("DEVICETYPE" == itemName(deviceInfo))
                {
                    if (DataCollectionDictionary.CheckScannerDeviceType != itemValue(deviceInfo))
                    {
                        break;
                    }
                    else
                    {
                        retCheckScanner = true;
                        break;
                    }
                }
            }

            foreach (var deviceInfo in deviceInfoList)
            {
                if ("SCNTYPE" == itemName(deviceInfo))
                {
                    if ("CheckScanner" != itemValue(deviceInfo))
                    {
                        break;
                    }
                    else
                    {
                        retCheckScanner = true;
                        break;
                    }
                }
            }

            return retCheckScanner;
        }

        /// <summary>
        /// True as soon as any item is named CARDSC, whatever its value. It decides whether the
        /// MICR error count item is added.
        /// </summary>
        private static bool CheckDeviceInfoListForCheckScannerMSR<Type>(List<Type> deviceInfoList, Func<Type, string> itemName, Func<Type, string> itemValue)
        {
            bool retCheckScannerMSR = false;

            foreach (var deviceInfo in deviceInfoList)
            {
                if ("CARDSC" == itemName(deviceInfo))
                {
                    retCheckScannerMSR = true;
                    break;
                }
            }

            return retCheckScannerMSR;
        }

        /// <summary>
        /// Counts check-scanner alerts logged for this device from seven days before now up to now,
        /// and appends them as items. CSFDERRC and CSERRC are always added, and CSMICRERRC only
        /// when a CARDSC item exists. Counts are written as plain decimal text.
        /// </summary>
        private static List<DeviceInfo> AddErrorDetectedCounts(long deviceId, List<DeviceInfo> deviceInfoList)
        {
            DateTime endDate = DateTime.Now;
            DateTime startDate = endDate.AddDays(DEVICE_INFO_CS_COLLECT_DAYS);
            
            long csFeedErrorCount = 0L;
            long csMICRErrorCount = 0L;
            long csServiceCallErrorCount = 0L;

            GetErrorDetectedCounts(deviceId, startDate, endDate, 
                                   out csFeedErrorCount, out csMICRErrorCount, out csServiceCallErrorCount);

            DeviceInfo countInfo = new DeviceInfo()
            {
                DeviceId = deviceId,
                ItemName = "CSFDERRC",
                ItemValue = csFeedErrorCount.ToString(),
            };
            deviceInfoList.Add(countInfo);

            if (CheckDeviceInfoListForCheckScannerMSR(deviceInfoList, info => { return info.ItemName; }, info => { return info.ItemValue; }))
            {
                countInfo = new DeviceInfo()
                {
                    DeviceId = deviceId,
                    ItemName = "CSMICRERRC",
                    ItemValue = csMICRErrorCount.ToString(),
                };
                deviceInfoList.Add(countInfo);
            }

            countInfo = new DeviceInfo()
            {
                DeviceId = deviceId,
                ItemName = "CSERRC",
                ItemValue = csServiceCallErrorCount.ToString(),
            };
            deviceInfoList.Add(countInfo);

            return deviceInfoList;
        }

        /// <summary>
        /// Appends a new EDAAV item without checking for an existing one, so calling it twice on
        /// one list gives two items.
        /// </summary>
        private static List<DeviceInfo> AddEDAAgentVersion(long deviceId, List<DeviceInfo> deviceInfoList)
        {
            DeviceInfo deviceInfo = new DeviceInfo()
            {
                DeviceId = deviceId,
                ItemName = EDAAGENT_VERSION_KEY,
                ItemValue = EDAAgentProductVersion,
            };
            deviceInfoList.Add(deviceInfo);
            return deviceInfoList;
        }

        /// <summary>
        /// Add FWCERT to device info if not exist
        /// If exist, set correct value
        /// </summary>
        /// <param name="deviceId">Device id.</param>
        /// <param name="deviceInfoList">Device information list.</param>
        /// <returns>Device information list.</returns>
        private static List<DeviceInfo> AddOrUpdateFWCERT(long deviceId, List<DeviceInfo> deviceInfoList, string nwDeviceIp = "")
        {
            // Looks for an FWCERT item with this device id. An existing value that is not
            // Authentic is replaced: by a fresh certification check when a network IP is given,
            // otherwise by Authentic. A missing item is added as Authentic. Only the first
            // matching item is handled.
            bool foundFWCERT = false;
            foreach (DeviceInfo deviceInfo in deviceInfoList)
            {
                if (deviceId == deviceInfo.DeviceId && "FWCERT" == deviceInfo.ItemName)
                {
                    foundFWCERT = true;

                    // Set correct value if record exist
                    if (PCC.Network.FWCert.CertificationStatus.Authentic.ToString() != deviceInfo.ItemValue)
                    {
                        if (!string.IsNullOrEmpty(nwDeviceIp))
                        {
                            // The check result is stored through ToString(), so the item holds the
                            // status name in the same form as the Authentic value used elsewhere.
                            deviceInfo.ItemValue = DataCollectionForDevice.FwCheckCertification(nwDeviceIp, deviceId).ToString();
                        }
                        else
                        {
                            deviceInfo.ItemValue = PCC.Network.FWCert.CertificationStatus.Authentic.ToString();
                        }
                    }
                    break;
                }
            }

            // FWCERT not found, add record
            if (!foundFWCERT)
            {
                DeviceInfo deviceInfo = new DeviceInfo()
                {
                    DeviceId = deviceId,
                    ItemName = "FWCERT",
                    ItemValue = PCC.Network.FWCert.CertificationStatus.Authentic.ToString()
                };
                deviceInfoList.Add(deviceInfo);
            }

            return deviceInfoList;
        }

        /// <summary>
        /// Reads the alert logs for the device within the date range and counts each '#'-separated
        /// status code found in STATUS_CODE_ALERT_TYPE_DICT. The out values are reset to zero
        /// before counting. The database call must return a list, not null, because it is
        /// enumerated directly.
        /// </summary>
        private static void GetErrorDetectedCounts(long deviceId, DateTime fromDate, DateTime toDate, 
                                                   out long csFeedErrorCount, out long csMICRErrorCount, out long csServiceCallErrorCount)
        {
            List<AlertLog> alertLogList = DBAccessProcedure.GetAlertLogByDeviceIdAndDate(deviceId, fromDate, toDate);

            csFeedErrorCount = 0;
            csMICRErrorCount = 0;
            csServiceCallErrorCount = 0;

            foreach(var alertLog in alertLogList)
            {
                if (!string.IsNullOrEmpty(alertLog.StatusCode))
                {
                    // One log can raise several counters, and repeats count each time. Example:
                    // "3MA31#AAA21#3MA31" gives two feed errors and one service call error.
                    string[] alertCodeArr = alertLog.StatusCode.Split('#');
                    if (alertCodeArr != null)
                    {
                        foreach (var alertStr in alertCodeArr)
                        {
                            if (CheckScanner.STATUS_CODE_ALERT_TYPE_DICT.ContainsKey(alertStr))
                            {
                                switch(CheckScanner.STATUS_CODE_ALERT_TYPE_DICT[alertStr])
                                {
                                    case AlertCountType.FeedError:
                                        csFeedErrorCount++;
                                        break;
                                    case AlertCountType.MICRError:
                                        csMICRErrorCount++;
                                        break;
                                    case AlertCountType.ServiceCallError:
                                        csServiceCallErrorCount++;
                                        break;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Convert list to DataCollectInfoList
        /// </summary>
        /// <param name="condition">collect condition.</param>
        /// <param name="collectId">collect ID.</param> 
        /// <param name="deviceId">device ID.</param>
        /// <param name="deviceInfoList">list to check and convert.</param>
        /// <param name="collectStatus">collectStatus.</param>
        /// <param name="outCollectStatus">collectStatus.</param>
        /// <returns>Device information list</returns>
        public static List<DataCollectInfo> ToDataCollectInfo(DataCollectKind condition, long collectId, long deviceId, IList<IPrinterProperty> deviceInfoList, 
                                                             CollectStateKind collectStatus, out CollectStateKind outCollectStatus)
        {
            // Builds collection rows for one collection kind. Usage kinds are checked for numeric
            // values first, the raw properties are filtered by the kind's registry, ST text is
            // reformatted, then multi-value items and model adjustments are added for each kind
            // involved, and the agent version row comes last. outCollectStatus starts as the given
            // status and becomes Failure only when the usage check fails.
            List<DataCollectInfo> convertDataCollectInfoList = new List<DataCollectInfo>();
            outCollectStatus = collectStatus;
            bool deviceUsageNumberConvertFail = false;
            // For DeviceUsage and HourlyPeakUsage, the first registered key marked true whose
            // value parses as neither int nor double sets Failure and stops the scan. Example:
            // "12.5" passes through the double parse, but "abc" fails.
            if ((condition == DataCollectKind.DeviceUsage) || (condition == DataCollectKind.HourlyPeakUsage))//DeviceUsageCount number to int conversion fail.
            {
                bool usageCountChk = false;
                int temp = 0;
                double temp1 = 0.0;
                foreach (var item in deviceInfoList)
                {
                    // Check Usage count number to int conversion.
                    if (DataCollectionDictionary.RegistDeviceUsageList.ContainsKey(item.Key))
                    {
                        if (DataCollectionDictionary.RegistDeviceUsageList.TryGetValue(item.Key, out usageCountChk))
                        {
                            if (usageCountChk == true && int.TryParse(item.Value, out temp) == false && double.TryParse(item.Value, out temp1) == false)         // conversion fail
                            {
                                deviceUsageNumberConvertFail = true;
                                outCollectStatus = CollectStateKind.Failure;
                                break;
                            }
                        }
                    }
                }
            }
            // Filtering by kind: usage kinds keep keys in RegistDeviceUsageList, SupplyUsage keeps
            // RegistSupplyUsage, and AccessaryInventory keeps RegistAccessaryInventory. Any other
            // kind, including RetryDataCollect, keeps every raw property.
            foreach (var item in deviceInfoList)
            {
                bool registFlag = false;
                if ((condition == DataCollectKind.DeviceUsage) || (condition == DataCollectKind.HourlyPeakUsage))
                {
                    if(!DataCollectionDictionary.RegistDeviceUsageList.ContainsKey(item.Key))
                    {
                        continue;
                    }
                    // After a failed numeric check, every usage key marked true is left out, while
                    // registered keys marked false are still recorded.
                    if(DataCollectionDictionary.RegistDeviceUsageList.TryGetValue(item.Key, out registFlag) && registFlag && deviceUsageNumberConvertFail)
                    {
                        continue;
                    }
                }
                else if (condition == DataCollectKind.SupplyUsage)
                {
                    if (!DataCollectionDictionary.RegistSupplyUsage.ContainsKey(item.Key))
                    {
                        continue;
                    }
                }
                else if(condition == DataCollectKind.AccessaryInventory)
                {
                    if (!DataCollectionDictionary.RegistAccessaryInventory.ContainsKey(item.Key))
                    {
                        continue;
                    }
                }

                DataCollectInfo convertDataCollectInfo = new DataCollectInfo()
                {
                    DataCollectId = collectId,
                    DeviceId = deviceId,
                    ItemName = item.Key,
                    ItemValue = item.Value
                };
                // ST text drops one leading '#' and then turns the remaining '#' separators into "
                // / ". Example: "#A#B" becomes "A / B". An empty ST value is stored as it is.
                if(item.Key == "ST")
                {
                    string stValue = item.Value;
                    if (!string.IsNullOrEmpty(stValue))
                    {
                        if (stValue.StartsWith("#"))
                        {
                            stValue = stValue.Remove(0, 1);
                        }
                        convertDataCollectInfo.ItemValue = stValue.Replace("#", " / ");
                    }
                }
                convertDataCollectInfoList.Add(convertDataCollectInfo);
            }

            // RetryDataCollect processes the three regular kinds in turn on the same row list. Any
            // other kind is processed on its own.
            List<DataCollectKind> retCollectKindList = new List<DataCollectKind>();
            if (condition == DataCollectKind.RetryDataCollect)
            {
                retCollectKindList.Add(DataCollectKind.DeviceUsage);
                retCollectKindList.Add(DataCollectKind.SupplyUsage);
                retCollectKindList.Add(DataCollectKind.AccessaryInventory);
            }
            else
            {
                retCollectKindList.Add(condition);
            }
            
            foreach(var retCollectKind in retCollectKindList)
            {
                // Multi-value rows for this kind are appended to the shared list through the ref
                // argument before the checks below read it.
                SetDeviceInfoFromMultiValues(retCollectKind, collectId, deviceId, deviceInfoList, ref convertDataCollectInfoList);

                // A print server is detected from the DES row after each expansion. The list is
                // then cut back to the four identity items, so for a retry, rows added by a later
                // kind are removed again in that kind's own pass.
                bool printServer = CheckPrintServer(convertDataCollectInfoList);
                if (printServer)
                {
                    convertDataCollectInfoList = RemovePrintServerInfo(convertDataCollectInfoList);
                }

                // The DXU removal, the maintenance-unit removal and the tray renaming each apply
                // to one kind only and are skipped for print servers, whose rows were already cut
                // back.
                if (
                    (retCollectKind == DataCollectKind.AccessaryInventory)
                    && (!printServer && CheckDataCollectInfo(convertDataCollectInfoList))
                   )
                {
                    convertDataCollectInfoList = RemoveBugDeviceInfo(convertDataCollectInfoList);
                }
                if (retCollectKind == DataCollectKind.SupplyUsage && !printServer
                    && CheckDataCollectInfoForLiatris2(convertDataCollectInfoList))
                {
                    convertDataCollectInfoList = RemoveMentenansUnitDeviceInfo(convertDataCollectInfoList);
                }
                // As in ToDeviceInfoList, the Side MP Tray decision reads the raw properties, not
                // the filtered rows.
                if ((retCollectKind == DataCollectKind.AccessaryInventory) && (!printServer)
                   && CheckDeviceInfoListForSideMPTray(deviceInfoList))
                {
                    convertDataCollectInfoList = ConvertPPUFromMPTrayToSideMPTray(convertDataCollectInfoList);
                }
                // Check-scanner counts are added for usage kinds only. Their window runs from the
                // last collection date recorded for that kind up to now.
                if (retCollectKind == DataCollectKind.DeviceUsage || retCollectKind == DataCollectKind.HourlyPeakUsage)
                {
                    if (CheckDeviceInfoListForCheckScanner(convertDataCollectInfoList, info => { return info.ItemName; }, info => { return info.ItemValue; }))
                    {
                        convertDataCollectInfoList = AddErrorDetectedCounts(retCollectKind, collectId, deviceId, convertDataCollectInfoList);
                    }
                }
            }

            // Appended after all kind passes, so a retry still gets one EDAAV row.
            convertDataCollectInfoList = AddEDAAgentVersion(collectId, deviceId, convertDataCollectInfoList);

            GC.KeepAlive(deviceInfoList);

            return convertDataCollectInfoList;
        }

        /// <summary>
        /// Collect value for MultiValues
        /// </summary>
        /// <param name="condition">Collection condition.</param>
        /// <param name="collectId">Collection id.</param>
        /// <param name="deviceId">Device id.</param>
        /// <param name="deviceInfoList">Device information list.</param>
        /// <param name="returnData">return list.</param>
        /// <returns>Is exist MultiValues in DeviceInfoList.</returns>
        private static bool SetDeviceInfoFromMultiValues(DataCollectKind condition, long collectId, long deviceId, IList<IPrinterProperty> deviceInfoList, ref List<DataCollectInfo> returnData)
        {
            // Appends the converted rows for one collection kind to returnData and returns true
            // when at least one row was added. Kinds other than DeviceUsage, HourlyPeakUsage,
            // SupplyUsage and AccessaryInventory leave both lists null, so nothing is added and
            // the result is false.
            bool ret = false;
            List<Func<IList<IPrinterProperty>, List<DeviceInfo>>> converterList = null;
            List<Func<IPrinterProperty, Boolean>> decisionList = null;

            switch (condition)
            {
                case DataCollectKind.DeviceUsage:
                case DataCollectKind.HourlyPeakUsage:
                    converterList = DataCollectionDictionary.RegistDeviceUsageMultiValuesConverterList;
                    decisionList = DataCollectionDictionary.RegistDeviceUsageMultiValuesDecisionList;
                    break;
                case DataCollectKind.SupplyUsage:
                    converterList = DataCollectionDictionary.RegistSupplyUsageMultiValuesConverterList;
                    decisionList = DataCollectionDictionary.RegistSupplyUsageMultiValuesDecisionList;
                    break;
                case DataCollectKind.AccessaryInventory:
                    converterList = DataCollectionDictionary.RegistAccessaryInventoryMultiValuesConverterList;
                    decisionList = DataCollectionDictionary.RegistAccessaryInventoryMultiValuesDecisionList;
                    break;
            }
            if ((converterList != null) && (decisionList != null))
            {

                foreach (var converter in converterList)
                {
                    List<DeviceInfo> retMultiValuesDeviceInfoList = converter(deviceInfoList);
                    if (retMultiValuesDeviceInfoList.Count > 0)
                    {
                        foreach (var multiDeviceInfo in retMultiValuesDeviceInfoList)
                        {
                            bool isMultiDevInfoUsable = false;

                            foreach (var decisionFunc in decisionList)
                            {
                                // Each candidate is wrapped in a new WebPrinterProperty for every
                                // decision function and disposed after the check, exactly as in
                                // ToDeviceInfoList.
                                using (var property = new WebPrinterProperty())
                                {
                                    property.Key = multiDeviceInfo.ItemName;
                                    property.Value = multiDeviceInfo.ItemValue;
                                    if (decisionFunc(property))
                                    {
                                        isMultiDevInfoUsable = true;
                                        break;
                                    }
                                }
                            }
                            // Fallback: a row rejected by every decision function is still kept
                            // when its name is registered for the same kind.
                            if (!isMultiDevInfoUsable)
                            {
                                switch (condition)
                                {
                                    case DataCollectKind.DeviceUsage:
                                    case DataCollectKind.HourlyPeakUsage:
                                        isMultiDevInfoUsable = DataCollectionDictionary.RegistDeviceUsageList.ContainsKey(multiDeviceInfo.ItemName);
                                        break;
                                    case DataCollectKind.SupplyUsage:
                                        isMultiDevInfoUsable = DataCollectionDictionary.RegistSupplyUsage.ContainsKey(multiDeviceInfo.ItemName);
                                        break;
                                    case DataCollectKind.AccessaryInventory:
                                        isMultiDevInfoUsable = DataCollectionDictionary.RegistAccessaryInventory.ContainsKey(multiDeviceInfo.ItemName);
                                        break;
                                }
                            }
                            if (isMultiDevInfoUsable)
                            {
                                DataCollectInfo convertDataCollectInfo = new DataCollectInfo()
                                {
                                    DataCollectId = collectId,
                                    DeviceId = deviceId,
                                    ItemName = multiDeviceInfo.ItemName,
                                    ItemValue = multiDeviceInfo.ItemValue
                                };
                                returnData.Add(convertDataCollectInfo);
                                ret = true;
                            }
                        }
                    }
                }
            }
            GC.KeepAlive(converterList);
            GC.KeepAlive(decisionList);
            return ret;
        }

        /// <summary>
        /// Check DataCollectInfo is BugDuplexUnit to display message
        /// </summary>
        /// <param name="dataCollectInfoList">device information list.</param>
        /// <returns>message</returns>
        private static bool CheckDataCollectInfo(List<DataCollectInfo> dataCollectInfoList)
        {
            // DataCollectInfo counterpart of CheckDeviceInfoList: only the first DES row is
            // normalized (lowercased, two fixed substrings and spaces removed) and matched against
            // BugDuplexUnit.
            bool ret = false;
            foreach (var dataCollectInfo in dataCollectInfoList)
            {
                if ("DES" == dataCollectInfo.ItemName)
                {
                    string desValue = dataCollectInfo.ItemValue.ToLowerInvariant();
                    desValue = desValue.Replace("mivolix", "");
                    desValue = desValue.Replace("series", "");
                    desValue = desValue.Replace(" ", "");
                    foreach (string bugDuplexUnit in DataCollectionDictionary.BugDuplexUnit)
                    {
                        if (desValue == bugDuplexUnit.ToLowerInvariant())
                        {
                            ret = true;
                            break;
                        }
                    }

                    break;
                }
            }

            return ret;
        }

        /// <summary>
        /// Check DataCollectInfo is BugDuplexUnit to display message
        /// </summary>
        /// <param name="dataCollectInfoList">device information list.</param>
        /// <returns>message</returns>
        private static bool CheckDataCollectInfoForLiatris2(List<DataCollectInfo> dataCollectInfoList)
        {
            // Same first-DES normalization, matched against Liatris2DeviceName. It decides whether
            // the Liatris2RemoveKey rows are dropped from SupplyUsage results.
            bool ret = false;
            foreach (var dataCollectInfo in dataCollectInfoList)
            {
                if ("DES" == dataCollectInfo.ItemName)
                {
                    string desValue = dataCollectInfo.ItemValue.ToLowerInvariant();
                    desValue = desValue.Replace("mivolix", "");
                    desValue = desValue.Replace("series", "");
                    desValue = desValue.Replace(" ", "");
                    foreach (string bugDuplexUnit in DataCollectionDictionary.Liatris2DeviceName)
                    {
                        if (desValue == bugDuplexUnit.ToLowerInvariant())
                        {
                            ret = true;
                            break;
                        }
                    }

                    break;
                }
            }

            return ret;
        }

        /// <summary>
        /// Check if device is PrintServer
        /// </summary>
        /// <param name="dataCollectInfoList">device information list</param>
        /// <returns>Is PrintServer device</returns>
        private static bool CheckPrintServer(List<DataCollectInfo> dataCollectInfoList)
        {
            // Only the first DES row is compared. A later DES row, or a print-server name with
            // extra spaces, is not detected.
            bool ret = false;

            foreach (var dataCollectInfo in dataCollectInfoList)
            {
                if ("DES" == dataCollectInfo.ItemName)
                {
                    if (dataCollectInfo.ItemValue.ToLowerInvariant() == PrintServer.ToLowerInvariant())
                    {
                        ret = true;
                    }
                    break;
                }
            }

            return ret;
        }

        /// <summary>
        /// RemoveBugDeviceInfo
        /// </summary>
        /// <param name="dataCollectInfoList">device information list</param>
        /// <returns>device information list</returns>
        private static List<DataCollectInfo> RemoveBugDeviceInfo(List<DataCollectInfo> dataCollectInfoList)
        {
            // Removes the first DXU row. The break after RemoveAt keeps the foreach enumerator
            // from running over a list that has changed.
            int rIndex = 0;
            foreach (var dataCollectInfo in dataCollectInfoList)
            {
                if ("DXU" == dataCollectInfo.ItemName)
                {
                    dataCollectInfoList.RemoveAt(rIndex);
                    break;
                }

                rIndex++;
            }

            return dataCollectInfoList;
        }

        /// <summary>
        /// For each key in Liatris2RemoveKey, removes its first matching row. The index restarts
        /// for every key because the earlier removals shift positions.
        /// </summary>
        private static List<DataCollectInfo> RemoveMentenansUnitDeviceInfo(List<DataCollectInfo> dataCollectInfoList)
        {
            foreach (string removeKey in DataCollectionDictionary.Liatris2RemoveKey)
            {
                int rIndex = 0;
                foreach (var dataCollectInfo in dataCollectInfoList)
                {
                    if (removeKey == dataCollectInfo.ItemName)
                    {
                        dataCollectInfoList.RemoveAt(rIndex);
                        break;
                    }

                    rIndex++;
                }
            }

            return dataCollectInfoList;
        }

        /// <summary>
        /// RemovePrintServerInfo
        /// </summary>
        /// <param name="dataCollectInfoList">device information list</param>
        /// <returns>device information list</returns>
        private static List<DataCollectInfo> RemovePrintServerInfo(List<DataCollectInfo> dataCollectInfoList)
        {
            // Walks backwards so that RemoveAt never shifts a row that has not been visited yet.
            // Every row except DES, IP, MAC and RAMSIZE is removed, and duplicates of those four
            // are all kept.
            for (int i = dataCollectInfoList.Count - 1; i >= 0; --i)
            {
                if ("DES" != dataCollectInfoList[i].ItemName && "IP" != dataCollectInfoList[i].ItemName
                    && "MAC" != dataCollectInfoList[i].ItemName && "RAMSIZE" != dataCollectInfoList[i].ItemName)
                {
                    dataCollectInfoList.RemoveAt(i);
                }
            }

            return dataCollectInfoList;
        }

        /// <summary>
        /// Same rule as the DeviceInfo form: within the first PPU row, the first entry equal to "mp
        /// tray" in any case becomes "Side MP Tray".
        /// </summary>
        private static List<DataCollectInfo> ConvertPPUFromMPTrayToSideMPTray(List<DataCollectInfo> dataCollectInfoList)
        {
            for (int i = 0; i < dataCollectInfoList.Count; i++)
            {
                if ("PPU" == dataCollectInfoList[i].ItemName)
                {
                    string[] inputDevices = dataCollectInfoList[i].ItemValue.Split(';');
                    for (int j = 0; j < inputDevices.Length; j++)
                    {
                        if (inputDevices[j].ToLowerInvariant() == "mp tray")
                        {
                            inputDevices[j] = "Side MP Tray";
                            break;
                        }
                    }
                    dataCollectInfoList[i].ItemValue = string.Join(";", inputDevices);
                    break;
                }
            }

            return dataCollectInfoList;
        }

        /// <summary>
        /// Add EDAAgent version to device collection list
        /// </summary>
        /// <param name="collectId">Collect id</param>
        /// <param name="deviceId">Device id</param>
        /// <param name="dataCollectInfoList">device collection list</param>
        /// <returns>List with EDAAgent version</returns>
        private static List<DataCollectInfo> AddEDAAgentVersion(long collectId, long deviceId, List<DataCollectInfo> dataCollectInfoList)
        {
            // Appends without checking for an existing EDAAV row. The row carries both the
            // collection id and the device id.
            DataCollectInfo dataCollectInfo = new DataCollectInfo()
            {
                DataCollectId = collectId,
                DeviceId = deviceId,
                ItemName = EDAAGENT_VERSION_KEY,
                ItemValue = EDAAgentProductVersion,
            };
            dataCollectInfoList.Add(dataCollectInfo);
            return dataCollectInfoList;
        }

        /// <summary>
        /// Collection-row form of the check-scanner counts. The window starts at the latest
        /// LastCollectedDatetime stored for this kind and device and ends now. With no stored date,
        /// the counts stay zero but the rows are still added.
        /// </summary>
        private static List<DataCollectInfo> AddErrorDetectedCounts(DataCollectKind condition, long collectId, long deviceId, List<DataCollectInfo> dataCollectInfoList)
        {
            long csFeedErrorCount = 0L;
            long csMICRErrorCount = 0L;
            long csServiceCallErrorCount = 0L;

            // Queries with a single filter entry for this kind and device. A null result leaves
            // all counts at zero.
            List<DataCollectDate> dataCollectDateList = DBAccessProcedure.GetDataCollectDate(new List<DataCollectDate>()
            {
                new DataCollectDate()
                {
                    CollectCondition = (int)condition,
                    DeviceId = deviceId,
                },
            });

            if (dataCollectDateList != null)
            {
                DateTime? minDateTime = null;
                // Dates without a value are skipped. Each later date replaces the held one, so the
                // variable ends up holding the latest date. Example: dates at 09:00 and 11:00 give
                // an 11:00 start.
                foreach (DataCollectDate dataCollectDate in dataCollectDateList)
                {
                    if (dataCollectDate.LastCollectedDatetime.HasValue)
                    {
                        if (!minDateTime.HasValue)
                        {
                            minDateTime = dataCollectDate.LastCollectedDatetime;
                        }
                        else
                        {
                            if (minDateTime.HasValue
                                && dataCollectDate.LastCollectedDatetime.HasValue
                                && minDateTime.Value < dataCollectDate.LastCollectedDatetime.Value)
                            {
                                minDateTime = dataCollectDate.LastCollectedDatetime;
                            }
                        }
                    }
                }

                if (minDateTime.HasValue)
                {
                    DateTime startDate = minDateTime.Value;
                    DateTime endDate = System.DateTime.Now;
                    GetErrorDetectedCounts(deviceId, startDate, endDate, 
                                           out csFeedErrorCount, out csMICRErrorCount, out csServiceCallErrorCount);
                }
            }

            DataCollectInfo countInfo = new DataCollectInfo()
            {
                DataCollectId = collectId,
                DeviceId = deviceId,
                ItemName = "CSFDERRC",
                ItemValue = csFeedErrorCount.ToString(),
            };
            dataCollectInfoList.Add(countInfo);

            if (CheckDeviceInfoListForCheckScannerMSR(dataCollectInfoList, info => { return info.ItemName; }, info => { return info.ItemValue; }))
            {
                countInfo = new DataCollectInfo()
                {
                    DataCollectId = collectId,
                    DeviceId = deviceId,
                    ItemName = "CSMICRERRC",
                    ItemValue = csMICRErrorCount.ToString(),
                };
                dataCollectInfoList.Add(countInfo);
            }

            countInfo = new DataCollectInfo()
            {
                DataCollectId = collectId,
                DeviceId = deviceId,
                ItemName = "CSERRC",
                ItemValue = csServiceCallErrorCount.ToString(),
            };
            dataCollectInfoList.Add(countInfo);

            return dataCollectInfoList;
        }

        /// <summary>
        /// Convert device alert notification check values
        /// </summary>
        /// <param name="deviceId">Device id</param>
        /// <param name="alertTValues">Device alert notification check values</param>
        /// <returns>Device alert notification list</returns>
        public static List<AlertNotified> ToALertNotified(long deviceId, string[] alertTValues)
        {
            // Turns stored alert check strings into AlertNotified entries. A null or empty array,
            // or a first entry that is empty, gives a single entry holding only the device id.
            List<AlertNotified> alertNotifiedList = new List<AlertNotified>();
            if (alertTValues == null || alertTValues.Length == 0 || string.Empty == alertTValues[0])
            {
                AlertNotified alertNotified = new AlertNotified()
                {
                    DeviceId = deviceId,
                };
                alertNotifiedList.Add(alertNotified);
            }
            else
            {
                foreach (var t in alertTValues)
                {
                    // Any entry containing "CHECKSC" is read as "name|condition". It must contain
                    // at least one '|' because tAry[1] is read. Example: "CHECKSC|3" gives
                    // identity "NW|CHECKSC|PAPERPATH" with Condition 3. A condition that does not
                    // parse becomes 0.
                    if (t.Contains("CHECKSC"))
                    {
                        string[] tAry = t.Split('|');

                        int alertCond = 0;
                        string alertId = string.Format("NW|{0}|PAPERPATH", tAry[0]);
                        AlertNotified alertNotified = new AlertNotified()
                        {
                            DeviceId = deviceId,
                            AlertIdentity = alertId,
                            Condition = int.TryParse(tAry[1], out alertCond) ? alertCond : 0,
                        };
                        alertNotifiedList.Add(alertNotified);
                    }
                    else
                    {
                        // Other entries are stored unchanged as the identity, with no Condition
                        // set.
                        AlertNotified alertNotified = new AlertNotified()
                        {
                            DeviceId = deviceId,
                            AlertIdentity = t
                        };
                        alertNotifiedList.Add(alertNotified);
                    }
                }
            }
            GC.KeepAlive(alertTValues);
            GC.KeepAlive(alertNotifiedList);

            return alertNotifiedList;
        }

        /// <summary>
        /// Builds alert entries from live properties, with USB or NW in front depending on the
        /// device connection. CHECKSC and CARDSC get fixed suffixes and an integer condition, and
        /// any other key becomes "prefix|key|value". Example: key "ERR", value "1" on a network
        /// device gives "NW|ERR|1".
        /// </summary>
        public static List<AlertNotified> ToAlertNotified(Device device, List<IPrinterProperty> properties)
        {
            List<AlertNotified> alertNotifiedList = new List<AlertNotified>();

            string alertIdentity = string.Empty;

            // With no properties, one entry holding only the device id is returned. The device
            // argument must not be null on any path.
            if (properties == null || properties.Count == 0)
            {
                AlertNotified alertNotified = new AlertNotified()
                {
                    DeviceId = device.Id
                };
                alertNotifiedList.Add(alertNotified);
                return alertNotifiedList;
            }

            string connectionString = USBDeviceUtility.IsUsbDevice(device) ? "USB" : "NW";

            foreach (var property in properties)
            {
                // The value becomes Condition and is not part of the identity, so changes in the
                // count do not create a new identity. A value that does not parse gives 0.
                if ("CHECKSC" == property.Key)  // Check Scanner case
                {
                    alertIdentity = string.Format("{0}|{1}|PAPERPATH", connectionString, property.Key);
                    int alertCond = 0;
                    AlertNotified alertNotified = new AlertNotified()
                    {
                        DeviceId = device.Id,
                        AlertIdentity = alertIdentity,
                        Condition = int.TryParse(property.Value, out alertCond) ? alertCond : 0,
                    };
                    alertNotifiedList.Add(alertNotified);
                }
                else if ("CARDSC" == property.Key)  // Card scanner case
                {
                    alertIdentity = string.Format("{0}|{1}|IMAGESCANNER", connectionString, property.Key);
                    int alertCond = 0;
                    AlertNotified alertNotified = new AlertNotified()
                    {
                        DeviceId = device.Id,
                        AlertIdentity = alertIdentity,
                        Condition = int.TryParse(property.Value, out alertCond) ? alertCond : 0,
                    };
                    alertNotifiedList.Add(alertNotified);
                }
                else
                {
                    alertIdentity = string.Format("{0}|{1}|{2}", connectionString, property.Key, property.Value);
                    AlertNotified alertNotified = new AlertNotified()
                    {
                        DeviceId = device.Id,
                        AlertIdentity = alertIdentity
                    };
                    alertNotifiedList.Add(alertNotified);
                }
            }

            GC.KeepAlive(properties);
            GC.KeepAlive(alertNotifiedList);

            return alertNotifiedList;
        }

        /// <summary>
        /// Convert collect status
        /// </summary>
        /// <param name="inMib">CollectStateKind</param>
        /// <returns>StatusInfo</returns>
        public static CollectStateKind ToCollectStateKind(StatusCategory inMib)
        {
            // Normal, Error, Idle and Warning all mean the device answered, so collection is
            // Complete. Offline means NoResponse, and any other value is Failure.
            switch (inMib)
            {
                case StatusCategory.Normal:
                case StatusCategory.Error:
                case StatusCategory.Idle:
                case StatusCategory.Warning:
                    return CollectStateKind.Complete;
                case StatusCategory.Offline:
                    return CollectStateKind.NoResponse;
                default:
                    return CollectStateKind.Failure;
            }

        }


        /// <summary>
        /// Check KeyValue to display message
        /// </summary>
        /// <param name="property">information.</param>
        /// <returns>message</returns>
        public static bool IsMultiValuesOfFPC(IPrinterProperty property)
        {
            // Accepts keys made of the FPC type name followed by exactly "0", "1", "2" or "3".
            // Example: "FPC2" is accepted, while "FPC4" and "FPC02" are not. Type names are
            // compared case-sensitively by StartsWith.
            string key = typeof(MultiValuesKeys.FPC).Name;
            string itemKey = property.Key;

            if (string.IsNullOrEmpty(itemKey))
            {
                return false;
            }
            if (!itemKey.StartsWith(key))
            {
                return false;
            }

            string decisionKey = itemKey.Remove(0, key.Length);

            if (decisionKey == "0" || decisionKey == "1"
                || decisionKey == "2" || decisionKey == "3")
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Check KeyValue to display message
        /// </summary>
        /// <param name="property">information.</param>
        /// <returns>message</returns>
        public static bool IsMultiValuesOfIFC(IPrinterProperty property)
        {
            // Accepts keys made of the IFC type name followed by exactly "11", "12" or "99". These
            // suffixes match the cases that GetMultiValuesOfIFC turns into counts.
            string key = typeof(MultiValuesKeys.IFC).Name;
            string itemKey = property.Key;

            if (string.IsNullOrEmpty(itemKey))
            {
                return false;
            }
            if (!itemKey.StartsWith(key))
            {
                return false;
            }

            string decisionKey = itemKey.Remove(0, key.Length);

            if (decisionKey == "12" || decisionKey == "11" || decisionKey == "99")
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Accepts the SCNINPUT type name followed by a positive integer. Example: "SCNINPUT1" is
        /// accepted, but "SCNINPUT0" and "SCNINPUTA" are not. int.TryParse allows a leading sign,
        /// so "SCNINPUT+3" is accepted too.
        /// </summary>
        public static bool IsMultiValuesOfSCNINPUT(IPrinterProperty property)
        {
            string key = typeof(MultiValuesKeys.SCNINPUT).Name;
            string itemKey = property.Key;

            if (string.IsNullOrEmpty(itemKey))
            {
                return false;
            }

            if (!itemKey.StartsWith(key))
            {
                return false;
            }

            string decisionKey = itemKey.Remove(0, key.Length);
            int decisionKeyValue = 0;

            if (int.TryParse(decisionKey, out decisionKeyValue))
            {
                if (decisionKeyValue > 0)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Same rule as the SCNINPUT check: the key prefix must be followed by an integer greater
        /// than zero.
        /// </summary>
        public static bool IsMultiValuesOfSCNSCAN(IPrinterProperty property)
        {
            string key = typeof(MultiValuesKeys.SCNSCAN).Name;
            string itemKey = property.Key;

            if (string.IsNullOrEmpty(itemKey))
            {
                return false;
            }

            if (!itemKey.StartsWith(key))
            {
                return false;
            }

            string decisionKey = itemKey.Remove(0, key.Length);
            int decisionKeyValue = 0;

            if (int.TryParse(decisionKey, out decisionKeyValue))
            {
                if (decisionKeyValue > 0)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Same positive-integer suffix rule, for SCNCHGPT keys.
        /// </summary>
        public static bool IsMultiValuesOfSCNCHGPT(IPrinterProperty property)
        {
            string key = typeof(MultiValuesKeys.SCNCHGPT).Name;
            string itemKey = property.Key;

            if (string.IsNullOrEmpty(itemKey))
            {
                return false;
            }

            if (!itemKey.StartsWith(key))
            {
                return false;
            }

            string decisionKey = itemKey.Remove(0, key.Length);
            int decisionKeyValue = 0;

            if (int.TryParse(decisionKey, out decisionKeyValue))
            {
                if (decisionKeyValue > 0)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Check KeyValue to display message
        /// </summary>
        /// <param name="property">information.</param>
        /// <returns>message</returns>
        public static bool IsMultiValuesOfSTATS(IPrinterProperty property)
        {
            // Accepts keys whose text after the STATS prefix splits on '_' into exactly two parts.
            // Example: "STATS4_1" is accepted, while "STATS4" and "STATS4_1_2" are not. The parts
            // are not required to be numeric here.
            string key = typeof(MultiValuesKeys.STATS).Name;
            string itemKey = property.Key;

            if (string.IsNullOrEmpty(itemKey))
            {
                return false;
            }

            if (!itemKey.StartsWith(key))
            {
                return false;
            }

            string statsKeys = itemKey.Remove(0, key.Length);
            string[] statusHeaderList = statsKeys.Split('_');

            if (statusHeaderList.Length == 2)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Same positive-integer suffix rule, for MPARTS keys.
        /// </summary>
        public static bool IsMultiValuesOfMPARTS(IPrinterProperty property)
        {
            string key = typeof(MultiValuesKeys.MPARTS).Name;
            string itemKey = property.Key;

            if (string.IsNullOrEmpty(itemKey))
            {
                return false;
            }

            if (!itemKey.StartsWith(key))
            {
                return false;
            }

            string decisionKey = itemKey.Remove(0, key.Length);
            int decisionKeyValue = 0;

            if (int.TryParse(decisionKey, out decisionKeyValue))
            {
                if (decisionKeyValue > 0)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Accepts PSC keys with a numeric suffix from 1 to 67 inclusive. Example: "PSC67" is
        /// accepted and "PSC68" is not. Suffixes in range but missing from PaperSizeHeaderDict pass
        /// here, yet produce no per-size counts.
        /// </summary>
        public static bool IsMultiValuesOfPSC(IPrinterProperty property)
        {
            string key = typeof(MultiValuesKeys.PSC).Name;
            string itemKey = property.Key;

            if (string.IsNullOrEmpty(itemKey))
            {
                return false;
            }

            if (!itemKey.StartsWith(key))
            {
                return false;
            }

            string decisionKey = itemKey.Remove(0, key.Length);
            int decisionKeyValue = 0;

            if (int.TryParse(decisionKey, out decisionKeyValue))
            {
                if (1 <= decisionKeyValue && decisionKeyValue <= 67)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Same positive-integer suffix rule, for INPUT keys. The Side MP Tray check, the INPUT
        /// expansion and the PRTINPUT pairing all rely on it.
        /// </summary>
        public static bool IsMultiValuesOfINPUT(IPrinterProperty property)
        {
            string key = typeof(MultiValuesKeys.INPUT).Name;
            string itemKey = property.Key;

            if (string.IsNullOrEmpty(itemKey))
            {
                return false;
            }

            if (!itemKey.StartsWith(key))
            {
                return false;
            }

            string decisionKey = itemKey.Remove(0, key.Length);
            int decisionKeyValue = 0;

            if (int.TryParse(decisionKey, out decisionKeyValue))
            {
                if (decisionKeyValue > 0)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Same positive-integer suffix rule, for FINISHER keys.
        /// </summary>
        public static bool IsMultiValuesOfFINISHER(IPrinterProperty property)
        {
            string key = typeof(MultiValuesKeys.FINISHER).Name;
            string itemKey = property.Key;

            if (string.IsNullOrEmpty(itemKey))
            {
                return false;
            }

            if (!itemKey.StartsWith(key))
            {
                return false;
            }

            string decisionKey = itemKey.Remove(0, key.Length);
            int decisionKeyValue = 0;

            if (int.TryParse(decisionKey, out decisionKeyValue))
            {
                if (decisionKeyValue > 0)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Same positive-integer suffix rule, for PRTINPUT keys.
        /// </summary>
        public static bool IsMultiValuesOfPRTINPUT(IPrinterProperty property)
        {
            string key = typeof(MultiValuesKeys.PRTINPUT).Name;
            string itemKey = property.Key;

            if (string.IsNullOrEmpty(itemKey))
            {
                return false;
            }

            if (!itemKey.StartsWith(key))
            {
                return false;
            }

            string decisionKey = itemKey.Remove(0, key.Length);
            int decisionKeyValue = 0;

            if (int.TryParse(decisionKey, out decisionKeyValue))
            {
                if (decisionKeyValue > 0)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Same two-part '_' suffix rule as the STATS check, for PERIPHERAL keys such as
        /// "PERIPHERAL4_1".
        /// </summary>
        public static bool IsMultiValuesOfPERIPHERAL(IPrinterProperty property)
        {
            string key = typeof(MultiValuesKeys.PERIPHERAL).Name;
            string itemKey = property.Key;

            if (string.IsNullOrEmpty(itemKey))
            {
                return false;
            }
            if (!itemKey.StartsWith(key))
            {
                return false;
            }

            string peripheralKeys = itemKey.Remove(0, key.Length);
            string[] peripheralHeaderList = peripheralKeys.Split('_');

            if (peripheralHeaderList.Length == 2)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Same positive-integer suffix rule, for EASET keys.
        /// </summary>
        public static bool IsMultiValuesOfEASET(IPrinterProperty property)
        {
            string key = typeof(MultiValuesKeys.EASET).Name;
            string itemKey = property.Key;

            if (string.IsNullOrEmpty(itemKey))
            {
                return false;
            }

            if (!itemKey.StartsWith(key))
            {
                return false;
            }

            string decisionKey = itemKey.Remove(0, key.Length);
            int decisionKeyValue = 0;

            if (int.TryParse(decisionKey, out decisionKeyValue))
            {
                if (decisionKeyValue > 0)
                {
                    return true;
                }
            }

            return false;
        }

        public static bool IsMultiValuesOfLWCU(IPrinterProperty property)
        {
            // Uses a literal prefix rather than a type name, and any key starting with it is
            // accepted, including "LWCU" alone.
            string key = "LWCU";
            string itemKey = property.Key;

            if (string.IsNullOrEmpty(itemKey))
            {
                return false;
            }
            if (!itemKey.StartsWith(key))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Any key starting with the LWCS type name is accepted, with no check on the suffix.
        /// </summary>
        public static bool IsMultiValuesOfLWCS(IPrinterProperty property)
        {
            string key = typeof(MultiValuesKeys.LWCS).Name;
            string itemKey = property.Key;

            if (string.IsNullOrEmpty(itemKey))
            {
                return false;
            }
            if (!itemKey.StartsWith(key))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Get MultiValues
        /// </summary>
        /// <param name="property">Key and value.</param>
        /// <returns>Device informatin.</returns>
        public static List<DeviceInfo> GetMultiValuesOfFPC(IPrinterProperty property)
        {
            // Expands one FPC property "category,total,part". Only category "3" produces rows. The
            // key suffix chooses the name group, and the MPP row is total minus part.
            List<DeviceInfo> returnData = new List<DeviceInfo>();
            string key = typeof(MultiValuesKeys.FPC).Name;
            string itemKey = property.Key;

            if (string.IsNullOrEmpty(itemKey))
            {
                return returnData;
            }
            if (!itemKey.StartsWith(key))
            {
                return returnData;
            }

            string decisionKey = itemKey.Remove(0, key.Length);
            string[] values = property.Value.Split(',');
            string category = string.Empty;
            int decKeyValue = 0;
            int decValue = 0;

            // At least three comma fields are needed. An empty count field reads as "0", but
            // non-numeric text yields no rows at all.
            if (values == null || values.Length < 3)
            {
                return returnData;
            }
            else
            {
                string value0 = string.IsNullOrEmpty(values[1]) ? "0" : values[1];
                string value1 = string.IsNullOrEmpty(values[2]) ? "0" : values[2];

                category = string.IsNullOrEmpty(values[0]) ? string.Empty : values[0];

                if (!int.TryParse(value0, out decKeyValue)
                    || !int.TryParse(value1, out decValue))
                {
                    return returnData;
                }
            }

            if ("3" == category)
            {
                switch (decisionKey)
                {
                    // Output tray
                    case "0":
                        // Example: "3,120,45" under "FPC0" gives FPC_OT_TPP 120, FPC_OT_MPP 75 and
                        // FPC_OT_CPP 45. A part larger than the total gives a negative MPP.
                        returnData.Add(new DeviceInfo() { ItemName = "FPC_OT_TPP", ItemValue = decKeyValue.ToString() });
                        returnData.Add(new DeviceInfo() { ItemName = "FPC_OT_MPP", ItemValue = (decKeyValue - decValue).ToString() });
                        returnData.Add(new DeviceInfo() { ItemName = "FPC_OT_CPP", ItemValue = decValue.ToString() });
                        break;
                    // Printer
                    case "1":
                        returnData.Add(new DeviceInfo() { ItemName = "FPC_PRT_TPP", ItemValue = decKeyValue.ToString() });
                        returnData.Add(new DeviceInfo() { ItemName = "FPC_PRT_MPP", ItemValue = (decKeyValue - decValue).ToString() });
                        returnData.Add(new DeviceInfo() { ItemName = "FPC_PRT_CPP", ItemValue = decValue.ToString() });
                        break;
                    // Copy
                    case "2":
                        returnData.Add(new DeviceInfo() { ItemName = "FPC_CPY_TPP", ItemValue = decKeyValue.ToString() });
                        returnData.Add(new DeviceInfo() { ItemName = "FPC_CPY_MPP", ItemValue = (decKeyValue - decValue).ToString() });
                        returnData.Add(new DeviceInfo() { ItemName = "FPC_CPY_CPP", ItemValue = decValue.ToString() });
                        break;
                    // Fax
                    case "3":
                        returnData.Add(new DeviceInfo() { ItemName = "FPC_FAX_TPP", ItemValue = decKeyValue.ToString() });
                        returnData.Add(new DeviceInfo() { ItemName = "FPC_FAX_MPP", ItemValue = (decKeyValue - decValue).ToString() });
                        returnData.Add(new DeviceInfo() { ItemName = "FPC_FAX_CPP", ItemValue = decValue.ToString() });
                        break;
                    default:
                        // It is outside an object.
                        break;
                }
            }

            return returnData;
        }

        /// <summary>
        /// Get MultiValues
        /// </summary>
        /// <param name="properties">Properties.</param>
        /// <returns>Device informatin.</returns>
        public static List<DeviceInfo> GetMultiValuesOfFPC(IList<IPrinterProperty> properties)
        {
            // For each accepted FPC property, the raw item comes first and its converted rows
            // follow, so one property can add up to four items.
            List<DeviceInfo> returnData = new List<DeviceInfo>();
            foreach (var propertie in properties)
            {
                if (IsMultiValuesOfFPC(propertie))
                {
                    returnData.Add(new DeviceInfo() { ItemName = propertie.Key, ItemValue = propertie.Value });
                    List<DeviceInfo> convertedValues = GetMultiValuesOfFPC(propertie);
                    if (convertedValues.Count > 0)
                    {
                        foreach (var convertedValue in convertedValues)
                        {
                            returnData.Add(new DeviceInfo() { ItemName = convertedValue.ItemName, ItemValue = convertedValue.ItemValue });
                        }
                    }
                }
            }

            GC.KeepAlive(properties);
            GC.KeepAlive(returnData);

            return returnData;
        }


        /// <summary>
        /// IFC counterpart: the raw item is followed by the three IFC_* rows when the category is
        /// "3".
        /// </summary>
        public static List<DeviceInfo> GetMultiValuesOfIFC(IList<IPrinterProperty> properties)
        {
            List<DeviceInfo> returnData = new List<DeviceInfo>();
            foreach (var propertie in properties)
            {
                if (IsMultiValuesOfIFC(propertie))
                {
                    returnData.Add(new DeviceInfo() { ItemName = propertie.Key, ItemValue = propertie.Value });
                    List<DeviceInfo> convertedValues = GetMultiValuesOfIFC(propertie);
                    if (convertedValues.Count > 0)
                    {
                        foreach (var convertedValue in convertedValues)
                        {
                            returnData.Add(new DeviceInfo() { ItemName = convertedValue.ItemName, ItemValue = convertedValue.ItemValue });
                        }
                    }
                }
            }

            GC.KeepAlive(properties);
            GC.KeepAlive(returnData);

            return returnData;
        }

        /// <summary>
        /// Get MultiValues
        /// </summary>
        /// <param name="property">Key and value.</param>
        /// <returns>Device informatin.</returns>
        public static List<DeviceInfo> GetMultiValuesOfIFC(IPrinterProperty property)
        {
            // Expands one IFC property "category,part1,part2". Here the fields are parts and the
            // TPP row is their sum, unlike FPC, where the first field is the total. Only category
            // "3" yields rows.
            List<DeviceInfo> returnData = new List<DeviceInfo>();
            string key = typeof(MultiValuesKeys.IFC).Name;
            string itemKey = property.Key;

            if (string.IsNullOrEmpty(itemKey))
            {
                return returnData;
            }
            if (!itemKey.StartsWith(key))
            {
                return returnData;
            }

            string decisionKey = itemKey.Remove(0, key.Length);
            string[] values = property.Value.Split(',');
            string category = string.Empty;
            int decKeyValue = 0;
            int decValue = 0;

            if (values == null || values.Length < 3)
            {
                return returnData;
            }
            else
            {
                string value0 = string.IsNullOrEmpty(values[1]) ? "0" : values[1];
                string value1 = string.IsNullOrEmpty(values[2]) ? "0" : values[2];

                if (!int.TryParse(value0, out decKeyValue)
                    || !int.TryParse(value1, out decValue))
                {
                    return returnData;
                }
            }

            category = string.IsNullOrEmpty(values[0]) ? string.Empty : values[0];

            if ("3" == category)
            {
                switch (decisionKey)
                {
                    // Output tray
                    case "99":
                        // Example: "3,80,20" under "IFC99" gives IFC_OT_TPP 100, IFC_OT_MPP 80 and
                        // IFC_OT_CPP 20.
                        returnData.Add(new DeviceInfo() { ItemName = "IFC_OT_TPP", ItemValue = (decKeyValue + decValue).ToString() });
                        returnData.Add(new DeviceInfo() { ItemName = "IFC_OT_MPP", ItemValue = decKeyValue.ToString() });
                        returnData.Add(new DeviceInfo() { ItemName = "IFC_OT_CPP", ItemValue = decValue.ToString() });
                        break;

                    // Printer
                    case "12":
                        returnData.Add(new DeviceInfo() { ItemName = "IFC_STD_TPP", ItemValue = (decKeyValue + decValue).ToString() });
                        returnData.Add(new DeviceInfo() { ItemName = "IFC_STD_MPP", ItemValue = decKeyValue.ToString() });
                        returnData.Add(new DeviceInfo() { ItemName = "IFC_STD_CPP", ItemValue = decValue.ToString() });
                        break;

                    // Option
                    case "11":
                        returnData.Add(new DeviceInfo() { ItemName = "IFC_OPT_TPP", ItemValue = (decKeyValue + decValue).ToString() });
                        returnData.Add(new DeviceInfo() { ItemName = "IFC_OPT_MPP", ItemValue = decKeyValue.ToString() });
                        returnData.Add(new DeviceInfo() { ItemName = "IFC_OPT_CPP", ItemValue = decValue.ToString() });
                        break;

                    default:
                        // It is outside an object.
                        break;
                }
            }

            return returnData;
        }

        /// <summary>
        /// Get MultiValues
        /// </summary>
        /// <param name="property">Key and value.</param>
        /// <returns>Device informatin.</returns>
        public static List<DeviceInfo> GetMultiValuesOfSCNINPUT(IPrinterProperty property)
        {
            // Expands one SCNINPUT property with at least nine comma fields. Field 3 picks the row
            // group: "1" gives names ending in S, while "3" or empty gives names ending in P.
            // Field 0 picks the input, and fields 4 to 8 hold counts. The optional rows depend on
            // whether fields 5 and 6 are present.
            List<DeviceInfo> returnData = new List<DeviceInfo>();
            string key = typeof(MultiValuesKeys.SCNINPUT).Name;
            string itemKey = property.Key;

            if (string.IsNullOrEmpty(itemKey))
            {
                return returnData;
            }

            if (!itemKey.StartsWith(key))
            {
                return returnData;
            }

            bool complete = false;
            bool print = false;
            string[] values = property.Value.Split(',');
            string category = string.Empty;
            string inputResult = string.Empty;
            string isJam = string.Empty;
            string isMis = string.Empty;
            string isDf = string.Empty;
            string paperResult = string.Empty;
            string paperOutEn = string.Empty;
            string misFeedEn = string.Empty;
            string stackerFullEn = string.Empty;
            int decValue1 = 0;
            int decValue2 = 0;
            int decValue3 = 0;
            int decValue4 = 0;
            int decValue5 = 0;

            // Fewer than nine fields gives no rows. An empty count field reads as 0, but any
            // non-integer count drops the whole property.
            if (values == null || values.Length < 9)
            {
                return returnData;
            }

            // complete and print record whether fields 5 and 6 were present at all, so an explicit
            // "0" still adds the completed and printed rows while an empty field leaves them out.
            complete = !string.IsNullOrEmpty(values[5]);
            print = !string.IsNullOrEmpty(values[6]);
            category = string.IsNullOrEmpty(values[0]) ? "0" : values[0];
            inputResult = string.IsNullOrEmpty(values[1]) ? string.Empty : values[1];
            isJam = string.IsNullOrEmpty(values[2]) ? string.Empty : values[2];
            isMis = string.IsNullOrEmpty(values[3]) ? "0" : values[3];
            paperResult = string.IsNullOrEmpty(values[4]) ? "0" : values[4];
            paperOutEn = string.IsNullOrEmpty(values[5]) ? "0" : values[5];
            misFeedEn = string.IsNullOrEmpty(values[6]) ? "0" : values[6];
            stackerFullEn = string.IsNullOrEmpty(values[7]) ? "0" : values[7];
            isDf = string.IsNullOrEmpty(values[8]) ? "0" : values[8];

            if (!int.TryParse(paperResult, out decValue1)
                || !int.TryParse(paperOutEn, out decValue2)
                || !int.TryParse(misFeedEn, out decValue3)
                || !int.TryParse(stackerFullEn, out decValue4)
                || !int.TryParse(isDf, out decValue5))
            {
                return returnData;
            }

            // With field 3 equal to "1", categories "1" and "2" add nothing, "3", "4" and "5" add
            // their total rows, and "6" adds CHECKSC.
            if ("1" == isMis)
            {
                switch (category)
                {
                    case "1":
                    case "2":
                        break;
                    case "3":
                        returnData.Add(new DeviceInfo() { ItemName = "SCNINPUT_FB_TSS", ItemValue = decValue1.ToString() });
                        // Example: fields 4 = 50 and 5 = 48 give SCNINPUT_FB_TSS 50,
                        // SCNINPUT_FB_CSS 48 and SCNINPUT_FB_MSS 2.
                        if (complete)
                        {
                            returnData.Add(new DeviceInfo() { ItemName = "SCNINPUT_FB_CSS", ItemValue = decValue2.ToString() });
                            returnData.Add(new DeviceInfo() { ItemName = "SCNINPUT_FB_MSS", ItemValue = (decValue1 - decValue2).ToString() });
                        }
                        break;
                    // ADF
                    case "4":
                        returnData.Add(new DeviceInfo() { ItemName = "SCNINPUT_ADF_TSS", ItemValue = decValue1.ToString() });
                        if (complete)
                        {
                            returnData.Add(new DeviceInfo() { ItemName = "SCNINPUT_ADF_CSS", ItemValue = decValue2.ToString() });
                            returnData.Add(new DeviceInfo() { ItemName = "SCNINPUT_ADF_MSS", ItemValue = (decValue1 - decValue2).ToString() });
                        }
                        // The D rows come from field 6 and the S rows are total minus field 6.
                        // Example: total 50 with field 6 = 30 gives DSS 30 and SSS 20.
                        if (print)
                        {
                            returnData.Add(new DeviceInfo() { ItemName = "SCNINPUT_ADF_DSS", ItemValue = decValue3.ToString() });
                            returnData.Add(new DeviceInfo() { ItemName = "SCNINPUT_ADF_SSS", ItemValue = (decValue1 - decValue3).ToString() });
                        }
                        // ADFRR and ADFRC carry fields 1 and 2 as raw text, and only when they are
                        // non-empty.
                        if (!string.IsNullOrEmpty(inputResult))
                        {
                            returnData.Add(new DeviceInfo() { ItemName = "ADFRR", ItemValue = inputResult });
                        }
                        if (!string.IsNullOrEmpty(isJam))
                        {
                            returnData.Add(new DeviceInfo() { ItemName = "ADFRC", ItemValue = isJam });
                        }
                        break;
                    case "5":
                        returnData.Add(new DeviceInfo() { ItemName = "SCNINPUT_SF_TSS", ItemValue = decValue1.ToString() });
                        if (complete)
                        {
                            returnData.Add(new DeviceInfo() { ItemName = "SCNINPUT_SF_CSS", ItemValue = decValue2.ToString() });
                            returnData.Add(new DeviceInfo() { ItemName = "SCNINPUT_SF_MSS", ItemValue = (decValue1 - decValue2).ToString() });
                        }
                        break;
                    case "6":
                        // For category "6", CHECKSC holds the field-4 total.
                        returnData.Add(new DeviceInfo() { ItemName = "CHECKSC", ItemValue = decValue1.ToString() });
                        break;
                    default:
                        break;
                }
            }
            else if ("3" == isMis || string.IsNullOrEmpty(values[3]))
            {
                switch (category)
                {
                    case "1":
                    case "2":
                        break;
                    case "3":
                        returnData.Add(new DeviceInfo() { ItemName = "SCNINPUT_FB_TSP", ItemValue = decValue1.ToString() });
                        if (complete)
                        {
                            returnData.Add(new DeviceInfo() { ItemName = "SCNINPUT_FB_CSP", ItemValue = decValue2.ToString() });
                            returnData.Add(new DeviceInfo() { ItemName = "SCNINPUT_FB_MSP", ItemValue = (decValue1 - decValue2).ToString() });
                        }
                        break;
                    // ADF
                    case "4":
                        returnData.Add(new DeviceInfo() { ItemName = "SCNINPUT_ADF_TSP", ItemValue = decValue1.ToString() });
                        if (complete)
                        {
                            returnData.Add(new DeviceInfo() { ItemName = "SCNINPUT_ADF_CSP", ItemValue = decValue2.ToString() });
                            returnData.Add(new DeviceInfo() { ItemName = "SCNINPUT_ADF_MSP", ItemValue = (decValue1 - decValue2).ToString() });
                        }
                        if (print)
                        {
                            returnData.Add(new DeviceInfo() { ItemName = "SCNINPUT_ADF_DSP", ItemValue = decValue3.ToString() });
                            returnData.Add(new DeviceInfo() { ItemName = "SCNINPUT_ADF_SSP", ItemValue = (decValue1 - decValue3).ToString() });
                        }
                        if (!string.IsNullOrEmpty(inputResult))
                        {
                            returnData.Add(new DeviceInfo() { ItemName = "ADFRR", ItemValue = inputResult });
                        }
                        if (!string.IsNullOrEmpty(isJam))
                        {
                            returnData.Add(new DeviceInfo() { ItemName = "ADFRC", ItemValue = isJam });
                        }
                        break;
                    case "5":
                        returnData.Add(new DeviceInfo() { ItemName = "SCNINPUT_SF_TSP", ItemValue = decValue1.ToString() });
                        if (complete)
                        {
                            returnData.Add(new DeviceInfo() { ItemName = "SCNINPUT_SF_CSP", ItemValue = decValue2.ToString() });
                            returnData.Add(new DeviceInfo() { ItemName = "SCNINPUT_SF_MSP", ItemValue = (decValue1 - decValue2).ToString() });
                        }
                        break;
                    case "6":
                        returnData.Add(new DeviceInfo() { ItemName = "CHECKSC", ItemValue = decValue1.ToString() });
                        break;
                    default:
                        break;
                }
            }

            return returnData;
        }

        /// <summary>
        /// Get MultiValues
        /// </summary>
        /// <param name="properties">Properties.</param>
        /// <returns>Device informatin.</returns>
        public static List<DeviceInfo> GetMultiValuesOfSCNINPUT(IList<IPrinterProperty> properties)
        {
            // Adds every accepted SCNINPUT property raw with its converted rows, and sums the
            // counts across properties into device-wide totals that are appended after the loop.
            List<DeviceInfo> returnData = new List<DeviceInfo>();

            bool foundSCNINPUTTSS = false;
            bool foundSCNINPUTTSP = false;
            bool foundSCNINPUTCSS = false;
            bool foundSCNINPUTCSP = false;
            bool foundSCNINPUTDSS = false;
            bool foundSCNINPUTDSP = false;
            bool foundSCNINPUTJAM = false;
            bool foundSCNINPUTDFD = false;
            bool foundSCNINPUTPPN = false;
            bool existsCompleteValue = false;
            bool existsPrintValue = false;
            bool existsJamValue = false;
            bool existsDfValue = false;
            bool existsPpnValue = false;
            bool foundCHECKSC = false;

            int scninputtss = 0;
            int scninputtsp = 0;
            int scninputcss = 0;
            int scninputcsp = 0;
            int scninputdss = 0;
            int scninputdsp = 0;
            int scninputjam = 0;
            int scninputdfd = 0;
            int scninputppn = 0;

            // Each property's counts go into the running sums before the next property is read, so
            // the totals follow the order of the input.
            foreach (var property in properties)
            {
                if (IsMultiValuesOfSCNINPUT(property))
                {
                    returnData.Add(new DeviceInfo() { ItemName = property.Key, ItemValue = property.Value });
                    List<DeviceInfo> convertedValues = GetMultiValuesOfSCNINPUT(property);
                    if (convertedValues.Count > 0)
                    {
                        foreach (var convertedValue in convertedValues)
                        {
                            returnData.Add(new DeviceInfo() { ItemName = convertedValue.ItemName, ItemValue = convertedValue.ItemValue });
                        }
                    }

                    #region Create MultiValues
                    string key = typeof(MultiValuesKeys.SCNINPUT).Name;
                    string itemKey = property.Key;

                    if (!string.IsNullOrEmpty(itemKey) && itemKey.StartsWith(key))
                    {
                        string[] values = property.Value.Split(',');
                        string category = string.Empty;
                        string isMis = string.Empty;
                        string scanResult = string.Empty;
                        string completeResult = string.Empty;
                        string printResult = string.Empty;
                        string jamResult = string.Empty;
                        string dfResult = string.Empty;
                        string ppnResult = string.Empty;

                        int scanCount = 0;
                        int completeCount = 0;
                        int printCount = 0;
                        int jamCount = 0;
                        int dfCount = 0;
                        int ppnCount = 0;

                        // param is error.
                        if (values == null || values.Length < 9)
                        {
                            // A short entry returns the rows gathered so far at once, without the
                            // device-wide totals added after the loop.
                            return returnData;
                        }

                        // Only fields 0 and 3 to 8 are read, plus field 10 when present. Fields 1,
                        // 2 and 9 do not feed the totals.
                        for (int i = 0; i < values.Length; i++)
                        {
                            switch (i)
                            {
                                case 0:
                                    category = string.IsNullOrEmpty(values[i]) ? "0" : values[i];
                                    break;
                                case 3:
                                    isMis = string.IsNullOrEmpty(values[i]) ? "0" : values[i];
                                    break;
                                case 4:
                                    scanResult = string.IsNullOrEmpty(values[i]) ? "0" : values[i];
                                    break;
                                case 5:
                                    // The exists* flags are overwritten by every property, so
                                    // whether a total row is emitted depends on the last SCNINPUT
                                    // property read, not on any of them.
                                    existsCompleteValue = !string.IsNullOrEmpty(values[i]);
                                    completeResult = string.IsNullOrEmpty(values[i]) ? "0" : values[i];
                                    break;
                                case 6:
                                    existsPrintValue = !string.IsNullOrEmpty(values[i]);
                                    printResult = string.IsNullOrEmpty(values[i]) ? "0" : values[i];
                                    break;
                                case 7:
                                    existsJamValue = !string.IsNullOrEmpty(values[i]);
                                    jamResult = string.IsNullOrEmpty(values[i]) ? "0" : values[i];
                                    break;
                                case 8:
                                    existsDfValue = !string.IsNullOrEmpty(values[i]);
                                    dfResult = string.IsNullOrEmpty(values[i]) ? "0" : values[i];
                                    break;
                                case 10:
                                    existsPpnValue = !string.IsNullOrEmpty(values[i]);
                                    ppnResult = string.IsNullOrEmpty(values[i]) ? "0" : values[i];
                                    break;
                                default:
                                    break;
                            }
                        }

                        // Only entries with exactly 9 or 11 fields are summed. With 9 fields the
                        // ppn count stays 0. Any other length returns at once without totals.
                        switch (values.Length)
                        {
                            case 9:
                                if (!int.TryParse(scanResult, out scanCount)
                                    || !int.TryParse(completeResult, out completeCount)
                                    || !int.TryParse(printResult, out printCount)
                                    || !int.TryParse(jamResult, out jamCount)
                                    || !int.TryParse(dfResult, out dfCount))
                                {
                                    return returnData;
                                }
                                break;
                            case 11:
                                if (!int.TryParse(scanResult, out scanCount)
                                    || !int.TryParse(completeResult, out completeCount)
                                    || !int.TryParse(printResult, out printCount)
                                    || !int.TryParse(jamResult, out jamCount)
                                    || !int.TryParse(dfResult, out dfCount)
                                    || !int.TryParse(ppnResult, out ppnCount))
                                {
                                    return returnData;
                                }
                                break;
                            default:
                                return returnData;
                        }

                        // With field 3 equal to "1", categories 3 to 5 add to the S totals and
                        // category 6 adds only to the scan total and sets the CHECKSC flag. The
                        // jam, double-feed and ppn counts are added for every category.
                        if ("1" == isMis)
                        {
                            switch (category)
                            {
                                case "3":
                                case "4":
                                case "5":
                                    scninputtss += scanCount;
                                    scninputcss += completeCount;
                                    scninputdss += printCount;
                                    foundSCNINPUTTSS = true;
                                    foundSCNINPUTCSS = true;
                                    foundSCNINPUTDSS = true;
                                    break;
                                case "6":
                                    scninputtss += scanCount;
                                    foundCHECKSC = true;
                                    break;
                                default:
                                    break;
                            }

                            scninputjam += jamCount;
                            scninputdfd += dfCount;
                            scninputppn += ppnCount;
                            foundSCNINPUTJAM = true;
                            foundSCNINPUTDFD = true;
                            foundSCNINPUTPPN = true;
                        }
                        else if ("3" == isMis || string.IsNullOrEmpty(values[3]))
                        {
                            switch (category)
                            {
                                case "3":
                                case "4":
                                case "5":
                                    scninputtsp += scanCount;
                                    scninputcsp += completeCount;
                                    scninputdsp += printCount;
                                    foundSCNINPUTTSP = true;
                                    foundSCNINPUTCSP = true;
                                    foundSCNINPUTDSP = true;
                                    break;
                                default:
                                    break;
                            }

                            scninputjam += jamCount;
                            scninputdfd += dfCount;
                            scninputppn += ppnCount;
                            foundSCNINPUTJAM = true;
                            foundSCNINPUTDFD = true;
                            foundSCNINPUTPPN = true;
                        }
                    }
                    #endregion
                }
            }

            // The device-wide rows come after all per-property rows. The single & on bools has the
            // same result as &&.
            if (foundSCNINPUTTSS)
            {
                returnData.Add(new DeviceInfo() { ItemName = "SCNINPUT_TSS", ItemValue = scninputtss.ToString() });
            }
            if (foundSCNINPUTTSP)
            {
                returnData.Add(new DeviceInfo() { ItemName = "SCNINPUT_TSP", ItemValue = scninputtsp.ToString() });
            }
            // Example: S totals of scan 100 and completed 97, with the last entry holding a
            // completed field, give SCNINPUT_CSS 97 and SCNINPUT_MSS 3.
            if (foundSCNINPUTCSS & foundSCNINPUTTSS & existsCompleteValue)
            {
                returnData.Add(new DeviceInfo() { ItemName = "SCNINPUT_CSS", ItemValue = scninputcss.ToString() });
                returnData.Add(new DeviceInfo() { ItemName = "SCNINPUT_MSS", ItemValue = (scninputtss - scninputcss).ToString() });
            }
            if (foundSCNINPUTCSP & foundSCNINPUTTSP & existsCompleteValue)
            {
                returnData.Add(new DeviceInfo() { ItemName = "SCNINPUT_CSP", ItemValue = scninputcsp.ToString() });
                returnData.Add(new DeviceInfo() { ItemName = "SCNINPUT_MSP", ItemValue = (scninputtsp - scninputcsp).ToString() });
            }
            if (foundSCNINPUTDSS & foundSCNINPUTTSS & existsPrintValue)
            {
                returnData.Add(new DeviceInfo() { ItemName = "SCNINPUT_DSS", ItemValue = scninputdss.ToString() });
                returnData.Add(new DeviceInfo() { ItemName = "SCNINPUT_SSS", ItemValue = (scninputtss - scninputdss).ToString() });
            }
            if (foundSCNINPUTDSP & foundSCNINPUTTSP & existsPrintValue)
            {
                returnData.Add(new DeviceInfo() { ItemName = "SCNINPUT_DSP", ItemValue = scninputdsp.ToString() });
                returnData.Add(new DeviceInfo() { ItemName = "SCNINPUT_SSP", ItemValue = (scninputtsp - scninputdsp).ToString() });
            }
            if (foundSCNINPUTJAM & existsJamValue)
            {
                returnData.Add(new DeviceInfo() { ItemName = "SCNINPUT_JAM_ERC", ItemValue = scninputjam.ToString() });
            }
            if (foundSCNINPUTDFD & existsDfValue)
            {
                returnData.Add(new DeviceInfo() { ItemName = "SCNINPUT_DFD_ERC", ItemValue = scninputdfd.ToString() });
            }
            if (foundSCNINPUTPPN & existsPpnValue)
            {
                returnData.Add(new DeviceInfo() { ItemName = "SCNINPUT_PPN_ERC", ItemValue = scninputppn.ToString() });
            }
            // CHECKSC here repeats the S scan total, which includes category 3 to 5 scans when
            // such entries were also summed.
            if (foundCHECKSC)
            {
                returnData.Add(new DeviceInfo() { ItemName = "CHECKSC", ItemValue = scninputtss.ToString() });
            }

            GC.KeepAlive(properties);
            GC.KeepAlive(returnData);

            return returnData;
        }

        /// <summary>
        /// Expands one MPARTS property with at least six comma fields. Category "54" adds PTBR,
        /// PTBC and PTBD from fields 1 to 3. Category "63" adds FPCV from field 5 only when the
        /// quote-trimmed description is exactly "Ink Supply Pump".
        /// </summary>
        public static List<DeviceInfo> GetMultiValuesOfMPARTS(IPrinterProperty property)
        {
            List<DeviceInfo> returnData = new List<DeviceInfo>();
            string key = typeof(MultiValuesKeys.MPARTS).Name;
            string itemKey = property.Key;

            if (string.IsNullOrEmpty(itemKey))
            {
                return returnData;
            }

            if (!itemKey.StartsWith(key))
            {
                return returnData;
            }

            string[] values = property.Value.Split(',');
            string category = string.Empty;
            string subCategory = string.Empty;
            string lifeValue = string.Empty;
            string description = string.Empty;
            string remainingLife = string.Empty;

            if (values == null || values.Length < 6)
            {
                return returnData;
            }
            else
            {
                category = string.IsNullOrEmpty(values[0]) ? string.Empty : values[0];
                subCategory = string.IsNullOrEmpty(values[1]) ? string.Empty : values[1];
                lifeValue = string.IsNullOrEmpty(values[2]) ? string.Empty : values[2];
                description = string.IsNullOrEmpty(values[3]) ? string.Empty : values[3];
                remainingLife = string.IsNullOrEmpty(values[5]) ? string.Empty : values[5];
                // Only field 3 is quote-trimmed. Field 5 goes into FPCV as it was received.
                description = TrimDescriptionValue(description);
            }

            switch (category)
            {
                case "54":
                    if (!string.IsNullOrEmpty(subCategory))
                    {
                        returnData.Add(new DeviceInfo() { ItemName = "PTBR", ItemValue = subCategory });
                    }
                    if (!string.IsNullOrEmpty(lifeValue))
                    {
                        returnData.Add(new DeviceInfo() { ItemName = "PTBC", ItemValue = lifeValue });
                    }
                    if (!string.IsNullOrEmpty(description))
                    {
                        returnData.Add(new DeviceInfo() { ItemName = "PTBD", ItemValue = description });
                    }
                    break;
                case "63":
                    if (!(string.IsNullOrEmpty(description))
                        && description == "Ink Supply Pump")
                    {
                        returnData.Add(new DeviceInfo() { ItemName = "FPCV", ItemValue = remainingLife });
                    }
                    break;
                default:
                    // It is outside an object.
                    break;
            }
            return returnData;
        }

        /// <summary>
        /// Records which DU* keys the device already reported, then expands every MPARTS property.
        /// Rows for categories 16 to 19 are added only where the device gave no such key, so
        /// reported values are never duplicated.
        /// </summary>
        public static List<DeviceInfo> GetMultiValuesOfMPARTS(IList<IPrinterProperty> properties)
        {
            List<DeviceInfo> returnData = new List<DeviceInfo>();
            bool foundDURC = false;
            bool foundDUCC = false;
            bool foundDUDC = false;
            bool foundDURCR = false;
            bool foundDUCCC = false;
            bool foundDUCDC = false;
            bool foundDURMR = false;
            bool foundDUMCC = false;
            bool foundDUMDC = false;
            bool foundDURYR = false;
            bool foundDUYCC = false;
            bool foundDUYDC = false;

            foreach (var property in properties)
            {
                switch (property.Key)
                {
                    case "DUR":
                        foundDURC = true;
                        break;
                    case "DUC":
                        foundDUCC = true;
                        break;
                    case "DUD":
                        foundDUDC = true;
                        break;
                    case "DUCR":
                        foundDURCR = true;
                        break;
                    case "DUCC":
                        foundDUCCC = true;
                        break;
                    case "DUCD":
                        foundDUCDC = true;
                        break;
                    case "DUMR":
                        foundDURMR = true;
                        break;
                    case "DUMC":
                        foundDUMCC = true;
                        break;
                    case "DUMD":
                        foundDUMDC = true;
                        break;
                    case "DUYR":
                        foundDURYR = true;
                        break;
                    case "DUYC":
                        foundDUYCC = true;
                        break;
                    case "DUYD":
                        foundDUYDC = true;
                        break;
                    default:
                        // It is outside an object.
                        break;
                }
            }

            // Each accepted property adds its raw item and its single-property rows before the
            // category rows below.
            foreach (var property in properties)
            {
                if (IsMultiValuesOfMPARTS(property))
                {
                    returnData.Add(new DeviceInfo() { ItemName = property.Key, ItemValue = property.Value });
                    List<DeviceInfo> convertedValues = GetMultiValuesOfMPARTS(property);
                    if (convertedValues.Count > 0)
                    {
                        foreach (var convertedValue in convertedValues)
                        {
                            returnData.Add(new DeviceInfo() { ItemName = convertedValue.ItemName, ItemValue = convertedValue.ItemValue });
                        }
                    }

                    #region Create MultiValues

                    string[] values = property.Value.Split(',');
                    string category = string.Empty;
                    string subCategory = string.Empty;
                    string description = string.Empty;
                    string remainingLife = string.Empty;

                    // Needs five fields here, not the six the single-property parser needs. A
                    // shorter entry returns the rows built so far and skips every later property.
                    if (values == null || values.Length < 5)
                    {
                        return returnData;
                    }
                    else
                    {
                        // Reads field 1 as the R value, field 2 as the C value and field 3,
                        // quote-trimmed, as the D value. The single-property parser treats these
                        // positions differently.
                        category = string.IsNullOrEmpty(values[0]) ? string.Empty : values[0];
                        subCategory = string.IsNullOrEmpty(values[1]) ? string.Empty : values[1];
                        description = string.IsNullOrEmpty(values[2]) ? string.Empty : values[2];
                        remainingLife = string.IsNullOrEmpty(values[3]) ? string.Empty : values[3];
                        remainingLife = TrimDescriptionValue(remainingLife);
                    }

                    switch (category)
                    {
                        // Categories 19, 16, 17 and 18 fill the DU, DUC, DUM and DUY groups. Each
                        // value is added only when it is non-empty and the device did not report
                        // it. Example: category "19" with a reported DUR still adds DUC and DUD.
                        case "19":
                            if (!string.IsNullOrEmpty(subCategory) && !foundDURC)
                            {
                                returnData.Add(new DeviceInfo() { ItemName = "DUR", ItemValue = subCategory });
                            }
                            if (!string.IsNullOrEmpty(description) && !foundDUCC)
                            {
                                returnData.Add(new DeviceInfo() { ItemName = "DUC", ItemValue = description });
                            }
                            if (!string.IsNullOrEmpty(remainingLife) && !foundDUDC)
                            {
                                returnData.Add(new DeviceInfo() { ItemName = "DUD", ItemValue = remainingLife });
                            }
                            break;
                        case "16":
                            if (!string.IsNullOrEmpty(subCategory) && !foundDURCR)
                            {
                                returnData.Add(new DeviceInfo() { ItemName = "DUCR", ItemValue = subCategory });
                            }
                            if (!string.IsNullOrEmpty(description) && !foundDUCCC)
                            {
                                returnData.Add(new DeviceInfo() { ItemName = "DUCC", ItemValue = description });
                            }
                            if (!string.IsNullOrEmpty(remainingLife) && !foundDUCDC)
                            {
                                returnData.Add(new DeviceInfo() { ItemName = "DUCD", ItemValue = remainingLife });
                            }
                            break;
                        case "17":
                            if (!string.IsNullOrEmpty(subCategory) && !foundDURMR)
                            {
                                returnData.Add(new DeviceInfo() { ItemName = "DUMR", ItemValue = subCategory });
                            }
                            if (!string.IsNullOrEmpty(description) && !foundDUMCC)
                            {
                                returnData.Add(new DeviceInfo() { ItemName = "DUMC", ItemValue = description });
                            }
                            if (!string.IsNullOrEmpty(remainingLife) && !foundDUMDC)
                            {
                                returnData.Add(new DeviceInfo() { ItemName = "DUMD", ItemValue = remainingLife });
                            }
                            break;
                        case "18":
                            if (!string.IsNullOrEmpty(subCategory) && !foundDURYR)
                            {
                                returnData.Add(new DeviceInfo() { ItemName = "DUYR", ItemValue = subCategory });
                            }
                            if (!string.IsNullOrEmpty(description) && !foundDUYCC)
                            {
                                returnData.Add(new DeviceInfo() { ItemName = "DUYC", ItemValue = description });
                            }
                            if (!string.IsNullOrEmpty(remainingLife) && !foundDUYDC)
                            {
                                returnData.Add(new DeviceInfo() { ItemName = "DUYD", ItemValue = remainingLife });
                            }
                            break;
                        default:
                            // It is outside an object.
                            break;
                    }
                    #endregion
                }
            }

            GC.KeepAlive(properties);
            GC.KeepAlive(returnData);

            return returnData;
        }

        /// <summary>
        /// Checks the key and returns an empty list on every path. The per-size counting is done in
        /// the list overload.
        /// </summary>
        public static List<DeviceInfo> GetMultiValuesOfPSC(IPrinterProperty property)
        {
            List<DeviceInfo> returnData = new List<DeviceInfo>();
            string key = typeof(MultiValuesKeys.PSC).Name;
            string itemKey = property.Key;

            if (string.IsNullOrEmpty(itemKey))
            {
                return returnData;
            }
            if (!itemKey.StartsWith(key))
            {
                return returnData;
            }

            return returnData;
        }

        /// <summary>
        /// Adds every PSC1 to PSC67 property raw, then sums per-size and device-wide simplex and
        /// duplex counts into one dictionary and appends those rows after all raw rows.
        /// </summary>
        public static List<DeviceInfo> GetMultiValuesOfPSC(IList<IPrinterProperty> properties)
        {
            List<DeviceInfo> returnData = new List<DeviceInfo>();
            Dictionary<string, int> paperSizeDict = new Dictionary<string, int>();
            foreach (var property in properties)
            {
                if (IsMultiValuesOfPSC(property))
                {
                    returnData.Add(new DeviceInfo() { ItemName = property.Key, ItemValue = property.Value });
                    List<DeviceInfo> convertedValues = GetMultiValuesOfPSC(property);
                    if (convertedValues.Count > 0)
                    {
                        foreach (var convertedValue in convertedValues)
                        {
                            returnData.Add(new DeviceInfo() { ItemName = convertedValue.ItemName, ItemValue = convertedValue.ItemValue });
                        }
                    }

                    #region Create MultiValues

                    string key = typeof(MultiValuesKeys.PSC).Name;
                    string itemKey = property.Key;

                    if (!string.IsNullOrEmpty(itemKey) && itemKey.StartsWith(key))
                    {
                        // The key suffix selects the paper size caption. Fields 0 to 3 are total,
                        // simplex, color and simplex-color page counts.
                        string decisionKey = itemKey.Remove(0, key.Length);
                        string[] values = property.Value.Split(',');
                        int decPageCount = 0;
                        int decSimplexPageCount = 0;
                        int decColorPageCount = 0;
                        int decSimplexColorPageCount = 0;

                        // Fewer than four fields, or a non-integer count, returns at once without
                        // the summed rows, even for sizes already counted.
                        if (values == null || values.Length < 4)
                        {
                            return returnData;
                        }
                        else
                        {
                            string value0 = string.IsNullOrEmpty(values[0]) ? "0" : values[0];
                            string value1 = string.IsNullOrEmpty(values[1]) ? "0" : values[1];
                            string value2 = string.IsNullOrEmpty(values[2]) ? "0" : values[2];
                            string value3 = string.IsNullOrEmpty(values[3]) ? "0" : values[3];

                            if (!int.TryParse(value0, out decPageCount)
                                || !int.TryParse(value1, out decSimplexPageCount)
                                || !int.TryParse(value2, out decColorPageCount)
                                || !int.TryParse(value3, out decSimplexColorPageCount))
                            {
                                return returnData;
                            }
                        }

                        // Suffixes missing from PaperSizeHeaderDict add no counts, but their raw
                        // rows stay in the result.
                        if (MultiValuesKeys.PSC.PaperSizeHeaderDict.ContainsKey(decisionKey))
                        {
                            string caption = MultiValuesKeys.PSC.PaperSizeHeaderDict[decisionKey];

                            // Example: total 100, simplex 60, color 40 and simplex-color 25 give
                            // mono 60, simplex-mono 35, duplex 40, duplex-color 15 and duplex-mono
                            // 25.
                            int monochromePageCount = decPageCount - decColorPageCount;
                            int simplexMonochromePageCount = decSimplexPageCount - decSimplexColorPageCount;
                            int duplexPageCount = decPageCount - decSimplexPageCount;
                            int duplexColorPageCount = decColorPageCount - decSimplexColorPageCount;
                            int duplexMonochromePageCount = decPageCount - decColorPageCount - (decSimplexPageCount - decSimplexColorPageCount);

                            // Per paper size
                            AddCount(paperSizeDict, caption + "PP", decPageCount);
                            AddCount(paperSizeDict, caption + "S", decSimplexPageCount);
                            AddCount(paperSizeDict, caption + "C", decColorPageCount);
                            AddCount(paperSizeDict, caption + "SC", decSimplexColorPageCount);
                            AddCount(paperSizeDict, caption + "M", monochromePageCount);
                            AddCount(paperSizeDict, caption + "SM", simplexMonochromePageCount);
                            AddCount(paperSizeDict, caption + "D", duplexPageCount);
                            AddCount(paperSizeDict, caption + "DC", duplexColorPageCount);
                            AddCount(paperSizeDict, caption + "DM", duplexMonochromePageCount);

                            // Totals over all paper sizes
                            AddCount(paperSizeDict, "STP", decSimplexPageCount);
                            AddCount(paperSizeDict, "SCPP", decSimplexColorPageCount);
                            AddCount(paperSizeDict, "SMPP", simplexMonochromePageCount);
                            AddCount(paperSizeDict, "DTP", duplexPageCount);
                            AddCount(paperSizeDict, "DCPP", duplexColorPageCount);
                            AddCount(paperSizeDict, "DMPP", duplexMonochromePageCount);
                        }
                    }
                    #endregion
                }
            }

            #region changeValue

            // Summed rows come out in the dictionary's enumeration order, with values as decimal
            // text.
            foreach (var keys in paperSizeDict.Keys)
            {
                DeviceInfo retDeviceInfo = new DeviceInfo() { ItemName = keys, ItemValue = paperSizeDict[keys].ToString() };
                returnData.Add(retDeviceInfo);
            }
            #endregion

            GC.KeepAlive(properties);
            GC.KeepAlive(paperSizeDict);
            GC.KeepAlive(returnData);

            return returnData;
        }

        /// <summary>
        /// Adds count to an existing key, or creates the key with count. The first value for a key
        /// is therefore stored, not added to zero twice.
        /// </summary>
        private static void AddCount(Dictionary<string, int> countDict, string key, int count)
        {
            if (countDict.ContainsKey(key))
            {
                countDict[key] += count;
            }
            else
            {
                countDict.Add(key, count);
            }
        }

        /// <summary>
        /// Expands one INPUT property with at least seven fields. Only category "10" yields rows:
        /// HCFSN from field 3 (quote-trimmed), HCFRR from field 4, HCFRC from field 5 and HCFRD
        /// from field 6 (quote-trimmed), each only when non-empty.
        /// </summary>
        public static List<DeviceInfo> GetMultiValuesOfINPUT(IPrinterProperty property)
        {
            List<DeviceInfo> returnData = new List<DeviceInfo>();
            string key = typeof(MultiValuesKeys.INPUT).Name;
            string itemKey = property.Key;

            if (string.IsNullOrEmpty(itemKey))
            {
                return returnData;
            }
            if (!itemKey.StartsWith(key))
            {
                return returnData;
            }

            string[] values = property.Value.Split(',');
            string category = string.Empty;
            string pageRemaining = string.Empty;
            string inkReplacementRemaining = string.Empty;
            string paperSize = string.Empty;
            string capRenewalRemaining = string.Empty;
            string capRenewalCount = string.Empty;

            if (values == null || values.Length < 7)
            {
                return returnData;
            }

            category = string.IsNullOrEmpty(values[0]) ? string.Empty : values[0];
            paperSize = string.IsNullOrEmpty(values[3]) ? string.Empty : values[3];
            inkReplacementRemaining = string.IsNullOrEmpty(values[4]) ? string.Empty : values[4];
            capRenewalRemaining = string.IsNullOrEmpty(values[5]) ? string.Empty : values[5];
            capRenewalCount = string.IsNullOrEmpty(values[6]) ? string.Empty : values[6];
            paperSize = TrimDescriptionValue(paperSize);
            capRenewalCount = TrimDescriptionValue(capRenewalCount);

            if ("10" == category)
            {
                if (!string.IsNullOrEmpty(paperSize))
                {
                    returnData.Add(new DeviceInfo() { ItemName = "HCFSN", ItemValue = paperSize });
                }
                if (!string.IsNullOrEmpty(inkReplacementRemaining))
                {
                    returnData.Add(new DeviceInfo() { ItemName = "HCFRR", ItemValue = inkReplacementRemaining });
                }
                if (!string.IsNullOrEmpty(capRenewalRemaining))
                {
                    returnData.Add(new DeviceInfo() { ItemName = "HCFRC", ItemValue = capRenewalRemaining });
                }
                if (!string.IsNullOrEmpty(capRenewalCount))
                {
                    returnData.Add(new DeviceInfo() { ItemName = "HCFRD", ItemValue = capRenewalCount });
                }
            }

            return returnData;
        }

        /// <summary>
        /// Builds a PPU value (';'-joined input names) from all INPUT properties in order, and adds
        /// RAR, RAC and per-feeder rows. A PPU, RAR or RAC the device reported itself is never
        /// replaced.
        /// </summary>
        public static List<DeviceInfo> GetMultiValuesOfINPUT(IList<IPrinterProperty> properties)
        {
            List<DeviceInfo> returnData = new List<DeviceInfo>();
            int lintCounter = 1;
            bool foundPPU = false;
            bool foundRAR = false;
            bool foundRAC = false;
            List<string> lastPPUList = new List<string>();

            foreach (var property in properties)
            {
                switch (property.Key)
                {
                    case "PPU":
                        foundPPU = true;
                        break;
                    case "RAR":
                        foundRAR = true;
                        break;
                    case "RAC":
                        foundRAC = true;
                        break;
                    default:
                        break;
                }
            }

            // Each accepted property adds its raw item and its category-10 rows before the PPU and
            // feeder handling below.
            foreach (var property in properties)
            {
                if (IsMultiValuesOfINPUT(property))
                {
                    returnData.Add(new DeviceInfo() { ItemName = property.Key, ItemValue = property.Value });
                    List<DeviceInfo> convertedValues = GetMultiValuesOfINPUT(property);
                    if (convertedValues.Count > 0)
                    {
                        foreach (var convertedValue in convertedValues)
                        {
                            returnData.Add(new DeviceInfo() { ItemName = convertedValue.ItemName, ItemValue = convertedValue.ItemValue });
                        }
                    }

                    #region Create MultiValues

                    string key = typeof(MultiValuesKeys.INPUT).Name;
                    string itemKey = property.Key;

                    if (!string.IsNullOrEmpty(itemKey) && itemKey.StartsWith(key))
                    {
                        string[] values = property.Value.Split(',');
                        string category = string.Empty;
                        string paperSize = string.Empty;
                        string capRenewalRemaining = string.Empty;
                        string capRenewalCount = string.Empty;

                        // param is error.
                        if (values == null || values.Length < 7)
                        {
                            return returnData;
                        }
                        
                        category = string.IsNullOrEmpty(values[0]) ? string.Empty : values[0];
                        // Field 4 is the paper size here, while the single-property parser reads
                        // field 3 as the paper size.
                        paperSize = string.IsNullOrEmpty(values[4]) ? string.Empty : values[4];
                        capRenewalRemaining = string.IsNullOrEmpty(values[5]) ? string.Empty : values[5];
                        capRenewalCount = string.IsNullOrEmpty(values[6]) ? string.Empty : values[6];
                        capRenewalCount = TrimDescriptionValue(capRenewalCount);

                        // lintCounter numbers the input names. Example: categories 3, 3 and 5 give
                        // "lc1;lc2;front auto sheet feeder". Categories "1", "2" and unknown ones
                        // add nothing.
                        switch (category)
                        {
                            case "1":
                            case "2":
                                break;
                            case "3":
                                lastPPUList.Add(string.Format("lc{0}", lintCounter.ToString()));
                                lintCounter++;
                                break;
                            case "4":
                                lastPPUList.Add("option mp tray");
                                lintCounter++;
                                break;
                            case "5":
                                lastPPUList.Add("front auto sheet feeder");
                                // Sources 5, 6 and 9 share RAR and RAC, so each source in this
                                // group can add its own RAR and RAC rows when the device reported
                                // neither.
                                if (!string.IsNullOrEmpty(paperSize) && !foundRAR)
                                {
                                    returnData.Add(new DeviceInfo() { ItemName = "RAR", ItemValue = paperSize });
                                }
                                if (!string.IsNullOrEmpty(capRenewalRemaining) && !foundRAC)
                                {
                                    returnData.Add(new DeviceInfo() { ItemName = "RAC", ItemValue = capRenewalRemaining });
                                }
                                break;
                            case "6":
                                lastPPUList.Add("rear auto sheet feeder");
                                if (!string.IsNullOrEmpty(paperSize) && !foundRAR)
                                {
                                    returnData.Add(new DeviceInfo() { ItemName = "RAR", ItemValue = paperSize });
                                }
                                if (!string.IsNullOrEmpty(capRenewalRemaining) && !foundRAC)
                                {
                                    returnData.Add(new DeviceInfo() { ItemName = "RAC", ItemValue = capRenewalRemaining });
                                }
                                break;
                            case "7":
                                lastPPUList.Add("manual feed front");
                                break;
                            case "8":
                                lastPPUList.Add("manual feed rear");
                                break;
                            case "9":
                                lastPPUList.Add("side mp tray");
                                if (!string.IsNullOrEmpty(paperSize) && !foundRAR)
                                {
                                    returnData.Add(new DeviceInfo() { ItemName = "RAR", ItemValue = paperSize });
                                }
                                if (!string.IsNullOrEmpty(capRenewalRemaining) && !foundRAC)
                                {
                                    returnData.Add(new DeviceInfo() { ItemName = "RAC", ItemValue = capRenewalRemaining });
                                }
                                break;
                            case "101":
                            case "102":
                            case "103":
                            case "104":
                            case "105":
                                {
                                    // The last digit of the category is the feeder number.
                                    // Example: "103" gives '3' - '0' = 3, so the name "lc3" and
                                    // the FRR3, FRC3 and FRD3 rows.
                                    int feederNumber = category[2] - '0';
                                    lastPPUList.Add(string.Format("lc{0}", feederNumber.ToString()));
                                    AddFeederValues(returnData, feederNumber, paperSize, capRenewalRemaining, capRenewalCount);
                                    lintCounter++;
                                }
                                break;
                            case "201":
                            case "202":
                            case "203":
                            case "204":
                                // The 200 range takes its feeder number from the running counter.
                                // Rows are added only while the counter is between 1 and 5, while
                                // the name is added in every case.
                                lastPPUList.Add(string.Format("lc{0}", lintCounter.ToString()));
                                if (lintCounter >= 1 && lintCounter <= 5)
                                {
                                    AddFeederValues(returnData, lintCounter, paperSize, capRenewalRemaining, capRenewalCount);
                                }
                                lintCounter++;
                                break;
                            default:
                                break;
                        }
                    }
                    #endregion
                }
            }

            // The built PPU row is added only when the device reported none and at least one input
            // produced a name.
            if (lastPPUList.Count > 0 && !foundPPU)
            {
                string ppuValue = string.Join(";", lastPPUList);
                returnData.Add(new DeviceInfo() { ItemName = "PPU", ItemValue = ppuValue });
            }

            GC.KeepAlive(properties);
            GC.KeepAlive(returnData);

            return returnData;
        }

        /// <summary>
        /// Appends up to three rows whose names end in the feeder number. Example: feeder 2 with
        /// only a paper size gives FRR2 alone.
        /// </summary>
        private static void AddFeederValues(List<DeviceInfo> returnData, int feederNumber, string paperSize, string capRenewalRemaining, string capRenewalCount)
        {
            if (!string.IsNullOrEmpty(paperSize))
            {
                returnData.Add(new DeviceInfo() { ItemName = "FRR" + feederNumber.ToString(), ItemValue = paperSize });
            }
            if (!string.IsNullOrEmpty(capRenewalRemaining))
            {
                returnData.Add(new DeviceInfo() { ItemName = "FRC" + feederNumber.ToString(), ItemValue = capRenewalRemaining });
            }
            if (!string.IsNullOrEmpty(capRenewalCount))
            {
                returnData.Add(new DeviceInfo() { ItemName = "FRD" + feederNumber.ToString(), ItemValue = capRenewalCount });
            }
        }
        
        /// <summary>
        /// Expands one SCNSCAN property with at least five fields. Statuses in fields 0 and 2 gate
        /// the after-cleaning counts, and the optional fields 5 to 7 become PKTC, LST and DPM.
        /// </summary>
        public static List<DeviceInfo> GetMultiValuesOfSCNSCAN(IPrinterProperty property)
        {
            List<DeviceInfo> returnData = new List<DeviceInfo>();
            string key = typeof(MultiValuesKeys.SCNSCAN).Name;
            string itemKey = property.Key;

            if (string.IsNullOrEmpty(itemKey))
            {
                return returnData;
            }
            if (!itemKey.StartsWith(key))
            {
                return returnData;
            }

            string[] values = property.Value.Split(',');

            // param is error.
            if (values == null || values.Length < 5)
            {
                return returnData;
            }

            string cistscSectors = string.Empty;
            string cistscPages = string.Empty;
            string cistscsPages = string.Empty;
            string cistscdPages = string.Empty;
            string cistscSheets = string.Empty;
            int scnAfterCleaningCountScanner = 0;
            int scnAfterCleaningCountFrontScanner = 0;
            int scnAfterCleaningCountSpreadScanner = 0;
            int decPageKindCount = 0;
            int decLastScannedCount = 0;
            int decDailyPeakCount = 0;

            // Only status "1" or "6" allows field 1 to be read. A non-integer count is skipped
            // without stopping the later rows.
            string scannerStatus = values[0];
            if (!string.IsNullOrEmpty(scannerStatus))
            {
                if (scannerStatus.Equals("1") || scannerStatus.Equals("6"))
                {
                    cistscSectors = values[1];
                    if (!string.IsNullOrEmpty(cistscSectors) && int.TryParse(cistscSectors, out scnAfterCleaningCountScanner))
                    {
                        returnData.Add(new DeviceInfo()
                        {
                            ItemName = "SCNSCAN_AFTCL_SC",
                            ItemValue = scnAfterCleaningCountScanner.ToString()
                        });
                    }
                }
            }

            // Status field 2 gates both the front count (field 3) and the spread count (field 4).
            // Each is added only when it parses.
            scannerStatus = values[2];
            if (!string.IsNullOrEmpty(scannerStatus))
            {
                if (scannerStatus.Equals("1") || scannerStatus.Equals("6"))
                {
                    cistscPages = values[3];
                    if (!string.IsNullOrEmpty(cistscPages) && int.TryParse(cistscPages, out scnAfterCleaningCountFrontScanner))
                    {
                        returnData.Add(new DeviceInfo()
                        {
                            ItemName = "SCNSCAN_AFTFRC_SC",
                            ItemValue = scnAfterCleaningCountFrontScanner.ToString()
                        });
                    }

                    cistscsPages = values[4];
                    if (!string.IsNullOrEmpty(cistscsPages) && int.TryParse(cistscsPages, out scnAfterCleaningCountSpreadScanner))
                    {
                        returnData.Add(new DeviceInfo()
                        {
                            ItemName = "SCNSCAN_AFTSRC_SC",
                            ItemValue = scnAfterCleaningCountSpreadScanner.ToString()
                        });
                    }
                }
            }

            // Fields 5 to 7 are optional. A missing or empty field yields no row, and a field that
            // does not parse is skipped on its own.
            cistscdPages = (values.Length <= 5 || string.IsNullOrEmpty(values[5])) ? string.Empty : values[5];
            cistscSheets = (values.Length <= 6 || string.IsNullOrEmpty(values[6])) ? string.Empty : values[6];
            string cisstcsSheets = (values.Length <= 7 || string.IsNullOrEmpty(values[7])) ? string.Empty : values[7];

            if (!string.IsNullOrEmpty(cistscdPages) && int.TryParse(cistscdPages, out decPageKindCount))
            {
                returnData.Add(new DeviceInfo()
                {
                    ItemName = "PKTC",
                    ItemValue = decPageKindCount.ToString()
                });
            }
            if (!string.IsNullOrEmpty(cistscSheets) && int.TryParse(cistscSheets, out decLastScannedCount))
            {
                returnData.Add(new DeviceInfo()
                {
                    ItemName = "LST",
                    ItemValue = decLastScannedCount.ToString()
                });
            }
            if (!string.IsNullOrEmpty(cisstcsSheets) && int.TryParse(cisstcsSheets, out decDailyPeakCount))
            {
                returnData.Add(new DeviceInfo()
                {
                    ItemName = "DPM",
                    ItemValue = decDailyPeakCount.ToString()
                });
            }

            return returnData;
        }

        /// <summary>
        /// For each accepted SCNSCAN property, the raw item comes first, followed by its converted
        /// rows.
        /// </summary>
        public static List<DeviceInfo> GetMultiValuesOfSCNSCAN(IList<IPrinterProperty> properties)
        {
            List<DeviceInfo> returnData = new List<DeviceInfo>();
            foreach (var property in properties)
            {
                if (IsMultiValuesOfSCNSCAN(property))
                {
                    returnData.Add(new DeviceInfo() { ItemName = property.Key, ItemValue = property.Value });
                    List<DeviceInfo> convertedValues = GetMultiValuesOfSCNSCAN(property);
                    if (convertedValues.Count > 0)
                    {
                        foreach (var convertedValue in convertedValues)
                        {
                            returnData.Add(new DeviceInfo() { ItemName = convertedValue.ItemName, ItemValue = convertedValue.ItemValue });
                        }
                    }
                }
            }

            GC.KeepAlive(properties);
            GC.KeepAlive(returnData);

            return returnData;
        }

        /// <summary>
        /// Expands one EASET property with at least three fields. Only type "2" yields rows. The
        /// combined EASET_EN_EXEC_ST row is added only when both counts in fields 1 and 2 parse.
        /// </summary>
        public static List<DeviceInfo> GetMultiValuesOfEASET(IPrinterProperty property)
        {
            List<DeviceInfo> returnData = new List<DeviceInfo>();
            string key = typeof(MultiValuesKeys.EASET).Name;
            string itemKey = property.Key;

            if (string.IsNullOrEmpty(itemKey))
            {
                return returnData;
            }

            if (!itemKey.StartsWith(key))
            {
                return returnData;
            }

            string[] values = property.Value.Split(',');

            if (values == null || values.Length < 3)
            {
                return returnData;
            }

            int lasttime = 0;
            int cistsc = 0;
            int flag = 0;

            string cistscType = values[0];
            if (!string.IsNullOrEmpty(cistscType))
            {
                if (cistscType.Equals("2"))
                {
                    returnData.Add(new DeviceInfo()
                    {
                        ItemName = "EASET_TYPE",
                        ItemValue = cistscType
                    });

                    string intscLasttimeCode = values[1];
                    if (!string.IsNullOrEmpty(intscLasttimeCode) && int.TryParse(intscLasttimeCode, out lasttime))
                    {
                        returnData.Add(new DeviceInfo()
                        {
                            ItemName = "EASET_EN_CODATE",
                            ItemValue = lasttime.ToString()
                        });
                        flag += 1;
                    }
                    string intscStatusInfo = values[2];
                    if (!string.IsNullOrEmpty(intscStatusInfo) && int.TryParse(intscStatusInfo, out cistsc))
                    {
                        returnData.Add(new DeviceInfo()
                        {
                            ItemName = "EASET_EXEC_ST",
                            ItemValue = cistsc.ToString()
                        });
                        flag += 1;
                    }
                    // Example: "2,15,0" gives EASET_TYPE 2, EASET_EN_CODATE 15, EASET_EXEC_ST 0
                    // and EASET_EN_EXEC_ST "15,0". With "2,,0" the combined row is left out.
                    if (2 == flag)
                    {
                        returnData.Add(new DeviceInfo()
                        {
                            ItemName = "EASET_EN_EXEC_ST",
                            ItemValue = string.Format("{0},{1}", lasttime.ToString(), cistsc.ToString())
                        });
                    }
                }
            }

            return returnData;
        }

        /// <summary>
        /// For each accepted EASET property, the raw item comes first, followed by its converted
        /// rows.
        /// </summary>
        public static List<DeviceInfo> GetMultiValuesOfEASET(IList<IPrinterProperty> properties)
        {
            List<DeviceInfo> returnData = new List<DeviceInfo>();
            foreach (var property in properties)
            {
                if (IsMultiValuesOfEASET(property))
                {
                    returnData.Add(new DeviceInfo() { ItemName = property.Key, ItemValue = property.Value });
                    List<DeviceInfo> convertedValues = GetMultiValuesOfEASET(property);
                    if (convertedValues.Count > 0)
                    {
                        foreach (var convertedValue in convertedValues)
                        {
                            returnData.Add(new DeviceInfo() { ItemName = convertedValue.ItemName, ItemValue = convertedValue.ItemValue });
                        }
                    }
                }
            }

            GC.KeepAlive(properties);
            GC.KeepAlive(returnData);

            return returnData;
        }

        /// <summary>
        /// Expands one SCNCHGPT property with at least four fields. Categories "4" or "5" (the CR
        /// group) and "6" (the SP group) combine with field 1 equal to "5" or "4". A row is added
        /// only when both counts are positive.
        /// </summary>
        public static List<DeviceInfo> GetMultiValuesOfSCNCHGPT(IPrinterProperty property)
        {
            List<DeviceInfo> returnData = new List<DeviceInfo>();
            string key = typeof(MultiValuesKeys.SCNCHGPT).Name;
            string itemKey = property.Key;

            if (string.IsNullOrEmpty(itemKey))
            {
                return returnData;
            }
            if (!itemKey.StartsWith(key))
            {
                return returnData;
            }

            string[] values = property.Value.Split(',');
            string category = string.Empty;
            string cistscfaces = string.Empty;
            string cistscbacks = string.Empty;
            int decCistscfaces = 0;
            int decCistscbacks = 0;

            // param is error.
            if (values == null || values.Length < 4)
            {
                return returnData;
            }

            category = string.IsNullOrEmpty(values[0]) ? string.Empty : values[0];
            cistscfaces = string.IsNullOrEmpty(values[2]) ? "0" : values[2];
            cistscbacks = string.IsNullOrEmpty(values[3]) ? "0" : values[3];

            if (!int.TryParse(cistscfaces, out decCistscfaces) || !int.TryParse(cistscbacks, out decCistscbacks))
            {
                return returnData;
            }

            //param is OK.
            switch (category)
            {
                case "4":
                case "5":
                    // The value uses the raw field text. Example: "4,5,12,3" gives SCNCHGPT_CR_SS
                    // "12 / 3", while "4,5,0,3" gives nothing.
                    if (values[1] == "5")
                    {
                        if (decCistscfaces > 0 && decCistscbacks > 0)
                        {
                            returnData.Add(new DeviceInfo()
                            {
                                ItemName = "SCNCHGPT_CR_SS",
                                ItemValue = string.Format("{0} / {1}", cistscfaces, cistscbacks)
                            });
                        }
                    }
                    else if (values[1] == "4")
                    {
                        if (decCistscfaces > 0 && decCistscbacks > 0)
                        {
                            returnData.Add(new DeviceInfo()
                            {
                                ItemName = "SCNCHGPT_CR_SP",
                                ItemValue = string.Format("{0} / {1}", cistscfaces, cistscbacks)
                            });
                        }
                    }
                    break;
                case "6":
                    if (values[1] == "5")
                    {
                        if (decCistscfaces > 0 && decCistscbacks > 0)
                        {
                            returnData.Add(new DeviceInfo()
                            {
                                ItemName = "SCNCHGPT_SP_SS",
                                ItemValue = string.Format("{0} / {1}", cistscfaces, cistscbacks)
                            });
                        }
                    }
                    else if (values[1] == "4")
                    {
                        if (decCistscfaces > 0 && decCistscbacks > 0)
                        {
                            returnData.Add(new DeviceInfo()
                            {
                                ItemName = "SCNCHGPT_SP_SP",
                                ItemValue = string.Format("{0} / {1}", cistscfaces, cistscbacks)
                            });
                        }
                    }
                    break;
                default:
                    // It is outside an object.
                    break;
            }
            return returnData;
        }

        /// <summary>
        /// For each accepted SCNCHGPT property, the raw item comes first, followed by its converted
        /// rows.
        /// </summary>
        public static List<DeviceInfo> GetMultiValuesOfSCNCHGPT(IList<IPrinterProperty> properties)
        {
            List<DeviceInfo> returnData = new List<DeviceInfo>();
            foreach (var property in properties)
            {
                if (IsMultiValuesOfSCNCHGPT(property))
                {
                    returnData.Add(new DeviceInfo() { ItemName = property.Key, ItemValue = property.Value });
                    List<DeviceInfo> convertedValues = GetMultiValuesOfSCNCHGPT(property);
                    if (convertedValues.Count > 0)
                    {
                        foreach (var convertedValue in convertedValues)
                        {
                            returnData.Add(new DeviceInfo() { ItemName = convertedValue.ItemName, ItemValue = convertedValue.ItemValue });
                        }
                    }
                }
            }

            GC.KeepAlive(properties);
            GC.KeepAlive(returnData);

            return returnData;
        }

        /// <summary>
        /// Expands a STATS property whose suffix is "header_subheader". Only "4_1" yields a row,
        /// STATS_FTL_ERC, taken from field 0. Example: "STATS4_1" with value "7" gives 7. An empty
        /// field reads as 0, and a non-integer field gives nothing.
        /// </summary>
        public static List<DeviceInfo> GetMultiValuesOfSTATS(IPrinterProperty property)
        {
            List<DeviceInfo> returnData = new List<DeviceInfo>();
            string key = typeof(MultiValuesKeys.STATS).Name;
            string itemKey = property.Key;

            if (string.IsNullOrEmpty(itemKey))
            {
                return returnData;
            }
            if (!itemKey.StartsWith(key))
            {
                return returnData;
            }

            string statsKeys = itemKey.Remove(0, key.Length);
            string[] statusHeaderList = statsKeys.Split('_');

            string statusHeader = string.Empty;
            string statusSubHeader = string.Empty;
            string[] values = property.Value.Split(',');
            int decValue1 = 0;

            if (statusHeaderList.Length != 2)
            {
                return returnData;
            }

            // param is error.
            if (values == null || values.Length < 1)
            {
                return returnData;
            }
            
            statusHeader = string.IsNullOrEmpty(statusHeaderList[0]) ? "0" : statusHeaderList[0];
            statusSubHeader = string.IsNullOrEmpty(statusHeaderList[1]) ? "0" : statusHeaderList[1];

            if (!int.TryParse(string.IsNullOrEmpty(values[0]) ? "0" : values[0], out decValue1))
            {
                return returnData;
            }

            if ("4" == statusHeader && "1" == statusSubHeader)
            {
                returnData.Add(new DeviceInfo() { ItemName = "STATS_FTL_ERC", ItemValue = decValue1.ToString() });
            }

            return returnData;
        }

        /// <summary>
        /// For each accepted STATS property, the raw item comes first, followed by its converted
        /// rows.
        /// </summary>
        public static List<DeviceInfo> GetMultiValuesOfSTATS(IList<IPrinterProperty> properties)
        {
            List<DeviceInfo> returnData = new List<DeviceInfo>();

            foreach (var property in properties)
            {
                if (IsMultiValuesOfSTATS(property))
                {
                    returnData.Add(new DeviceInfo() { ItemName = property.Key, ItemValue = property.Value });
                    List<DeviceInfo> convertedValues = GetMultiValuesOfSTATS(property);
                    if (convertedValues.Count > 0)
                    {
                        foreach (var convertedValue in convertedValues)
                        {
                            returnData.Add(new DeviceInfo() { ItemName = convertedValue.ItemName, ItemValue = convertedValue.ItemValue });
                        }
                    }
                }
            }

            GC.KeepAlive(properties);
            GC.KeepAlive(returnData);

            return returnData;

        }

        /// <summary>
        /// Expands one FINISHER property with at least three fields into FINSN (field 1) and MUSN
        /// (field 2). Both are quote-trimmed and added only when non-empty. Field 0 is not read.
        /// </summary>
        public static List<DeviceInfo> GetMultiValuesOfFINISHER(IPrinterProperty property)
        {
            List<DeviceInfo> returnData = new List<DeviceInfo>();
            string key = typeof(MultiValuesKeys.FINISHER).Name;
            string itemKey = property.Key;

            if (string.IsNullOrEmpty(itemKey))
            {
                return returnData;
            }
            if (!itemKey.StartsWith(key))
            {
                return returnData;
            }

            string[] values = property.Value.Split(',');
            string description = string.Empty;
            string materialSize = string.Empty;

            if (values == null || values.Length < 3)
            {
                return returnData;
            }
            else
            {
                description = string.IsNullOrEmpty(values[1]) ? string.Empty : values[1];
                materialSize = string.IsNullOrEmpty(values[2]) ? string.Empty : values[2];
                description = TrimDescriptionValue(description);
                materialSize = TrimDescriptionValue(materialSize);
            }

            if (!string.IsNullOrEmpty(description))
            {
                returnData.Add(new DeviceInfo() { ItemName = "FINSN", ItemValue = description });
            }
            if (!string.IsNullOrEmpty(materialSize))
            {
                returnData.Add(new DeviceInfo() { ItemName = "MUSN", ItemValue = materialSize });
            }

            return returnData;
        }

        /// <summary>
        /// For each accepted FINISHER property, the raw item comes first, followed by its converted
        /// rows.
        /// </summary>
        public static List<DeviceInfo> GetMultiValuesOfFINISHER(IList<IPrinterProperty> properties)
        {
            List<DeviceInfo> returnData = new List<DeviceInfo>();
            foreach (var property in properties)
            {
                if (IsMultiValuesOfFINISHER(property))
                {
                    returnData.Add(new DeviceInfo() { ItemName = property.Key, ItemValue = property.Value });
                    List<DeviceInfo> convertedValues = GetMultiValuesOfFINISHER(property);
                    if (convertedValues.Count > 0)
                    {
                        foreach (var convertedValue in convertedValues)
                        {
                            returnData.Add(new DeviceInfo() { ItemName = convertedValue.ItemName, ItemValue = convertedValue.ItemValue });
                        }
                    }
                }
            }

            GC.KeepAlive(properties);
            GC.KeepAlive(returnData);

            return returnData;
        }

        /// <summary>
        /// Checks the key and returns an empty list on every path. The remaining-amount rows come
        /// from the list overload.
        /// </summary>
        public static List<DeviceInfo> GetMultiValuesOfPRTINPUT(IPrinterProperty property)
        {
            List<DeviceInfo> returnData = new List<DeviceInfo>();
            string key = typeof(MultiValuesKeys.PRTINPUT).Name;
            string itemKey = property.Key;

            if (string.IsNullOrEmpty(itemKey))
            {
                return returnData;
            }
            if (!itemKey.StartsWith(key))
            {
                return returnData;
            }

            return returnData;
        }

        /// <summary>
        /// Pairs INPUT and PRTINPUT properties by their key suffix. INPUT supplies the supply type
        /// (field 0) and the paper size name (field 1). PRTINPUT supplies the remaining amount as a
        /// percentage of maximum, or "-3" as it is. Only suffixes present in all three dictionaries
        /// become INRn and INPSn rows (tray types) or HCINR and HCINPS rows (type "10").
        /// </summary>
        public static List<DeviceInfo> GetMultiValuesOfPRTINPUT(IList<IPrinterProperty> properties)
        {
            List<DeviceInfo> returnData = new List<DeviceInfo>();
            Dictionary<string, string> prtinputNumDict = new Dictionary<string, string>();
            Dictionary<string, string> prtinputPSDict = new Dictionary<string, string>();
            Dictionary<string, string> prtinputRestDict = new Dictionary<string, string>();
            foreach (var property in properties)
            {
                // INPUT properties feed only the dictionaries and are not added raw. Their raw
                // rows come from the INPUT converter instead.
                if (IsMultiValuesOfINPUT(property))
                {
                    string inputKey = typeof(MultiValuesKeys.INPUT).Name;
                    string key = property.Key;

                    if (!string.IsNullOrEmpty(key) && key.StartsWith(inputKey))
                    {
                        string decisionKey = key.Remove(0, inputKey.Length);
                        string[] values = property.Value.Split(',');
                        string suppleyType = string.Empty;
                        string materialSize = string.Empty;

                        // param is error.
                        if (values == null || values.Length < 7)
                        {
                            return returnData;
                        }

                        suppleyType = string.IsNullOrEmpty(values[0]) ? string.Empty : values[0];
                        if (!string.IsNullOrEmpty(suppleyType) && !prtinputNumDict.ContainsKey(decisionKey))
                        {
                            prtinputNumDict.Add(decisionKey, suppleyType);
                        }

                        // Field 1 is a paper size type code, turned into a name through the INPUT
                        // lookup table. An unknown code leaves the suffix out of the size
                        // dictionary, so no pair is formed.
                        materialSize = GetPaperSizeName(string.IsNullOrEmpty(values[1]) ? string.Empty : values[1]);
                        if (!string.IsNullOrEmpty(materialSize) && !prtinputPSDict.ContainsKey(decisionKey))
                        {
                            prtinputPSDict.Add(decisionKey, materialSize);
                        }
                    }
                }
                else
                {
                    // Each PRTINPUT property adds only its raw row here, because the
                    // single-property parser returns nothing.
                    if (IsMultiValuesOfPRTINPUT(property))
                    {
                        returnData.Add(new DeviceInfo() { ItemName = property.Key, ItemValue = property.Value });
                        List<DeviceInfo> convertedValues = GetMultiValuesOfPRTINPUT(property);
                        if (convertedValues.Count > 0)
                        {
                            foreach (var convertedValue in convertedValues)
                            {
                                returnData.Add(new DeviceInfo() { ItemName = convertedValue.ItemName, ItemValue = convertedValue.ItemValue });
                            }
                        }
                    }

                    #region Create MultiValues

                    string key = typeof(MultiValuesKeys.PRTINPUT).Name;
                    string itemKey = property.Key;

                    if (!string.IsNullOrEmpty(itemKey) && itemKey.StartsWith(key))
                    {
                        string decisionKey = itemKey.Remove(0, key.Length);
                        string[] values = property.Value.Split(',');
                        string remCapacity = string.Empty;
                        double maxCapDouble = 0.0;
                        double remCapDouble = 0.0;

                        // param is error.
                        if (values == null || values.Length < 4)
                        {
                            return returnData;
                        }
                        
                        string CapacityMax = string.IsNullOrEmpty(values[1]) ? string.Empty : values[1];
                        remCapacity = string.IsNullOrEmpty(values[2]) ? string.Empty : values[2];

                        // Fields 1 and 2 are maximum and remaining capacity. The first value per
                        // suffix is kept, and later duplicates are ignored by the ContainsKey
                        // checks.
                        if (double.TryParse(CapacityMax, out maxCapDouble)
                            && double.TryParse(remCapacity, out remCapDouble))
                        {
                            // "-3" is compared as text and stored unchanged instead of being
                            // turned into a percentage.
                            if (remCapacity == "-3")
                            {
                                if (!prtinputRestDict.ContainsKey(decisionKey))
                                {
                                    prtinputRestDict.Add(decisionKey, remCapacity);
                                }
                            }
                            else
                            {
                                // Remaining quantity in percent
                                int remainPercent = (int)Math.Round((remCapDouble / maxCapDouble) * 100);
                                // Example: maximum 250 and remaining 100 give round(40.0) = 40.
                                // Math.Round rounds halves to even, so 62.5 gives 62. Results
                                // outside 0 to 100 are not stored.
                                if (0 <= remainPercent && remainPercent <= 100)
                                {
                                    if (!prtinputRestDict.ContainsKey(decisionKey))
                                    {
                                        prtinputRestDict.Add(decisionKey, remainPercent.ToString());
                                    }
                                }
                            }
                        }
                    }
                    #endregion
                }
            }

            // Tray rows are numbered in the order the remaining-amount dictionary enumerates its
            // suffixes, not by the suffix value.
            int prtinputCounter = 1;
            bool foundHCINR = false;
            foreach (var prtinputKey in prtinputRestDict.Keys)
            {
                if (prtinputPSDict.ContainsKey(prtinputKey) && prtinputNumDict.ContainsKey(prtinputKey))
                {
                    switch (prtinputNumDict[prtinputKey])
                    {
                        case "101":
                        case "201":
                        case "102":
                        case "202":
                        case "103":
                        case "203":
                        case "104":
                        case "204":
                        case "105":
                        case "3":
                        case "4":
                            // Only the first five trays get rows. The counter keeps rising after
                            // that, but later trays are dropped.
                            if (prtinputCounter == 1)
                            {
                                returnData.Add(new DeviceInfo() { ItemName = "INR1", ItemValue = prtinputRestDict[prtinputKey] });
                                returnData.Add(new DeviceInfo() { ItemName = "INPS1", ItemValue = prtinputPSDict[prtinputKey] });
                            }
                            else if (prtinputCounter == 2)
                            {
                                returnData.Add(new DeviceInfo() { ItemName = "INR2", ItemValue = prtinputRestDict[prtinputKey] });
                                returnData.Add(new DeviceInfo() { ItemName = "INPS2", ItemValue = prtinputPSDict[prtinputKey] });
                            }
                            else if (prtinputCounter == 3)
                            {
                                returnData.Add(new DeviceInfo() { ItemName = "INR3", ItemValue = prtinputRestDict[prtinputKey] });
                                returnData.Add(new DeviceInfo() { ItemName = "INPS3", ItemValue = prtinputPSDict[prtinputKey] });
                            }
                            else if (prtinputCounter == 4)
                            {
                                returnData.Add(new DeviceInfo() { ItemName = "INR4", ItemValue = prtinputRestDict[prtinputKey] });
                                returnData.Add(new DeviceInfo() { ItemName = "INPS4", ItemValue = prtinputPSDict[prtinputKey] });
                            }
                            else if (prtinputCounter == 5)
                            {
                                returnData.Add(new DeviceInfo() { ItemName = "INR5", ItemValue = prtinputRestDict[prtinputKey] });
                                returnData.Add(new DeviceInfo() { ItemName = "INPS5", ItemValue = prtinputPSDict[prtinputKey] });
                            }
                            prtinputCounter++;
                            break;
                        // Only the first type-"10" pair yields HCINR and HCINPS rows. Later ones
                        // are ignored.
                        case "10":
                            if (!foundHCINR)
                            {
                                returnData.Add(new DeviceInfo() { ItemName = "HCINR", ItemValue = prtinputRestDict[prtinputKey] });
                                returnData.Add(new DeviceInfo() { ItemName = "HCINPS", ItemValue = prtinputPSDict[prtinputKey] });
                            }
                            foundHCINR = true;
                            break;
                        default:
                            break;
                    }
                }
            }

            GC.KeepAlive(properties);
            GC.KeepAlive(returnData);
            GC.KeepAlive(prtinputNumDict);
            GC.KeepAlive(prtinputPSDict);
            GC.KeepAlive(prtinputRestDict);

            return returnData;

        }

        /// <summary>
        /// Expands a PERIPHERAL property with suffix "header_subheader" and value "class,state".
        /// Only "4_1" with class "1" yields a CRST row, holding the localized text for state 0, 1,
        /// 2, 3 or 254. Any other state gives no row.
        /// </summary>
        public static List<DeviceInfo> GetMultiValuesOfPERIPHERAL(IPrinterProperty property)
        {
            List<DeviceInfo> returnData = new List<DeviceInfo>();
            string key = typeof(MultiValuesKeys.PERIPHERAL).Name;
            string itemKey = property.Key;

            if (string.IsNullOrEmpty(itemKey))
            {
                return returnData;
            }
            if (!itemKey.StartsWith(key))
            {
                return returnData;
            }

            string peripheralKeys = itemKey.Remove(0, key.Length);
            string[] peripheralHeaderList = peripheralKeys.Split('_');

            string peripheralHeader = string.Empty;
            string peripheralSubHeader = string.Empty;
            string[] values = property.Value.Split(',');
            string deviceClass = string.Empty;
            string peripheralState = string.Empty;
            int decValue = -1;

            if (peripheralHeaderList.Length != 2)
            {
                return returnData;
            }

            // param is error.
            if (values == null || values.Length < 2)
            {
                return returnData;
            }

            peripheralHeader = string.IsNullOrEmpty(peripheralHeaderList[0]) ? string.Empty : peripheralHeaderList[0];
            peripheralSubHeader = string.IsNullOrEmpty(peripheralHeaderList[1]) ? string.Empty : peripheralHeaderList[1];
            deviceClass = string.IsNullOrEmpty(values[0]) ? string.Empty : values[0];
            peripheralState = string.IsNullOrEmpty(values[1]) ? string.Empty : values[1];

            // The state must parse as an integer, otherwise no row is returned. Example:
            // "PERIPHERAL4_1" with "1,0" gives the connected text.
            if (!int.TryParse(peripheralState, out decValue))
            {
                return returnData;
            }

            if (string.IsNullOrEmpty(peripheralHeader)
                || string.IsNullOrEmpty(peripheralSubHeader)
                || string.IsNullOrEmpty(deviceClass)
                || string.IsNullOrEmpty(peripheralState))
            {
                return returnData;
            }

            if (peripheralHeader == "4" && peripheralSubHeader == "1"
                && deviceClass == "1")
            {
                string outValueStr = string.Empty;
                if (decValue == 0)
                {
                    outValueStr = GlobalResources.GetString("CardReaderStatusConnected");
                }
                else if (decValue == 1)
                {
                    outValueStr = GlobalResources.GetString("CardReaderStatusDisconnected");
                }
                else if (decValue == 2)
                {
                    outValueStr = GlobalResources.GetString("CardReaderStatusConnectedInvalid");
                }
                else if (decValue == 3)
                {
                    outValueStr = GlobalResources.GetString("CardReaderStatusParameterIncorrect");
                }
                else if (decValue == 0xFE)
                {
                    outValueStr = GlobalResources.GetString("CardReaderStatusConnectedRecognized");
                }

                if (!string.IsNullOrEmpty(outValueStr))
                {
                    returnData.Add(new DeviceInfo()
                    {
                        ItemName = "CRST",
                        ItemValue = outValueStr
                    });
                }
            }

            return returnData;
        }

        /// <summary>
        /// For each accepted PERIPHERAL property, the raw item comes first, followed by its
        /// converted rows.
        /// </summary>
        public static List<DeviceInfo> GetMultiValuesOfPERIPHERAL(IList<IPrinterProperty> properties)
        {
            List<DeviceInfo> returnData = new List<DeviceInfo>();
            foreach (var property in properties)
            {
                if (IsMultiValuesOfPERIPHERAL(property))
                {
                    returnData.Add(new DeviceInfo() { ItemName = property.Key, ItemValue = property.Value });
                    List<DeviceInfo> convertedValues = GetMultiValuesOfPERIPHERAL(property);
                    if (convertedValues.Count > 0)
                    {
                        foreach (var convertedValue in convertedValues)
                        {
                            returnData.Add(new DeviceInfo() { ItemName = convertedValue.ItemName, ItemValue = convertedValue.ItemValue });
                        }
                    }
                }
            }

            GC.KeepAlive(properties);
            GC.KeepAlive(returnData);

            return returnData;
        }

        /// <summary>
        /// Copies RESETTABLE properties with a positive numeric suffix through as raw rows, with no
        /// conversion.
        /// </summary>
        public static List<DeviceInfo> GetMultiValuesOfRESETTABLE(IList<IPrinterProperty> properties)
        {
            List<DeviceInfo> returnData = new List<DeviceInfo>();

            foreach (var property in properties)
            {
                if (IsMultiValuesOfRESETTABLE(property))
                {
                    returnData.Add(new DeviceInfo() { ItemName = property.Key, ItemValue = property.Value });
                }
            }
            GC.KeepAlive(properties);
            GC.KeepAlive(returnData);

            return returnData;
        }

        /// <summary>
        /// Literal RESETTABLE prefix followed by an integer greater than zero, for example
        /// "RESETTABLE2".
        /// </summary>
        public static bool IsMultiValuesOfRESETTABLE(IPrinterProperty property)
        {
            string key = "RESETTABLE";
            string itemKey = property.Key;

            if (string.IsNullOrEmpty(itemKey))
            {
                return false;
            }

            if (!itemKey.StartsWith(key))
            {
                return false;
            }

            string decisionKey = itemKey.Remove(0, key.Length);
            int decisionKeyValue = 0;

            if (int.TryParse(decisionKey, out decisionKeyValue))
            {
                if (decisionKeyValue > 0)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Removes one leading and one trailing double quote. Example: "\"ABC\"" becomes ABC. A
        /// lone quote becomes empty, and null or empty input is returned as it is.
        /// </summary>
        private static string TrimDescriptionValue(string description)
        {
            string quoteStr = "\"";
            if (string.IsNullOrEmpty(description))
            {
                return description;
            }

            if (description.StartsWith(quoteStr))
            {
                description = description.Remove(0, 1);
            }
            if (description.EndsWith(quoteStr))
            {
                description = description.Remove(description.Length - 1, 1);
            }

            return description;
        }

        /// <summary>
        /// Get paper name by paperSizeType.
        /// </summary>
        private static string GetPaperSizeName(string paperSizeType)
        {
            // A new INPUT instance is created for each call to reach its paper size table. Unknown
            // codes and empty names both give an empty string.
            MultiValuesKeys.INPUT inputKey = new MultiValuesKeys.INPUT();
            string returnValue = string.Empty;

            if (inputKey.PaperSizeTypeNameDict.ContainsKey(paperSizeType))
            {
                if (!string.IsNullOrEmpty(inputKey.PaperSizeTypeNameDict[paperSizeType]))
                {
                    returnValue = inputKey.PaperSizeTypeNameDict[paperSizeType];
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Get EDAAgent product version
        /// </summary>
        /// <returns>EDAAgent product version</returns>
        private static string GetEDAAgentProductVersion()
        {
            // Reads the ProductVersion from the file version resource of the running assembly's
            // file. It runs once, through the static field initializer.
            return System.Diagnostics.FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).ProductVersion;
        }

        /// <summary>
        /// Combines one LWCU property (its value is an error list) with one LWCS property
        /// "status,code1,code2,...". It emits the LWCU value when non-empty, LWCS_ST, LWCS_ERR (the
        /// codes joined by newlines and quote-trimmed) and LWCS_ST_ERR. An empty status field gives
        /// no rows.
        /// </summary>
        public static List<DeviceInfo> GetMultiValuesOfLWCS(IPrinterProperty property_URL, IPrinterProperty property)
        {
            List<DeviceInfo> returnData = new List<DeviceInfo>();
            string key1 = "LWCU";
            string itemKey1 = property_URL.Key;
            if (string.IsNullOrEmpty(itemKey1))
            {
                return returnData;
            }
            if (!itemKey1.StartsWith(key1))
            {
                return returnData;
            }

            string key2 = typeof(MultiValuesKeys.LWCS).Name;
            string itemKey2 = property.Key;
            if (string.IsNullOrEmpty(itemKey2))
            {
                return returnData;
            }
            if (!itemKey2.StartsWith(key2))
            {
                return returnData;
            }

            string[] values = property.Value.Split(',');
            if (values == null || values.Length < 1)
            {
                return returnData;
            }

            int status_code = 0;
            int count = 0;
            string category = values[0];
            // The status text is replaced when the LWCU value is empty ("-1") or is a single
            // newline ("-2"). Otherwise field 0 is used as it is.
            if (!string.IsNullOrEmpty(category))
            {
                string errList = property_URL.Value;
                if (!string.IsNullOrEmpty(errList))
                {
                    returnData.Add(new DeviceInfo()
                    {
                        ItemName = key1,
                        ItemValue = errList
                    });
                    if (errList == "\n")
                    {
                        category = "-2";
                    }
                }
                else
                {
                    category = "-1";
                }
            }
            else
            {
                return returnData;
            }

            // count tracks how many of LWCS_ST and LWCS_ERR were added. A non-integer status
            // leaves status_code 0 and count not raised.
            if (int.TryParse(category, out status_code))
            {
                returnData.Add(new DeviceInfo()
                {
                    ItemName = "LWCS_ST",
                    ItemValue = status_code.ToString()
                });
                count += 1;
            }

            string description = string.Empty;
            List<string> error_code = new List<string>();

            // Every field after the status is an error code, and the joined text is quote-trimmed
            // only at its very start and end.
            for (int i = 1; i < values.Length; i++)
            {
                error_code.Add(values[i]);
            }

            description = string.Join("\n", error_code);
            description = TrimDescriptionValue(description);

            if (!string.IsNullOrEmpty(description))
            {
                returnData.Add(new DeviceInfo()
                {
                    ItemName = "LWCS_ERR",
                    ItemValue = description
                });
                count += 1;
            }

            // Example: status "0" with fields "E1" and "E2" gives LWCS_ST_ERR "0,E1\nE2". With no
            // codes it is just "0". If only the codes exist, count is 1 and the row holds
            // status_code 0.
            if (count == 1)
            {
                returnData.Add(new DeviceInfo()
                {
                    ItemName = "LWCS_ST_ERR",
                    ItemValue = status_code.ToString()
                });
            }
            if (count == 2)
            {
                returnData.Add(new DeviceInfo()
                {
                    ItemName = "LWCS_ST_ERR",
                    ItemValue = string.Format("{0},{1}", status_code.ToString(), description)
                });
            }

            return returnData;
        }

        /// <summary>
        /// Pairs every LWCU property with every LWCS property. Each pair adds both raw items and
        /// the combined rows, so with two of each kind the raw items appear twice.
        /// </summary>
        public static List<DeviceInfo> GetMultiValuesOfLWCS(IList<IPrinterProperty> properties)
        {
            List<DeviceInfo> returnData = new List<DeviceInfo>();
            foreach (var property_url in properties)
            {
                if (IsMultiValuesOfLWCU(property_url))
                {

                    foreach (var property in properties)
                    {
                        if (IsMultiValuesOfLWCS(property))
                        {
                            returnData.Add(new DeviceInfo() { ItemName = property_url.Key, ItemValue = property_url.Value });
                            returnData.Add(new DeviceInfo() { ItemName = property.Key, ItemValue = property.Value });
                            List<DeviceInfo> convertedValues = GetMultiValuesOfLWCS(property_url, property);
                            if (convertedValues.Count > 0)
                            {
                                foreach (var convertedValue in convertedValues)
                                {
                                    returnData.Add(new DeviceInfo() { ItemName = convertedValue.ItemName, ItemValue = convertedValue.ItemValue });
                                }
                            }
                        }
                    }
                }
            }

            GC.KeepAlive(properties);
            GC.KeepAlive(returnData);

            return returnData;
        }
     
    }
}
