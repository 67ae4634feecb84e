/*
 * Turns a '|'-delimited alert identity into a short alert type code and then into display text for
 * an alert log. AlertIdentityToAlertType reads fields 0, 1 and 2 of the identity to pick one of
 * the type codes. AlertTypeName is then called with that code and the same identity, and builds
 * localized text from resource strings. Some types add extra detail taken from field 5 or field 7.
 * The two methods share no state, only the constants declared here, so a new alert kind needs a
 * type code, a matching case in each method and a resource key.
 */
using System;
using System.Text;

namespace Mivolix.DeviceAdmin.Agent.Alert
{
    /// <summary>
    /// Helper class presenting the framework for mapping Alert Identities into a down level alert type
    /// that can then be translated into human readable text.
    /// </summary>
    public static class AlertTypeConverter
    {
        /// <summary>
        /// The unsuffixed constants are the type codes the converter returns and the text lookup
        /// switches on. The _VALUE constants are matched against field 0 of the identity, except
        /// SERVICECALL_VALUE, which is compared with field 2.
        /// </summary>
        public const string PAPERJAM = "1";
        public const string PAPERJAM_VALUE = "8";
        public const string PAPERJAM_SCANNER_VALUE = "10102";
        public const string PAPEREMPTY = "2";
        public const string PAPEREMPTY_VALUE = "808";
        public const string ACCESSORYLOW = "3";
        public const string ACCESSORYLOW_VALUE1 = "1105";
        public const string ACCESSORYLOW_VALUE2 = "1108";
        /// <summary>
        /// 1106 - Transfer/Paper Feed Unit
        /// </summary>
        public const string ACCESSORYLOW_VALUE3 = "1106";
        public const string ACCESSORYLOW_VALUE4 = "1107";
        /// <summary>
        /// 1111 - such as a duplex unit
        /// </summary>
        public const string ACCESSORYLOW_VALUE5 = "1111";
        /// <summary>
        /// 1104 - Image Unit
        /// </summary>
        public const string ACCESSORYLOW_VALUE6 = "1104";
        /// <summary>
        /// 1113 - Scanner glass
        /// </summary>
        public const string ACCESSORYLOW_VALUE7 = "1113";
        public const string ACCESSORYEMPTY = "4";
        public const string ACCESSORYEMPTY_VALUE1 = "1102";
        public const string ACCESSORYEMPTY_VALUE2 = "1110";
        /// <summary>
        /// 1101 - Transfer/Paper Feed Unit
        /// </summary>
        public const string ACCESSORYEMPTY_VALUE3 = "1101";
        public const string ACCESSORYEMPTY_VALUE4 = "1109";
        /// <summary>
        /// 1112 - such as a duplex unit
        /// </summary>
        public const string ACCESSORYEMPTY_VALUE5 = "1112";
        /// <summary>
        /// 1114 - Image Unit
        /// </summary>
        public const string ACCESSORYEMPTY_VALUE6 = "1114";
        /// <summary>
        /// Service call is chosen either by field 1 being "CSSTC" or by field 2 equalling
        /// SERVICECALL_VALUE, and never through the field 0 switch.
        /// </summary>
        public const string SERVICECALL = "5";
        public const string SERVICECALL_VALUE = "5";
        public const string COVEROPEN = "6";
        public const string COVEROPEN_VALUE = "3";
        public const string OUTPUTTRAYFULL = "7";
        public const string OUTPUTTRAYFULL_VALUE = "903";
        public const string DETECT_GLASS_DIRT_SCANNER = "8";
        public const string DETECT_GLASS_DIRT_SCANNER_VALUE = "10303";
        public const string REGULAR_MAINTENANCE = "9";
        public const string REGULAR_MAINTENANCE_SCANNER_VALUE = "10304";
        public const string PAPER_DOUBLE_FEED = "10";
        public const string PAPER_DOUBLE_FEED_SCANNER_VALUE = "10104";
        public const string CS_SENSOR_DIRT_SCANNER = "11";
        public const string CS_SENSOR_DIRT_SCANNER_VALUE = "10106";
        public const string PAPER_PROTECTION_SCANNER = "12";
        public const string PAPER_PROTECTION_SCANNER_VALUE = "10107";
        /// <summary>
        /// This code has no _VALUE of its own and is returned only when field 1 of the identity is
        /// "CHECKSC".
        /// </summary>
        public const string REGULAR_MAINTENANCE_CHECKSCANNER = "13";
        // cleaning count to output error
        public const int CHECKSCANNER_ALERT_CONDITION_COUNT = 2000;
        public const string OTHER = "14";
        public const string OTHER_VALUE = "1";
        /// <param name="AlertIdentity">The Alert Identy that needs to be converted.</param>
        /// <returns>Returns the down level Alert Type that can be output to a Alert Log using an onscreen description.</returns>
        public static string AlertIdentityToAlertType(string AlertIdentity)
        {
            // Field 1 is read before any length check, so the identity must contain at least one
            // '|'. A null identity fails here.
            string[] alertIdentityFields = AlertIdentity.Split('|');
            // The field 1 checks run before the length test, so an identity with only two fields
            // can still map to a service call or a check-scanner maintenance code.
            if (alertIdentityFields[1].ToString() == "CSSTC")//USB Service call
            {
                return AlertTypeConverter.SERVICECALL;
            }
            else if (alertIdentityFields[1].ToString() == "CHECKSC")//USB Service call(Check scanner)
            {
                return AlertTypeConverter.REGULAR_MAINTENANCE_CHECKSCANNER;
            }
            else if (alertIdentityFields.Length < 3)
            {
                // An empty string here, unlike the "0" from the switch default, marks an identity
                // too short to classify. AlertTypeName also returns empty text for both.
                return "";
            }
            else if (alertIdentityFields[2].ToString() == AlertTypeConverter.SERVICECALL_VALUE)
            {
                return AlertTypeConverter.SERVICECALL;
            }
            else
            {
                // For example, "8|X|2" passes the earlier checks, and field 0 "8" matches
                // PAPERJAM_VALUE, so "1" is returned. Several _VALUE codes can share one type
                // through fall-through cases.
                switch (alertIdentityFields[0].ToString())
                {
                    case AlertTypeConverter.PAPERJAM_SCANNER_VALUE:
                    case AlertTypeConverter.PAPERJAM_VALUE:
                        return AlertTypeConverter.PAPERJAM;
                    case AlertTypeConverter.PAPEREMPTY_VALUE:
                        return AlertTypeConverter.PAPEREMPTY;
                    case AlertTypeConverter.ACCESSORYLOW_VALUE1:
                    case AlertTypeConverter.ACCESSORYLOW_VALUE2:
                    case AlertTypeConverter.ACCESSORYLOW_VALUE3:
                    case AlertTypeConverter.ACCESSORYLOW_VALUE4:
                    case AlertTypeConverter.ACCESSORYLOW_VALUE5:
                    case AlertTypeConverter.ACCESSORYLOW_VALUE6:
                    case AlertTypeConverter.ACCESSORYLOW_VALUE7:
                        return AlertTypeConverter.ACCESSORYLOW;
                    case AlertTypeConverter.ACCESSORYEMPTY_VALUE1:
                    case AlertTypeConverter.ACCESSORYEMPTY_VALUE2:
                    case AlertTypeConverter.ACCESSORYEMPTY_VALUE3:
                    case AlertTypeConverter.ACCESSORYEMPTY_VALUE4:
                    case AlertTypeConverter.ACCESSORYEMPTY_VALUE5:
                    case AlertTypeConverter.ACCESSORYEMPTY_VALUE6:
                        return AlertTypeConverter.ACCESSORYEMPTY;
                    case AlertTypeConverter.COVEROPEN_VALUE:
                        return AlertTypeConverter.COVEROPEN;
                    case AlertTypeConverter.OUTPUTTRAYFULL_VALUE:
                        return AlertTypeConverter.OUTPUTTRAYFULL;
                    case AlertTypeConverter.DETECT_GLASS_DIRT_SCANNER_VALUE:
                        return AlertTypeConverter.DETECT_GLASS_DIRT_SCANNER;
                    case AlertTypeConverter.REGULAR_MAINTENANCE_SCANNER_VALUE:
                        return AlertTypeConverter.REGULAR_MAINTENANCE;
                    case AlertTypeConverter.PAPER_DOUBLE_FEED_SCANNER_VALUE:
                        return AlertTypeConverter.PAPER_DOUBLE_FEED;
                    case AlertTypeConverter.CS_SENSOR_DIRT_SCANNER_VALUE:
                        return AlertTypeConverter.CS_SENSOR_DIRT_SCANNER;
                    case AlertTypeConverter.PAPER_PROTECTION_SCANNER_VALUE:
                        return AlertTypeConverter.PAPER_PROTECTION_SCANNER;
                    case AlertTypeConverter.OTHER_VALUE:
                        return AlertTypeConverter.OTHER;
                    default:
                        // "0" matches no case in AlertTypeName, so unknown codes end up with empty
                        // text there.
                        return "0";
                }
            }
        }

