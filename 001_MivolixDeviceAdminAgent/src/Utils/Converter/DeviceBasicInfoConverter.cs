/*
 * Builds a Device record from a base Device plus a printer's list of key/value properties. The
 * public entry points reject null input and hand the base device to ToDevice. ToDevice indexes the
 * properties by key, deep-copies the base device and overwrites fields from the matching
 * properties. With ConvertType.All it also fills identity fields and two integer bit masks. The
 * masks are built by OR-ing flags chosen by small predicates, each of which turns one or two
 * property string codes into a boolean.
 */
using Mivolix.Core;
using Mivolix.DeviceAdmin.Agent.DataCollection;
using Mivolix.DeviceAdmin.Agent.Entity;
using Mivolix.DeviceAdmin.Agent.Utils.Extentions;
using Mivolix.PCC;
using System.Collections.Generic;

namespace Mivolix.DeviceAdmin.Agent.Utils.Converter
{
    internal static class DeviceBasicInfoConverter
    {
        /// <summary>
        /// Update copies only IP, USB id/port/emulation, the two firmware versions and host name;
        /// All also sets serial, model name, manufacturer, memory size, MAC and the
        /// AdditionalInformation and EnableClientFunction masks.
        /// </summary>
        public enum ConvertType
        {
            Update,
            All
        }

        /// <summary>
        /// Written as Manufacturer for any device USBDeviceUtility.IsUsbDevice accepts, overriding
        /// the MF property.
        /// </summary>
        private const string USBDEVICE_MANUFACTURER = "MIVOLIX";

        /// <summary>
        /// Key whose integer value IsLFP compares against its threshold; private, unlike the public
        /// keys below.
        /// </summary>
        private const string KEY_MMXFD = "MMXFD";
        public const string KEY_UMBV = "UMBV";
        public const string KEY_USBAPPV = "USBAPPV";
        public const string KEY_USBDISPV = "USBDISPV";
        public const string KEY_SFWUO = "SFWUO";
        public const string KEY_LCDT = "LCDT";
        public const string KEY_SN = "SN";

        /// <summary>
        /// Returns null if the list item, its device, the detail or its property list is null;
        /// otherwise converts with the entry's device as base. Defaults to All, so network entries
        /// get full identity and flag fields.
        /// </summary>
        public static Device ToNwDevice(ServicePrinterListItem deviceListItem, IPrinter detailInfo, ConvertType convertType = ConvertType.All)
        {
            if (deviceListItem == null || deviceListItem.device == null ||
                detailInfo == null || detailInfo.Properties == null)
            {
                return null;
            }

            var device = ToDevice(deviceListItem.device, detailInfo, convertType);
            // Keeps both arguments reachable until ToDevice has returned, so no finalizer on them
            // can run while conversion still reads them.
            System.GC.KeepAlive(deviceListItem);
            System.GC.KeepAlive(detailInfo);
            return device;
        }

        /// <summary>
        /// Same guard and delegation as ToNwDevice but defaults to Update; callers that need
        /// identity and flags must pass All explicitly.
        /// </summary>
        public static Device ToUsbDevice(ServiceUsbDeviceListItem deviceListItem, IPrinter detailInfo, ConvertType convertType = ConvertType.Update)
        {
            if (deviceListItem == null || deviceListItem.device == null ||
                detailInfo == null || detailInfo.Properties == null)
            {
                return null;
            }

            var device = ToDevice(deviceListItem.device, detailInfo, convertType);
            System.GC.KeepAlive(deviceListItem);
            System.GC.KeepAlive(detailInfo);
            return device;
        }

