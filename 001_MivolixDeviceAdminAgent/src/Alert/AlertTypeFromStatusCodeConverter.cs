using System.Collections.Generic;
using System.Globalization;
using Mivolix.DeviceAdmin.Agent.Utils.Converter;
using Mivolix.PCC;
using Mivolix.PCC.Network;

namespace Mivolix.DeviceAdmin.Agent.Alert
{
    /// <summary>
    /// Maps the status-code alert identities made by DataCollectConverter.ToAlertNotified
    /// ("NW|STC|0102", "USB|ERRC|04", "USB|WGC|11", "NW|CSSTC|3MA31", "USB|CHECKSC|PAPERPATH", ...)
    /// to the alert types of AlertTypeConverter, so they meet the same alert templates.
    /// </summary>
    public static class AlertTypeFromStatusCodeConverter
    {
        private const int KEY_POSITION = 1;
        private const int CODE_POSITION = 2;

        /// <summary>
        /// Scanner status codes (STC/SSTC) that are alerts.
        /// </summary>
        private static readonly Dictionary<string, string> ScannerStatusCodeAlertType = new Dictionary<string, string>()
        {
            { "0102", AlertTypeConverter.PAPERJAM },
            { "0103", AlertTypeConverter.PAPER_DOUBLE_FEED },
        };

        /// <summary>
        /// Error codes (ERRC, hex byte) that are alerts of their own; paper out comes from
        /// ErrorCode.IsPaperOut, any other error except "other interface selected" is a service call.
        /// </summary>
        private static readonly Dictionary<byte, string> ErrorCodeAlertType = new Dictionary<byte, string>()
        {
            { 0x02, AlertTypeConverter.COVEROPEN },
            { 0x04, AlertTypeConverter.PAPERJAM },
            { 0x05, AlertTypeConverter.ACCESSORYEMPTY },
        };

        /// <summary>
        /// Returns the alert type of a status-code identity; "" when the code is no alert.
        /// </summary>
        public static string AlertIdentityToAlertType(string alertIdentity)
        {
            string[] fields = string.IsNullOrEmpty(alertIdentity) ? new string[0] : alertIdentity.Split('|');
            if (fields.Length <= CODE_POSITION)
            {
                return "";
            }
            string code = fields[CODE_POSITION];
            byte byteCode;
            switch (fields[KEY_POSITION])
            {
                case "CHECKSC":
                case "CARDSC":
                    return AlertTypeConverter.REGULAR_MAINTENANCE_CHECKSCANNER;
                case "CSSTC":
                    return string.IsNullOrEmpty(code) ? "" : AlertTypeConverter.SERVICECALL;
                case "STC":
                case "SSTC":
                    string scannerType;
                    return ScannerStatusCodeAlertType.TryGetValue(code, out scannerType) ? scannerType : "";
                case "ERRC":
                    if (!TryParseCode(code, out byteCode) || ErrorCode.IsOtherIFIsSelected(byteCode))
                    {
                        return "";
                    }
                    if (ErrorCode.IsPaperOut(byteCode))
                    {
                        return AlertTypeConverter.PAPEREMPTY;
                    }
                    string errorType;
                    return ErrorCodeAlertType.TryGetValue(byteCode, out errorType) ? errorType : AlertTypeConverter.SERVICECALL;
                case "WGC":
                    if (!TryParseCode(code, out byteCode) || WarningCode.IsNotWarning(byteCode))
                    {
                        return "";
                    }
                    // 0x10-0x1A and 0x51-0x5A are the ink (supply) low warnings; other warnings are "Other".
                    return (byteCode >> 4 == 1 || byteCode >> 4 == 5) ? AlertTypeConverter.ACCESSORYLOW : AlertTypeConverter.OTHER;
                default:
                    return "";
            }
        }

        /// <summary>
        /// Returns the alert names of one status-code identity (none when it is no alert, or an
        /// ink-low warning while the device hides ink low).
        /// </summary>
        public static IEnumerable<string> GetAlertTypeNameFromAlertCode(string alertType, string alertIdentity, List<IPrinterProperty> properties, bool isHideInkLow)
        {
            List<string> names = new List<string>();
            if (string.IsNullOrEmpty(alertType) || "0" == alertType)
            {
                return names;
            }
            if (isHideInkLow && alertType == AlertTypeConverter.ACCESSORYLOW)
            {
                return names;
            }
            string name = AlertTypeConverter.AlertTypeName(alertType, alertIdentity);
            if (!string.IsNullOrEmpty(name))
            {
                names.Add(name);
            }
            return names;
        }

        /// <summary>
        /// Returns the check-scanner status code of a CSSTC identity, "" for any other identity.
        /// </summary>
        public static string GetCheckScannerStatusCode(string alertIdentity)
        {
            string[] fields = string.IsNullOrEmpty(alertIdentity) ? new string[0] : alertIdentity.Split('|');
            if (fields.Length <= CODE_POSITION || fields[KEY_POSITION] != "CSSTC")
            {
                return "";
            }
            return fields[CODE_POSITION];
        }

        /// <summary>
        /// Check-scanner feed and MICR errors are only logged (they are counted into the device
        /// information) and neither shown nor mailed; service-call codes and unknown codes are visible.
        /// </summary>
        public static bool GetAlertInvisible(string alertIdentity)
        {
            string code = GetCheckScannerStatusCode(alertIdentity);
            DataCollectConverter.AlertCountType countType;
            if (DataCollectConverter.CheckScanner.STATUS_CODE_ALERT_TYPE_DICT.TryGetValue(code, out countType))
            {
                return countType != DataCollectConverter.AlertCountType.ServiceCallError;
            }
            return false;
        }

        private static bool TryParseCode(string code, out byte value)
        {
            return byte.TryParse(code, NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out value);
        }
    }
}
