/*
 * Fills a polling request's detail items with one device's current values, and converts report
 * archive records to and from their stored form. InsertDeviceDetailValue builds a DeviceSummary
 * from the data set container, then answers each item name from a fixed table of summary fields,
 * or else from the summary's own detail list. ReportArchiveConverter.ToDB encodes Csv and Html
 * with StringCompress, and FromDB decodes only the parts whose archive-format flag is set.
 */
using Mivolix.DeviceAdmin.Agent.DTO;
using Mivolix.DeviceAdmin.Agent.Entity;
using System.Collections.Generic;

namespace Mivolix.DeviceAdmin.Agent.Utils.Converter
{
    /// <summary>
    /// Device information convert to DTO
    /// </summary>
    internal static class PollingServiceDTOConverter
    {
        /// <summary>
        /// Per-device result of a polling request; values as in DeviceDetailListStatusKind.
        /// </summary>
        public enum PollingStatus
        {
            /// <summary>
            /// Explicit values keep int casts stable even if members are reordered or inserted.
            /// </summary>
            ValueAllGet = 30,
            ValueGetMissing = 31,
            NoOperation = 50,
            NoTargetDevice = 51,
            OperationFailed = 90
        }

        #region to Form

        /// <summary>
        /// Insert device detail value
        /// </summary>
        public static int InsertDeviceDetailValue(DeviceDataSetContainer inDBAccess, ref DevicePollingInfo pollingInfo)
        {
            // Returns -1 for a null request or item list, which callers can tell apart from 0, the
            // result when nothing matched or no summary was built.
            if (pollingInfo == null ||
                pollingInfo.DeviceDetailList == null)
            { return -1; }

            int DetailCountNotNull = 0;
            DeviceSummary DevSummary = DeviceServiceDTOConverter.ToDeviceSummary(inDBAccess);
            // Null only when DevSummary is null. The check below then skips the whole fill, so
            // this is never dereferenced while null, item values stay unchanged and 0 is returned.
            Dictionary<string, string> BasicInfoDict = GetKeyValueDictFromBasicInfo(DevSummary);

            if (DevSummary != null && DevSummary.DeviceDetailList != null)
            {
                // Maps each item name to its first position, so the first duplicate wins. A null
                // ItemName makes ContainsKey throw ArgumentNullException.
                Dictionary<string, int> DataSetIndexDict = new Dictionary<string, int>();
                for (int i = 0; i < DevSummary.DeviceDetailList.Count; i++)
                {
                    if (!DataSetIndexDict.ContainsKey(DevSummary.DeviceDetailList[i].ItemName))
                    {
                        DataSetIndexDict.Add(DevSummary.DeviceDetailList[i].ItemName, i);
                    }
                }

                for (int i = 0; i < pollingInfo.DeviceDetailList.Count; i++)
                {
                    DeviceDetail TmpDevDetail = pollingInfo.DeviceDetailList[i];
                    // Cleared first, so an item matched by neither source ends up null rather than
                    // keeping an old value.
                    TmpDevDetail.ItemValue = null;

                    // Summary fields win: an item named "IP" gets DevSummary.Ip even if the list
                    // also has "IP". The count rises for each matched name, even when the matched
                    // value is null.
                    if (BasicInfoDict.ContainsKey(TmpDevDetail.ItemName))
                    {
                        string keyName = TmpDevDetail.ItemName;
                        TmpDevDetail.ItemValue = BasicInfoDict[keyName];
                        DetailCountNotNull++;
                    }
                    else if (DataSetIndexDict.ContainsKey(TmpDevDetail.ItemName))
                    {
                        int index = DataSetIndexDict[TmpDevDetail.ItemName];
                        TmpDevDetail.ItemValue = DevSummary.DeviceDetailList[index].ItemValue;
                        DetailCountNotNull++;
                    }
                }
            }
            return DetailCountNotNull;
        }

        private static Dictionary<string, string> GetKeyValueDictFromBasicInfo(DeviceSummary deviceSummary)
        {
            if (deviceSummary == null)
            {
                return null;
            }

            return new Dictionary<string, string>()
            {
                {"MF",deviceSummary.Manufacturer },
                {"DES",deviceSummary.ModelName },
                {"DNS",deviceSummary.HostName},
                {"MAC",deviceSummary.Mac },
                {"IP",deviceSummary.Ip },
                {"DATE",deviceSummary.LastCollectedTime },
                {"RAMSIZE",deviceSummary.MemorySize },
                {"USBID",deviceSummary.UsbId },
                {"USBPORT",deviceSummary.UsbPort },
                {"USBEMUL",deviceSummary.UsbEmulation },
                {"SCANNERPID",deviceSummary.ProductId },
                {"PACKAGEV",deviceSummary.FirmwareVersionFull },
                {"SWV",deviceSummary.FirmwareVersion },
                {"SN",deviceSummary.SN }
            };
        }

        #endregion
    }

    public static class ReportArchiveConverter
    {

        public static Entity.ReportArchive ToDB(Entity.ReportArchive entity)
        {
            entity.Csv = StringCompress.ToBase64(entity.Csv, null);
            entity.Html = StringCompress.ToBase64(entity.Html, null);
            entity.Pdf = entity.Pdf;

            return entity;
        }

        public static Entity.ReportArchive FromDB(Entity.ReportArchive entity, long archiveFormat)
        {
            // Example: with only HtmlFlag set, Html is decoded and Csv and Pdf become empty
            // strings, even if data was stored for them.
            if ((archiveFormat & ArchiveTypeUtility.HtmlFlag) == ArchiveTypeUtility.HtmlFlag)
            {
                entity.Html = StringCompress.FromBase64(entity.Html, null);
            }
            else
            {
                entity.Html = "";
            }

            if ((archiveFormat & ArchiveTypeUtility.CsvFlag) == ArchiveTypeUtility.CsvFlag)
            {
                entity.Csv = StringCompress.FromBase64(entity.Csv, null);
            }
            else
            {
                entity.Csv = "";
            }

            if ((archiveFormat & ArchiveTypeUtility.PdfFlag) == ArchiveTypeUtility.PdfFlag)
            {
                entity.Pdf = entity.Pdf;
            }
            else
            {
                entity.Pdf = "";
            }

            return entity;
        }
    }
}