        /// <summary>
        /// Null input returns null. A NotReady detail returns the very baseInfo instance, not a
        /// copy, so callers cannot assume a fresh object in that case. Any other detail yields a
        /// deep copy with fields overwritten.
        /// </summary>
        public static Device ToDevice(Device baseInfo, IPrinter detailInfo, ConvertType convertType = ConvertType.Update)
        {
            if (baseInfo == null || detailInfo == null || detailInfo.Properties == null)
            {
                return null;
            }
            else if (detailInfo is NotReady)
            {
                return baseInfo;
            }

            Dictionary<string, IPrinterProperty> propertiesDict = new Dictionary<string, IPrinterProperty>(detailInfo.Properties.Count);
            Dictionary<string, int> propertiesIndexDict = new Dictionary<string, int>(detailInfo.Properties.Count);
            for (int index = 0; index < detailInfo.Properties.Count; index++)
            {
                var property = detailInfo.Properties[index];
                if (!propertiesDict.ContainsKey(property.Key) &&
                    !string.IsNullOrEmpty(property.Value))
                {
                    propertiesDict.Add(property.Key, property);
                    propertiesIndexDict.Add(property.Key, index);
                }
            }

            // Clone instance
            Device device = baseInfo.DeepCopy();

            // Each assignment happens only when the key is present; otherwise the deep copy keeps
            // the base device's value.
            if (propertiesDict.ContainsKey("IP"))
            {
                device.Ip = propertiesDict["IP"].Value;
            }

            if (propertiesDict.ContainsKey("USBID"))
            {
                device.Usbid = propertiesDict["USBID"].Value;
            }

            if (propertiesDict.ContainsKey("USBPORT"))
            {
                device.Usbport = propertiesDict["USBPORT"].Value;
            }

            if (propertiesDict.ContainsKey("USBEMUL"))
            {
                device.Usbemulation = propertiesDict["USBEMUL"].Value;
            }

            if (propertiesDict.ContainsKey("SWV"))
            {
                device.Firmwareversion = propertiesDict["SWV"].Value;
            }

            if (propertiesDict.ContainsKey("PACKAGEV"))
            {
                device.FirmwareversionFull = propertiesDict["PACKAGEV"].Value;
            }

            //HostName
            if (propertiesDict.ContainsKey("DNS"))
            {
                device.HostName = propertiesDict["DNS"].Value;
            }

            if (convertType == ConvertType.All)
            {
                if (propertiesDict.ContainsKey(KEY_SN))
                {
                    device.Sn = propertiesDict[KEY_SN].Value;
                }

                // An existing model name on the base is never replaced. The dictionary holds only
                // non-empty values, so GetModelName cannot return null here.
                if (propertiesDict.ContainsKey("DES") || propertiesDict.ContainsKey("DDES"))
                {
                    if (string.IsNullOrEmpty(baseInfo.Modelname))
                    {
                        device.Modelname = GetModelName(propertiesDict);
                    }
                }

                // The USB check wins over MF, so a USB device always gets the fixed manufacturer
                // name even when MF is present.
                if (USBDeviceUtility.IsUsbDevice(device))
                {
                    device.Manufacturer = USBDEVICE_MANUFACTURER;
                }
                else if (propertiesDict.ContainsKey("MF"))
                {
                    device.Manufacturer = propertiesDict["MF"].Value;
                }

                // A RAMSIZE of "0" is ignored and the base value kept; any other string is copied
                // unparsed.
                if (propertiesDict.ContainsKey("RAMSIZE") && propertiesDict["RAMSIZE"].Value != "0")
                {
                    device.Memorysize = propertiesDict["RAMSIZE"].Value;
                }

                // Both masks read MF and the other keys from the dictionary, not from the fields
                // just set on the device.
                device.AdditionalInformation = GetAdditionalInformation(device, propertiesDict);
                device.EnableClientFunction = GetEnableClientFunction(device, propertiesDict);

                // For USB devices the MAC comes from GetAlternativeDbMacValue, given SN then MAC;
                // either may be missing, so the list holds zero to two properties.
                if (USBDeviceUtility.IsUsbDevice(device))
                {
                    List<IPrinterProperty> propList = new List<IPrinterProperty>();
                    if (propertiesDict.ContainsKey(KEY_SN))
                    {
                        propList.Add(propertiesDict[KEY_SN]);
                    }

                    if (propertiesDict.ContainsKey("MAC"))
                    {
                        propList.Add(propertiesDict["MAC"]);
                    }

                    device.Mac = USBDeviceUtility.GetAlternativeDbMacValue(device, propList);
                }
                else if (propertiesDict.ContainsKey("MAC"))
                {
                    device.Mac = propertiesDict["MAC"].Value;
                }
            }

            System.GC.KeepAlive(detailInfo);
            return device;
        }

