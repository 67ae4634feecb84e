/*
 * Maps device data between the network DTO types and the agent's entity types in both directions.
 * Most fields are copied one to one. MAC addresses go through DTOConverter, which adds separators
 * on the way into entities and removes them on the way out, and USBDeviceUtility decides when a
 * stored MAC is a substitute value for a USB device. The container overload of ToDeviceSummary
 * also reshapes the detail list: it scales two measured items and keeps their raw form, and an
 * IRDISP value can cause a set of items to be removed from the result.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Mivolix.DeviceAdmin.Agent.Entity;
using Mivolix.PCC.Network;

namespace Mivolix.DeviceAdmin.Agent.Utils.Converter
{
    /// <summary>
    /// To convert DTO and Entity each other.
    /// </summary>
    internal static class DeviceServiceDTOConverter
    {
        /// <summary>
        /// Item names that ToDeviceSummary(DeviceDataSetContainer) matches exactly, including case,
        /// for special handling.
        /// </summary>
        private const string TPAREA = "TPAREA";
        private const string TPLEN = "TPLEN";
        private const string IRDISP = "IRDISP";

        /// <summary>
        /// Divisors applied to TPAREA and TPLEN values before they are truncated to a whole number.
        /// </summary>
        private const decimal TPAREAUNIT = 10000m;
        private const decimal TPLENUNIT = 1000m;

        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// convert to device from device summary.
        /// </summary>
        /// <param name="inDTO">DeviceSummary</param>
        /// <returns>Device</returns>
        public static Device FromDeviceSummary(DTO.DeviceSummary inDTO)
        {
            // long.TryParse sets the value to 0 when DeviceId is null or not a valid long, so an
            // unparsable id yields an entity with Id 0 rather than an exception.
            long deviceId = 0;

            long.TryParse(inDTO.DeviceId, out deviceId);

            // UserInputData must be non-null here, because its four fields are read directly.
            var outEntity = new Device()
            {
                Id = deviceId,
                CreatedDatetime = DTOConverter.ToUtcNullable(inDTO.CreateDate),
                Manufacturer = inDTO.Manufacturer,
                Modelname = inDTO.ModelName,
                Ip = inDTO.Ip,
                Dhcp = inDTO.Dhcp,
                Enpc = inDTO.Enpc,
                Sn = inDTO.SN,
                Memorysize = inDTO.MemorySize,
                Usbid = inDTO.UsbId,
                Usbport = inDTO.UsbPort,
                Usbemulation = inDTO.UsbEmulation,
                Adapter = inDTO.AdapterId,
                Firmwareversion = inDTO.FirmwareVersion,
                FirmwareversionFull = inDTO.FirmwareVersionFull,
                Userinput1 = inDTO.UserInputData.UserInput1,
                Userinput2 = inDTO.UserInputData.UserInput2,
                Userinput3 = inDTO.UserInputData.UserInput3,
                Userinput4 = inDTO.UserInputData.UserInput4,
                DeleteFlag = inDTO.DeleteFlag,
                ProductId = inDTO.ProductId,
                HostName = inDTO.HostName,
                AdditionalInformation = inDTO.AdditionalInformation,
                EnableClientFunction = inDTO.EnableClientFunction
            };

            // For USB devices the MAC is first normalised (null when empty) and stored on the
            // entity. It is then replaced by the value GetAlternativeMacValue derives from that
            // entity, so the order of these assignments matters. Other devices just get the MAC
            // with separators added.
            if (USBDeviceUtility.IsUsbDevice(outEntity))
            {
                if (string.IsNullOrEmpty(inDTO.Mac))
                {
                    outEntity.Mac = null;
                }
                else
                {
                    outEntity.Mac = DTOConverter.AddSeparator(inDTO.Mac);
                }

                outEntity.Mac = USBDeviceUtility.GetAlternativeMacValue(outEntity);
            }
            else
            {
                outEntity.Mac = DTOConverter.AddSeparator(inDTO.Mac);
            }

            return outEntity;
        }

        /// <summary>
        /// convert to device info from device detail.
        /// </summary>
        /// <param name="inDTO">DeviceDetail</param>
        /// <returns>DeviceInfo</returns>
        public static DeviceInfo FromDeviceDetail(DTO.DeviceDetail inDTO)
        {
            // Only the name and value are carried over; DeviceId keeps its default.
            var outEntity = new DeviceInfo()
            {
                ItemName = inDTO.ItemName,
                ItemValue = inDTO.ItemValue,
            };

            return outEntity;
        }

        /// <summary>
        /// convert to device parameter from password data.
        /// </summary>
        /// <param name="inDTO">PasswordData</param>
        /// <returns>DeviceParam</returns>
        public static DeviceParam FromPasswordData(DTO.PasswordData inDTO)
        {
            // Separators are added here and removed again in ToPasswordData, so the entity and the
            // DTO hold the MAC in different spellings.
            var outEntity = new DeviceParam()
            {
                Mac = DTOConverter.AddSeparator(inDTO.Mac),
                Param = inDTO.Param,
                Use = inDTO.Use
            };

            return outEntity;
        }

        /// <summary>
        /// convert to device summary from device.
        /// </summary>
        /// <param name="inDBAccess">Device</param>
        /// <returns>DeviceSummary</returns>
        public static DTO.DeviceSummary ToDeviceSummary(Device inDBAccess)
        {
            // Counterpart of FromDeviceSummary. The id is written back as a decimal string, and
            // this overload does not fill in the collection status fields or the detail list.
            var outDTO = new DTO.DeviceSummary()
            {
                DeviceId = inDBAccess.Id.ToString(),
                CreateDate = DTOConverter.FromDateTimeNullable(inDBAccess.CreatedDatetime),
                Manufacturer = inDBAccess.Manufacturer,
                ModelName = inDBAccess.Modelname,
                Ip = inDBAccess.Ip,
                Dhcp = inDBAccess.Dhcp,
                Enpc = inDBAccess.Enpc,
                SN = inDBAccess.Sn,
                MemorySize = inDBAccess.Memorysize,
                UsbId = inDBAccess.Usbid,
                UsbPort = inDBAccess.Usbport,
                UsbEmulation = inDBAccess.Usbemulation,
                AdapterId = inDBAccess.Adapter,
                FirmwareVersion = inDBAccess.Firmwareversion,
                FirmwareVersionFull = inDBAccess.FirmwareversionFull,
                UserInputData = new DTO.InputColumn()
                {
                    UserInput1 = inDBAccess.Userinput1,
                    UserInput2 = inDBAccess.Userinput2,
                    UserInput3 = inDBAccess.Userinput3,
                    UserInput4 = inDBAccess.Userinput4,
                },
                DeleteFlag = inDBAccess.DeleteFlag,
                ProductId = inDBAccess.ProductId,
                HostName = inDBAccess.HostName,
                AdditionalInformation = inDBAccess.AdditionalInformation,
                EnableClientFunction = inDBAccess.EnableClientFunction
            };

            // When the stored MAC is a substitute value, GetMacValue recovers the MAC to send, and
            // an empty result becomes null instead of going through DeleteSeparator. Otherwise the
            // stored MAC is stripped of separators as it is.
            if (USBDeviceUtility.IsAlternativeMacValue(inDBAccess, inDBAccess.Mac))
            {
                var mac = USBDeviceUtility.GetMacValue(inDBAccess, inDBAccess.Mac);
                if (string.IsNullOrEmpty(mac))
                {
                    outDTO.Mac = null;
                }
                else
                {
                    outDTO.Mac = DTOConverter.DeleteSeparator(mac);
                }
            }
            else
            {
                outDTO.Mac = DTOConverter.DeleteSeparator(inDBAccess.Mac);
            }

            return outDTO;
        }

        /// <summary>
        /// convert to device detail from device info.
        /// </summary>
        /// <param name="inDBAccess">DeviceInfo</param>
        /// <returns>DeviceDetail</returns>
        public static DTO.DeviceDetail ToDeviceDetail(DeviceInfo inDBAccess)
        {
            // As in FromDeviceDetail, DeviceId is not set on the DTO.
            var outDTO = new DTO.DeviceDetail()
            {
                ItemName = inDBAccess.ItemName,
                ItemValue = inDBAccess.ItemValue,
            };

            return outDTO;
        }

        /// <summary>
        /// convert to device summary from device dataset container.
        /// </summary>
        /// <param name="inDBAccess">DeviceDataSetContainer</param>
        /// <returns>DeviceSummary</returns>
        public static DTO.DeviceSummary ToDeviceSummary(DeviceDataSetContainer inDBAccess)
        {
            // Built in the same order as DeviceInfoList. Each RAW entry sits directly before its
            // scaled entry.
            var deviceDetailList = new List<DTO.DeviceDetail>();

            // Set from IRDISP items. If several appear, the last one decides.
            bool isHideInkRemain = false;

            // 全DeviceInfoのループ
            foreach (DeviceInfo info in inDBAccess.DeviceInfoList)
            {
                // Adds an extra item named with a RAW suffix that carries the unscaled value. The
                // scaled value is then written back into info.ItemValue, so the container's
                // DeviceInfo objects hold the scaled value after this call.
                if (TPAREA == info.ItemName)
                {
                    // 廃液パッド使用面積で出力別途対応
                    deviceDetailList.Add(new DTO.DeviceDetail
                    {
                        DeviceId = info.DeviceId.ToString(),
                        ItemName = info.ItemName + "RAW",
                        ItemValue = info.ItemValue
                    });

                    // Example: "123456" / 10000 = 12.3456, truncated to "12", next to a TPAREARAW
                    // item holding "123456". Decimal.Parse uses the current culture and throws for
                    // a null or non-numeric value.
                    info.ItemValue = Math.Truncate((Decimal.Parse(info.ItemValue) / TPAREAUNIT)).ToString();
                }
                else if (TPLEN == info.ItemName)
                {
                    // 廃液パッド使用距離で出力別途対応

                    deviceDetailList.Add(new DTO.DeviceDetail
                    {
                        DeviceId = info.DeviceId.ToString(),
                        ItemName = info.ItemName + "RAW",
                        ItemValue = info.ItemValue
                    });

                    // Same scheme with divisor 1000: "2500" gives 2.5, truncated to "2".
                    // Math.Truncate rounds toward zero, so "-1500" gives "-1".
                    info.ItemValue = Math.Truncate((Decimal.Parse(info.ItemValue) / TPLENUNIT)).ToString();
                }
                else if (IRDISP == info.ItemName)
                {
                    // This only records the flag. The IRDISP item itself is still added below, and
                    // filtering happens once the whole list is built.
                    isHideInkRemain = MivolixInkRemainingDisplayProperty.IsHideInkRemain(info.ItemValue);
                }

                var detail = new DTO.DeviceDetail()
                {
                    DeviceId = info.DeviceId.ToString(),
                    ItemName = info.ItemName,
                    ItemValue = info.ItemValue,
                };

                // 品名と値のみをDTOへ格納
                deviceDetailList.Add(detail);
            }

            // Filtering runs after the loop, so matching items that came before IRDISP are removed
            // too. The RAW items are not among the filtered names and remain.
            if (isHideInkRemain)
            {
                deviceDetailList = ConvertForHideInkRemain(deviceDetailList);
            }

            // Device and DeviceInfoCollectDate must both be non-null, because their members are
            // read directly.
            var outDTO = new DTO.DeviceSummary()
            {
                DeviceId = inDBAccess.Device.Id.ToString(),
                CreateDate = DTOConverter.FromDateTimeNullable(inDBAccess.Device.CreatedDatetime),
                Manufacturer = inDBAccess.Device.Manufacturer,
                ModelName = inDBAccess.Device.Modelname,
                Ip = inDBAccess.Device.Ip,
                Dhcp = inDBAccess.Device.Dhcp,
                Enpc = inDBAccess.Device.Enpc,
                SN = inDBAccess.Device.Sn,
                MemorySize = inDBAccess.Device.Memorysize,
                UsbId = inDBAccess.Device.Usbid,
                UsbPort = inDBAccess.Device.Usbport,
                UsbEmulation = inDBAccess.Device.Usbemulation,
                AdapterId = inDBAccess.Device.Adapter,
                FirmwareVersion = inDBAccess.Device.Firmwareversion,
                FirmwareVersionFull = inDBAccess.Device.FirmwareversionFull,
                UserInputData = new DTO.InputColumn()
                {
                    UserInput1 = inDBAccess.Device.Userinput1,
                    UserInput2 = inDBAccess.Device.Userinput2,
                    UserInput3 = inDBAccess.Device.Userinput3,
                    UserInput4 = inDBAccess.Device.Userinput4,
                },
                DeviceDetailList = deviceDetailList,
                CollectedStatus = inDBAccess.DeviceInfoCollectDate.CollectedStatus,
                LastSuccessCollectedTime = DTOConverter.FromDateTimeNullable(inDBAccess.DeviceInfoCollectDate.LastSuccessCollectedDatetime),
                LastCollectedTime = DTOConverter.FromDateTimeNullable(inDBAccess.DeviceInfoCollectDate.LastCollectedDatetime),
                DeleteFlag = inDBAccess.Device.DeleteFlag,
                ProductId = inDBAccess.Device.ProductId,
                HostName = inDBAccess.Device.HostName,
                AdditionalInformation = inDBAccess.Device.AdditionalInformation,
                EnableClientFunction = inDBAccess.Device.EnableClientFunction
            };

            // Same MAC handling as in the Device overload of ToDeviceSummary.
            if (USBDeviceUtility.IsAlternativeMacValue(inDBAccess.Device, inDBAccess.Device.Mac))
            {
                var mac = USBDeviceUtility.GetMacValue(inDBAccess.Device, inDBAccess.Device.Mac);
                if (string.IsNullOrEmpty(mac))
                {
                    outDTO.Mac = null;
                }
                else
                {
                    outDTO.Mac = DTOConverter.DeleteSeparator(mac);
                }
            }
            else
            {
                outDTO.Mac = DTOConverter.DeleteSeparator(inDBAccess.Device.Mac);
            }

            return outDTO;
        }

        /// <summary>
        /// convert to password data from device parameter.
        /// </summary>
        /// <param name="inDBAccess">DeviceParam</param>
        /// <returns>PasswordData</returns>
        public static DTO.PasswordData ToPasswordData(DeviceParam inDBAccess)
        {
            // Strips the separators that FromPasswordData adds.
            var outDTO = new DTO.PasswordData()
            {
                Mac = DTOConverter.DeleteSeparator(inDBAccess.Mac),
                Param = inDBAccess.Param,
                Use = inDBAccess.Use
            };

            return outDTO;
        }

        /// <summary>
        /// inksロジックのクリア
        /// </summary>
        /// <param name="deviceDetails">クリア対象リスト</param>
        /// <returns>クリア済みリスト</returns>
        private static List<DTO.DeviceDetail> ConvertForHideInkRemain(List<DTO.DeviceDetail> deviceDetails)
        {
            // Returns a new list with every item whose name is not listed below, in the original
            // order. The input list is left unchanged.
            var returnDetails = new List<DTO.DeviceDetail>();

            foreach (var detail in deviceDetails)
            {
                switch (detail.ItemName)
                {
                    case "BIR":
                    case "BIR1":
                    case "BIR2":
                    case "CIR":
                    case "CIR1":
                    case "CIR2":
                    case "MIR":
                    case "MIR1":
                    case "MIR2":
                    case "YIR":
                    case "YIR1":
                    case "YIR2":
                    case "OIR":
                    case "GIR":
                    case "WIR":
                    case "WIR1":
                    case "WIR2":
                    case "RIR":
                    case "VIR":
                    case "CLIR":
                    case "MSIR":
                    case "LCIR":
                    case "LMIR":
                    case "LBIR":
                    case "LLBIR":
                    case "MBIR":
                    case "MBIR1":
                    case "MBIR2":
                    case "PBIR":
                    case "PBIR1":
                    case "PBIR2":
                    case "VMIR":
                    case "VLMIR":
                    case "BLIR":
                    case "DYIR":
                    case "LYIR":
                    case "MBR":
                    case "MB2R":
                    case "MB3R":
                        // Listed names are dropped. Matching is exact and case-sensitive.
                        break;

                    default:
                        returnDetails.Add(detail);
                        break;
                }
            }

            return returnDetails;
        }
    }
}