        /// <summary>
        /// This method will return the appropriate Alert Text based off of the AlertType and/or AlertIdentity.
        /// </summary>
        public static string AlertTypeName(string AlertType, string AlertIdentity)
        {
            //Service Call Error
            int serviceCallComponentPosition = 5;
            // AlertType is expected to be a code returned by AlertIdentityToAlertType. Any other
            // value, including "" and "0", reaches the default and yields "".
            switch (AlertType)
            {
                case AlertTypeConverter.PAPERJAM: //Paper Jam
                    return Mivolix.PCC.GlobalResources.GetString("PaperJam");
                case AlertTypeConverter.PAPEREMPTY: //Out of Paper
                    return Mivolix.PCC.GlobalResources.GetString("PaperOut");
                case AlertTypeConverter.ACCESSORYLOW: //Supply Level Low
                    // Two field 0 codes get a fixed localized part name. The rest take their name
                    // from the identity itself.
                    string[] thisAlertIdentityALValues = AlertIdentity.Split('|');
                    if (thisAlertIdentityALValues[0] == AlertTypeConverter.ACCESSORYLOW_VALUE2)
                    {
                        return string.Format("{0} ({1})", Mivolix.PCC.GlobalResources.GetString("SupplyLevelLow"), Mivolix.PCC.GlobalResources.GetString("MaintenanceBoxUnit"));
                    }
                    else if (thisAlertIdentityALValues[0] == AlertTypeConverter.ACCESSORYLOW_VALUE4)
                    {
                        return string.Format("{0} ({1})", Mivolix.PCC.GlobalResources.GetString("SupplyLevelLow"), Mivolix.PCC.GlobalResources.GetString("WasteTonerBox"));
                    }
                    // Field 7 is used only when the identity has exactly eight fields. For
                    // example, "1105|a|b|c|d|e|f|Toner" gives the low-supply text followed by
                    // "(Toner)", while a nine-field identity falls back to the "Other" resource.
                    var accessoryLowStr = thisAlertIdentityALValues.Length == 8 && !string.IsNullOrEmpty(thisAlertIdentityALValues[7]) ? thisAlertIdentityALValues[7] : Mivolix.PCC.GlobalResources.GetString("Other");
                    return string.Format("{0} ({1})", Mivolix.PCC.GlobalResources.GetString("SupplyLevelLow"), accessoryLowStr);
                case AlertTypeConverter.ACCESSORYEMPTY: //Supply Level Warning
                    // Mirrors the accessory-low branch above, with the empty-level codes and the
                    // warning resource in place of the low-level ones.
                    string[] thisAlertIdentityAEValues = AlertIdentity.Split('|');
                    if (thisAlertIdentityAEValues[0] == AlertTypeConverter.ACCESSORYEMPTY_VALUE2)
                    {
                        return string.Format("{0} ({1})", Mivolix.PCC.GlobalResources.GetString("SupplyLevelWarning"), Mivolix.PCC.GlobalResources.GetString("MaintenanceBoxUnit"));
                    }
                    else if (thisAlertIdentityAEValues[0] == AlertTypeConverter.ACCESSORYEMPTY_VALUE4)
                    {
                        return string.Format("{0} ({1})", Mivolix.PCC.GlobalResources.GetString("SupplyLevelWarning"), Mivolix.PCC.GlobalResources.GetString("WasteTonerBox"));
                    }
                    var accessoryEmptyStr = thisAlertIdentityAEValues.Length == 8 && !string.IsNullOrEmpty(thisAlertIdentityAEValues[7]) ? thisAlertIdentityAEValues[7] : Mivolix.PCC.GlobalResources.GetString("Other");
                    return string.Format("{0} ({1})", Mivolix.PCC.GlobalResources.GetString("SupplyLevelWarning"), accessoryEmptyStr);
                case AlertTypeConverter.SERVICECALL: //Device Issue (a.k.a. SERVICECALL)
                    // A const local declared inside a switch section is scoped to the whole switch
                    // block. It is only used in this section.
                    const string SERVICE_REQ = "Service Req ";
                    string[] thisAlertIdentity = AlertIdentity.Split('|');
                    // Needs at least six fields, because index 5 is serviceCallComponentPosition.
                    // Field 5 must also begin with the exact prefix, trailing space included.
                    if (thisAlertIdentity.Length >= serviceCallComponentPosition + 1 && !string.IsNullOrEmpty(thisAlertIdentity[serviceCallComponentPosition]) && thisAlertIdentity[serviceCallComponentPosition].StartsWith(SERVICE_REQ))
                    {
                        int detectComponent = -1;
                        // Replace removes every occurrence of the prefix, and the split on single
                        // spaces leaves empty entries wherever spaces repeat. For example,
                        // "Service Req  ABC DEF" becomes " ABC DEF" and then ["", "ABC", "DEF"],
                        // so the loop picks "ABC".
                        string[] strComponent = thisAlertIdentity[serviceCallComponentPosition].Replace(SERVICE_REQ, "").Split(' ');
                        for (int i = 0; i < strComponent.Length; i++)
                        {
                            if (!string.IsNullOrEmpty(strComponent[i]))
                            {
                                detectComponent = i;
                                break;
                            }
                        }
                        // This stays -1 when field 5 holds only the prefix and spaces. In that
                        // case control falls through to the status code lookup below instead of
                        // returning.
                        if (detectComponent >= 0)
                        {
                            // Unlike the other formats in this method, there is no space before
                            // the parenthesis, which gives text such as "<ServiceCallError>(ABC)".
                            return string.Format("{0}({1})", Mivolix.PCC.GlobalResources.GetString("ServiceCallError"), strComponent[detectComponent]);
                        }
                    }
                    // This is the second source of detail, used when no component name was found.
                    // A non-empty status code is shown together with its error text from
                    // EPCSErrorCode.GetErrorString.
                    string strStatusCode = AlertTypeFromStatusCodeConverter.GetCheckScannerStatusCode(AlertIdentity);
                    if (!string.IsNullOrEmpty(strStatusCode))
                    {
                        return string.Format("{0} ({1} {2})", Mivolix.PCC.GlobalResources.GetString("ServiceCallError")
                                            , strStatusCode, Mivolix.PCC.Network.EPCSErrorCode.GetErrorString(strStatusCode));
                    }
                    // The plain service call text is the last fallback, used when neither field 5
                    // nor the status code gives any detail.
                    return Mivolix.PCC.GlobalResources.GetString("ServiceCallError");
                case AlertTypeConverter.COVEROPEN: //Open Cover
                    return Mivolix.PCC.GlobalResources.GetString("CoverOpenAlert");
                case AlertTypeConverter.OUTPUTTRAYFULL: //Stacker Full
                    string[] thisAlertIdentityOTValues = AlertIdentity.Split('|');
                    // The same exactly-eight-fields rule as the supply branches applies. The
                    // difference is that a missing tray name gives the bare text, not an "Other"
                    // label.
                    string tray = thisAlertIdentityOTValues.Length == 8 && !string.IsNullOrEmpty(thisAlertIdentityOTValues[7]) ? thisAlertIdentityOTValues[7] : string.Empty;
                    if (string.IsNullOrEmpty(tray))
                    {
                        return Mivolix.PCC.GlobalResources.GetString("StackerFullAlert");
                    }
                    else
                    {
                        return string.Format("{0} ({1})", Mivolix.PCC.GlobalResources.GetString("StackerFullAlert"), tray);
                    }
                case AlertTypeConverter.DETECT_GLASS_DIRT_SCANNER:
                    return Mivolix.PCC.GlobalResources.GetString("DetectGlassDirtScannerAlert");
                case AlertTypeConverter.REGULAR_MAINTENANCE:
                    return Mivolix.PCC.GlobalResources.GetString("RegularMaintenanceAlert");
                case AlertTypeConverter.PAPER_DOUBLE_FEED:
                    return Mivolix.PCC.GlobalResources.GetString("PaperDoubleFeedAlert");
                case AlertTypeConverter.CS_SENSOR_DIRT_SCANNER:
                    return Mivolix.PCC.GlobalResources.GetString("CSSensorDirtScannerAlert");
                case AlertTypeConverter.PAPER_PROTECTION_SCANNER:
                    return Mivolix.PCC.GlobalResources.GetString("PaperProtectionScannerAlert");
                case AlertTypeConverter.REGULAR_MAINTENANCE_CHECKSCANNER: //Regular Maintenance
                    // The second resource key is the whole identity with every '|' turned into
                    // '_'. For example, identity "A|CHECKSC" looks up key "A_CHECKSC", so each
                    // such identity needs its own resource entry.
                    return string.Format("{0} ({1})", Mivolix.PCC.GlobalResources.GetString("RegularMaintenanceAlertCheckScanner"),
                        Mivolix.PCC.GlobalResources.GetString(AlertIdentity.Replace("|", "_")));
                case AlertTypeConverter.OTHER: //Other
                    string textOther = Mivolix.PCC.GlobalResources.GetString("Other");
                    string[] AlertIdentityOptional = AlertIdentity.Split('|');
                    // Field 5 is read here as a comma-separated list, not as a "Service Req "
                    // string.
                    if (AlertIdentityOptional.Length >= serviceCallComponentPosition + 1 && !string.IsNullOrEmpty(AlertIdentityOptional[serviceCallComponentPosition]))
                    {
                        string[] StringValueOptional = AlertIdentityOptional[serviceCallComponentPosition].Split(',');
                        // At least one comma is required, so field 5 "X,Y" gives "<Other>(X)",
                        // while "X" alone, or ",Y" with an empty first part, gives the plain
                        // "Other" text.
                        if (StringValueOptional.Length >= 2 && !string.IsNullOrEmpty(StringValueOptional[0]))
                        {
                            return string.Format("{0}({1})", Mivolix.PCC.GlobalResources.GetString("Other"), StringValueOptional[0]);
                        }
                    }
                    // textOther is the same resource string used in the formatted branch, and here
                    // it is returned without any detail.
                    return textOther;
                default:
                    // Unmapped type codes get empty text, not an exception, so callers should
                    // handle an empty result.
                    return "";
            }
        }
    }
}