        /// <summary>
        /// Bit 1 marks a network device and bit 2 a USB device; exactly one is set. Bit 4 marks MIB
        /// access over USB, bit 16 a NIC option. Bits 8 and 32 apply only to non-USB, non-NIC
        /// devices, and 128 and 256 only under 64. Example: a network device with no NICTYPE,
        /// LAM="2", SCNLAM="1", SECACCESS="1", PRVCOMMWRITE="0" and no MIB access gives
        /// 1|8|32|64|128|256 = 489.
        /// </summary>
        private static int GetAdditionalInformation(Device baseInfo, Dictionary<string, IPrinterProperty> propertiesDict)
        {
            int info = 0;
            if (USBDeviceUtility.IsUsbDevice(baseInfo))
            {
                info = SetFlag(info, 2);
            }
            else
            {
                info = SetFlag(info, 1);
            }

            // The UMBV property is checked first; the device-based check in DeviceBasicInfoUtility
            // is used only when that property does not grant access.
            if (CanMibAccessViaUsb(propertiesDict))
            {
                info = SetFlag(info, 4);
            }
            else if(DeviceBasicInfoUtility.CanMibAccessViaUsb(baseInfo))
            {
                info = SetFlag(info, 4);
            }

            if (IsNicOption(propertiesDict))
            {
                info = SetFlag(info, 16);
            }
            
            if (!USBDeviceUtility.IsUsbDevice(baseInfo) && !IsNicOption(propertiesDict))
            {
                if (IsActivatedLocalAuthentication(propertiesDict))
                {
                    info = SetFlag(info, 8);
                }

                if (IsEnabledScanLocalAuth_BaseOrLDAP(propertiesDict))
                {
                    info = SetFlag(info, 32);
                }
            }

            // Without SECACCESS "0" or "1", bits 128 and 256 stay clear even if PRVCOMMWRITE is
            // present.
            if (IsEnhancedSecurityDevice(propertiesDict))
            {
                info = SetFlag(info, 64);

                if (IsSnmpSecurityAccessEnable(propertiesDict))
                {
                    info = SetFlag(info, 128);
                }

                if (IsSnmpPrivateCommunityWrite(propertiesDict))
                {
                    info = SetFlag(info, 256);
                }
            }

            return info;
        }

        /// <summary>
        /// isMivolix holds when MF equals "mivolix" in any case, or for any USB device. Bit 1 needs
        /// a Mivolix network device with Enpc==1, or a USB device with MIB access. Bit 8 uses the
        /// same groups without the Enpc test but excludes LFP and single scanners. Bits 16 and 32
        /// need LAM or SCNLAM support on a non-USB, non-NIC device. Example: network device,
        /// MF="MIVOLIX", Enpc=1, MMXFD="100", DEVICETYPE="MivolixLasers", LAM="1", no NICTYPE or
        /// SCNLAM gives 1|8|16 = 25.
        /// </summary>
        private static int GetEnableClientFunction(Device baseInfo, Dictionary<string, IPrinterProperty> propertiesDict)
        {
            bool isMivolix = false;
            bool isEnpc = (baseInfo.Enpc == 1);
            bool isNwDevice = false;
            bool isUsbDevice = false;
            bool canMibAccessViaUsb = false;
            bool isLfp = false;
            bool isSingleScanner = false;

            // Manufacturer match ignores case; USB devices count as MIVOLIX regardless of MF.
            if (propertiesDict.ContainsKey("MF") && propertiesDict["MF"].Value.ToLowerInvariant() == "mivolix")
            {
                isMivolix = true;
            }
            if (USBDeviceUtility.IsUsbDevice(baseInfo))
            {
                isMivolix = true;
                isUsbDevice = true;
            }
            else
            {
                isNwDevice = true;
            }
            if (CanMibAccessViaUsb(propertiesDict))
            {
                canMibAccessViaUsb = true;
            }
            else if(DeviceBasicInfoUtility.CanMibAccessViaUsb(baseInfo))
            {
                canMibAccessViaUsb = true;
            }

            isLfp = IsLFP(propertiesDict);
            isSingleScanner = IsSingleScanner(propertiesDict);

            int enableClientFunc = 0;

            // isUsbDevice forces isMivolix, so for USB devices only canMibAccessViaUsb decides the
            // second half of each condition; network devices still need the MF match.
            if ((isMivolix && isNwDevice && isEnpc) || (isMivolix && isUsbDevice && canMibAccessViaUsb))
            {
                enableClientFunc = SetFlag(enableClientFunc, 1);
            }
            if ((isMivolix && isNwDevice && (!isLfp) && (!isSingleScanner)) || (isMivolix && isUsbDevice && canMibAccessViaUsb && (!isLfp) && (!isSingleScanner)))
            {
                enableClientFunc = SetFlag(enableClientFunc, 8);
            }

            if (CanLocalAuthentication(propertiesDict) && !USBDeviceUtility.IsUsbDevice(baseInfo) && !IsNicOption(propertiesDict))
            {
                enableClientFunc = SetFlag(enableClientFunc, 16);
            }

            if (CanScannerLocalAuthentication(propertiesDict) && !USBDeviceUtility.IsUsbDevice(baseInfo) && !IsNicOption(propertiesDict))
            {
                enableClientFunc = SetFlag(enableClientFunc, 32);
            }

            return enableClientFunc;
        }

        /// <summary>
        /// Parses the UMBV value as an integer and tests bit 0x2. For example, "6" gives 6 &amp; 2
        /// = 2, so true; "5" gives false. A missing or non-numeric value gives false.
        /// </summary>
        private static bool CanMibAccessViaUsb(Dictionary<string, IPrinterProperty> propertiesDict)
        {
            bool canMibAccessViaUsb = false;
            if (propertiesDict.ContainsKey(KEY_UMBV))
            {
                int intMmxfd;
                int accessEnableBit = 0x00000002;
                if (int.TryParse(propertiesDict[KEY_UMBV].Value, out intMmxfd))
                {
                    if ((intMmxfd & accessEnableBit) == accessEnableBit)
                    {
                        canMibAccessViaUsb = true;
                    }
                }
            }
            return canMibAccessViaUsb;
        }

        /// <summary>
        /// Returns true for LAM "1" to "4" and false for "0", any other value, or a missing key. It
        /// differs from IsActivatedLocalAuthentication only on "1".
        /// </summary>
        private static bool CanLocalAuthentication(Dictionary<string, IPrinterProperty> propertiesDict)
        {
            bool canLocalAuth = false;
            if (propertiesDict.ContainsKey("LAM"))
            {
                switch (propertiesDict["LAM"].Value)
                {
                    case "0":
                        canLocalAuth = false;
                        break;

                    case "1":
                        canLocalAuth = true;
                        break;

                    default:
                        if (propertiesDict["LAM"].Value == "2" || propertiesDict["LAM"].Value == "3" || propertiesDict["LAM"].Value == "4")
                        {
                            canLocalAuth = true;
                        }
                        else
                        {
                            canLocalAuth = false;
                        }
                        break;
                }
            }

            return canLocalAuth;
        }

        /// <summary>
        /// Returns true for SCNLAM "0", "1" or "2", which is wider than
        /// IsEnabledScanLocalAuth_BaseOrLDAP, where only "1" counts.
        /// </summary>
        private static bool CanScannerLocalAuthentication(Dictionary<string, IPrinterProperty> propertiesDict)
        {
            bool canScannerLocalAuth = false;
            
            if (propertiesDict.ContainsKey("SCNLAM"))
            {
                string scnlam = propertiesDict["SCNLAM"].Value;
                if (scnlam == "0" || scnlam == "1" || scnlam == "2")
                {
                    canScannerLocalAuth = true;
                }
                else
                {
                    canScannerLocalAuth = false;
                }
            }

            return canScannerLocalAuth;
        }

        /// <summary>
        /// Returns true when MMXFD parses as an integer of at least 406000. "406000" gives true and
        /// "405999" gives false; missing or non-numeric gives false.
        /// </summary>
        private static bool IsLFP(Dictionary<string, IPrinterProperty> propertiesDict)
        {
            bool isLFP = false;
            if (propertiesDict.ContainsKey(KEY_MMXFD))
            {
                string mmxfd = propertiesDict[KEY_MMXFD].Value;
                int intMmxfd = 0;
                if (int.TryParse(mmxfd, out intMmxfd))
                {
                    if (intMmxfd >= 406000)
                    {
                        isLFP = true;
                    }
                    else
                    {
                        isLFP = false;
                    }
                }
            }

            return isLFP;
        }

        /// <summary>
        /// Uses an exact, case-sensitive match against the three scanner type names; every other or
        /// unknown DEVICETYPE gives false.
        /// </summary>
        private static bool IsSingleScanner(Dictionary<string, IPrinterProperty> propertiesDict)
        {
            bool isSingleScanner = false;

            if (propertiesDict.ContainsKey("DEVICETYPE"))
            {
                switch (propertiesDict["DEVICETYPE"].Value)
                {
                    case "MivolixScanner":
                    case "AlertScanner":
                    case "ENPCDevice":
                        isSingleScanner = true;
                        break;

                    case "MivolixLasers":
                    case "MivolixInkjet":
                    case "NotReady":
                    case "GeneralPrinter":
                        isSingleScanner = false;
                        break;

                    default:
                        isSingleScanner = false;
                        break;
                }
            }

            return isSingleScanner;
        }

        /// <summary>
        /// Bitwise OR, so setting a flag that is already set leaves the value unchanged.
        /// </summary>
        private static int SetFlag(int baseFlags, int addFlag)
        {
            return (baseFlags | addFlag);
        }

        /// <summary>
        /// Resolves host through IPHelper and compares the result's string form with ip. Empty
        /// input or any exception during resolution gives false.
        /// </summary>
        private static bool IsCorrectHostName(string ip, string host)
        {
            bool sameHost = false;
            if (!string.IsNullOrEmpty(ip) && !string.IsNullOrEmpty(host))
            {
                try
                {
                    var ipAdress = IPHelper.GetIPAddressForDNS(host);
                    if (ip == ipAdress.ToString())
                    {
                        sameHost = true;
                    }
                }
                catch
                {
                    sameHost = false;
                }
            }

            return sameHost;
        }

        /// <summary>
        /// DDES is preferred over DES. Returns null only when neither key holds a value.
        /// </summary>
        private static string GetModelName(Dictionary<string, IPrinterProperty> propertiesDict)
        {
            string des = propertiesDict.ContainsKey("DES") ? propertiesDict["DES"].Value : string.Empty;
            string ddes = propertiesDict.ContainsKey("DDES") ? propertiesDict["DDES"].Value : string.Empty;
            if (!string.IsNullOrEmpty(ddes))
            {
                return ddes;
            }
            else if (!string.IsNullOrEmpty(des))
            {
                return des;
            }
            return null;
        }

        /// <summary>
        /// Only LAM "2", "3" or "4" gives true; "0", "1", other values and a missing key give
        /// false.
        /// </summary>
        private static bool IsActivatedLocalAuthentication(Dictionary<string, IPrinterProperty> propertiesDict)
        {
            bool isActivatedLocalAuth = false;
            if (propertiesDict.ContainsKey("LAM"))
            {
                switch (propertiesDict["LAM"].Value)
                {
                    case "0":
                        isActivatedLocalAuth = false;
                        break;

                    case "1":
                        isActivatedLocalAuth = false;
                        break;

                    default:
                        if (propertiesDict["LAM"].Value == "2" || propertiesDict["LAM"].Value == "3" || propertiesDict["LAM"].Value == "4")
                        {
                            isActivatedLocalAuth = true;
                        }
                        else
                        {
                            isActivatedLocalAuth = false;
                        }
                        break;
                }
            }
            return isActivatedLocalAuth;
        }

        /// <summary>
        /// True only when NICTYPE is exactly "1".
        /// </summary>
        private static bool IsNicOption(Dictionary<string, IPrinterProperty> propertiesDict)
        {
            bool isNicOption = false;
            if (propertiesDict.ContainsKey("NICTYPE") && propertiesDict["NICTYPE"].Value == "1")
            {
                isNicOption = true;
            }

            return isNicOption;
        }

        /// <summary>
        /// True only for SCNLAM "1".
        /// </summary>
        private static bool IsEnabledScanLocalAuth_BaseOrLDAP(Dictionary<string, IPrinterProperty> propertiesDict)
        {
            bool isEnabledScanLocalAuth_Base = false;
            if (propertiesDict.ContainsKey("SCNLAM"))
            {
                switch (propertiesDict["SCNLAM"].Value)
                {
                    case "0":
                    case "2":
                        isEnabledScanLocalAuth_Base = false;
                        break;

                    case "1":
                        isEnabledScanLocalAuth_Base = true;
                        break;

                    default:
                        isEnabledScanLocalAuth_Base = false;
                        break;
                }
            }
            return isEnabledScanLocalAuth_Base;
        }

        /// <summary>
        /// True when SECACCESS is "0" or "1"; it gates bits 64, 128 and 256 in
        /// GetAdditionalInformation.
        /// </summary>
        private static bool IsEnhancedSecurityDevice(Dictionary<string, IPrinterProperty> propertiesDict)
        {
            bool isEnhancedSecurityDevice = false;
            if (propertiesDict.ContainsKey("SECACCESS"))
            {
                string secaccess = propertiesDict["SECACCESS"].Value;
                if (secaccess == "0" || secaccess == "1")
                {
                    isEnhancedSecurityDevice = true;
                }
                else
                {
                    isEnhancedSecurityDevice = false;
                }
            }

            return isEnhancedSecurityDevice;
        }

        /// <summary>
        /// Only SECACCESS "1" gives true, so bit 128 in practice needs SECACCESS "1".
        /// </summary>
        private static bool IsSnmpSecurityAccessEnable(Dictionary<string, IPrinterProperty> propertiesDict)
        {
            bool isSnmpSecurityAccessEnable = false;

            if (propertiesDict.ContainsKey("SECACCESS"))
            {
                string secaccess = propertiesDict["SECACCESS"].Value;
                switch (secaccess)
                {
                    case "0":
                        isSnmpSecurityAccessEnable = false;
                        break;

                    case "1":
                        isSnmpSecurityAccessEnable = true;
                        break;

                    default:
                        isSnmpSecurityAccessEnable = false;
                        break;
                }
            }

            return isSnmpSecurityAccessEnable;
        }

        /// <summary>
        /// Inverted mapping: "1" gives false, while "0" or any other present value gives true; a
        /// missing key gives false.
        /// </summary>
        private static bool IsSnmpPrivateCommunityWrite(Dictionary<string, IPrinterProperty> propertiesDict)
        {
            bool isSnmpPrivateCommunityWrite = false;
            if (propertiesDict.ContainsKey("PRVCOMMWRITE"))
            {
                string secaccess = propertiesDict["PRVCOMMWRITE"].Value;
                switch (secaccess)
                {
                    case "0":
                        isSnmpPrivateCommunityWrite = true;
                        break;

                    case "1":
                        isSnmpPrivateCommunityWrite = false;
                        break;

                    default:
                        isSnmpPrivateCommunityWrite = true;
                        break;
                }
            }

            return isSnmpPrivateCommunityWrite;
        }
    }
}
