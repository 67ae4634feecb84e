using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Mivolix.Core;

namespace Mivolix.DeviceAdmin.Agent.Discovery
{
    /// <summary>
    /// Reads a fixed set of SNMP values from one device once, then derives the manufacturer, model
    /// name and MAC address from that cached table; CollectValues must run before any getter that
    /// reads the table.
    /// </summary>
    public class SnmpCommunicationModel
    {
        private Dictionary<string, string> m_OidValueTable;

        internal class OIDs
        {
            public const string sysDescr_0 = "1.3.6.1.2.1.1.1.0";
            public const string ifDescr_1 = "1.3.6.1.2.1.2.2.1.2.1";
            public const string ifPhysAddress = "1.3.6.1.2.1.2.2.1.6.";
            public const string hrDeviceDescr_1 = "1.3.6.1.2.1.25.3.2.1.3.1";
            public const string netPeripheral_1_1_7_0 = "1.3.6.1.4.1.11.2.3.9.1.1.7.0";
            public const string prtLexmarkPrinterName = "1.3.6.1.4.1.641.2.1.2.1.2.1";
            public const string sysName_0 = "1.3.6.1.2.1.1.5.0";
        }

        /// <summary>
        /// Every value read later through GetValue must be listed here, because GetValue only sees
        /// what CollectValues fetched; an OID missing from this list always reads back as empty.
        /// </summary>
        private string[] m_CollectOidList =
        {
            SnmpCommunicationModel.OIDs.hrDeviceDescr_1,         // HostResources MIB 必ず取る物取得できないかもしれない
            SnmpCommunicationModel.OIDs.netPeripheral_1_1_7_0,  // 取得成功すると情報量が多いので、最初に読み取りたい
            SnmpCommunicationModel.OIDs.sysDescr_0,             // MIB-II 必ず取る物
            SnmpCommunicationModel.OIDs.ifDescr_1,              // Mac address を取得するのに使用する [ifIndexの 1]
            SnmpCommunicationModel.OIDs.sysName_0
        };

        internal class Models
        {
            public const string BROTHER = "brother";
            public const string CANON = "canon";
            public const string DELL = "dell";
            public const string MIVOLIX = "mivolix";
            public const string HEWLETTPACKARD = "hewlett-packard";
            public const string HP = "hp";
            public const string KYOCERA = "kyocera";
            public const string LEXMARK = "lexmark";
            public const string MINOLTA = "minolta";
            public const string XEROX = "xerox";
            public const string MINOLTAQMS = "minolta-qms";
            public const string KONICA = "konica";
            public const string OKIUK = "oki uk ltd";
            public const string OKI = "oki";
            public const string RICOH = "ricoh";
            public const string SAMSUNG = "samsung";
            public const string NOTREADY = "not ready";
            public const string NOTVALID = "not valid";
            public const string UNKNOWN = "unknown";
            public const string FUJI_XEROX = "fuji xerox";
            public const string FUJIXEROX = "fujixerox";
            public const string FX = "fx";
            public const string IBM = "ibm";
        }

        internal enum Manufacturers
        {
            brother,
            canon,
            dell,
            mivolix,
            hp,
            kyocera,
            lexmark,
            minolta,
            minoltaqms,
            konica,
            okiuk,
            oki,
            ricoh,
            samsung,
            fujixerox,
            xerox,
            fx
        }

        internal class DisplayModels
        {
            public const string KONICAMINOLTA = "KONICA MINOLTA";
        }

        public SnmpCommunicationModel()
        {
        }

        public void CollectValues(SnmpClientVersion2 snmpClient)
        {
            // The OIDs are fetched in parallel, so the order of this list does not decide fetch
            // order, only which values exist.
            var tplSnmpGetterModel = new TplSnmpGetterModel(snmpClient, m_CollectOidList);
            tplSnmpGetterModel.Execute();
            m_OidValueTable = tplSnmpGetterModel.OidValueDict;
        }

        /// <summary>
        /// Entries are matched by substring against ifDescr in list order, so longer names must
        /// come before shorter ones they contain ("hewlett-packard" before "hp", "oki uk ltd"
        /// before "oki", "fuji xerox" before "xerox"); a reorder changes which maker is reported.
        /// </summary>
        private List<string> m_PrinterManufacturersList = new List<string>()
        {
            "brother", "canon", "dell", "mivolix", "hp", "hewlett-packard", "kyocera", "lexmark", "minolta", "minolta-qms", "konica",
            "oki uk ltd", "oki", "ricoh", "samsung", "fuji xerox", "fujixerox", "xerox", "fx"
        };

        /// <summary>
        /// Tries the sources in order netPeripheral, then sysDescr, then hrDeviceDescr, and falls
        /// back to ifDescr when the result is not in the known list. Returns "unknown" only when
        /// netPeripheral lacks "PRINTER" and both sysDescr and hrDeviceDescr are empty.
        /// </summary>
        public string GetManufacturer()
        {
            var manufacturer = string.Empty;
            var manufacturerString = string.Empty;

            try
            {
                manufacturer = GetValue(OIDs.netPeripheral_1_1_7_0);
            }
            catch
            {
                manufacturer = string.Empty;
            }

            // The match on "PRINTER" is case sensitive, so a reply with only "printer" falls
            // through to sysDescr.
            if (!string.IsNullOrEmpty(manufacturer) && manufacturer.IndexOf("PRINTER") >= 0)
            {
                // MIVOLIX printers return manufacturer value like this: MFG:MIVOLIX;CMD:ESCPL2,BDC,D4,D4PX,ESCPR7,END4,GENEP9K1,DSCDECODE,DSCENCODE;MDL:XP-970 Series;CLS:PRINTER;DES:MIVOLIX XP-970 Series;CID:Mivolix Permission Class 3 Driver;FID:EXIF,WFX01;RID:10;VER:4.08.00;
                var splitY = manufacturer.ToString().Split(';');
                var printerManufacturer = GetManufacturerFujiXerox(splitY);
                if (string.IsNullOrEmpty(printerManufacturer))
                {
                    // Split always returns at least one element, so this is always true; with no
                    // ':' in the first field, IndexOf gives -1 and the whole field is kept.
                    if (splitY.Length > 0)
                    {
                        // For "MFG:MIVOLIX;CMD:..." the first field is "MFG:MIVOLIX" and this
                        // yields "MIVOLIX".
                        manufacturerString = splitY[0].Substring(splitY[0].IndexOf(":") + 1);
                    }
                }
                else
                {
                    manufacturerString = printerManufacturer;
                }
            }
            else
            {
                // SNMP V1 getRequest for sysDescr - generic printers ie all for those 
                // that support MIB II printer profile
                try
                {
                    manufacturer = GetValue(OIDs.sysDescr_0);
                }
                catch
                {
                    manufacturer = string.Empty;
                }

                if (!string.IsNullOrEmpty(manufacturer))
                {
                    var splitY = manufacturer.ToString().Split(' ');
                    var printerManufacturer = GetManufacturerFujiXerox(splitY);
                    if (string.IsNullOrEmpty(printerManufacturer))
                    {
                        if (splitY.Length > 0)
                        {
                            // Takes the first word, e.g. "Dell 2350dn Laser Printer" gives "Dell".
                            manufacturerString = splitY[0];
                        }
                    }
                    else
                    {
                        manufacturerString = printerManufacturer;
                    }
                }
                else
                {
                    // SNMP V1 getRequest for hrDeviceDescr - printers with a proper host resources MIB
                    try
                    {
                        manufacturer = GetValue(OIDs.hrDeviceDescr_1);
                    }
                    catch
                    {
                        manufacturer = string.Empty;
                    }

                    if (!string.IsNullOrEmpty(manufacturer))
                    {
                        // Only an Mivolix name is taken from hrDeviceDescr; any other text leaves
                        // manufacturerString empty, which sends it on to the ifDescr check.
                        if (manufacturer.IndexOf("mivolix", StringComparison.OrdinalIgnoreCase) >= 0)
                        {
                            manufacturerString = Models.MIVOLIX.ToUpper();
                        }
                    }
                    else
                    {
                        // UNKNOWN
                        manufacturerString = "unknown";
                        return manufacturerString;
                    }
                }             
            }

            // Also runs when manufacturerString is empty; if ifDescr names no known maker, the
            // earlier value, possibly empty, is kept.
            if (!IsManufacturerKnown(manufacturerString))
            {
                // Try and pull something from ifDescr as it can contain manufacturer info! e.g. Brother NC-8100h n2 Bev 04
                try
                {
                    manufacturer = GetValue(OIDs.ifDescr_1);
                }
                catch
                {
                    manufacturer = string.Empty;
                }
                if (!string.IsNullOrEmpty(manufacturer))
                {
                    foreach (var s in m_PrinterManufacturersList)
                    {
                        // Substring match, so "Brother NC-8100h" gives "brother"; any ifDescr that
                        // holds "hp" anywhere inside a word matches too.
                        if (manufacturer.ToLowerInvariant().Contains(s))
                        {
                            manufacturerString = s;
                            break;
                        }
                    }
                }
            }

            return ConvertManufacturerString(manufacturerString);
        }

        /// <summary>
        /// Only "konica" is rewritten, to "KONICA MINOLTA"; every other value, known or not, comes
        /// back in its original case.
        /// </summary>
        private string ConvertManufacturerString(string manufacturer)
        {
            if (string.IsNullOrEmpty(manufacturer))
            {
                return string.Empty;
            }

            var result = manufacturer;
            switch (manufacturer.ToLower())
            {
                case Models.MIVOLIX:
                    // MIVOLIX SC-T5270
                    break;
                case Models.CANON:
                    // CANON iMAGERUNNER ADVANCE C1028iF
                    break;
                case Models.BROTHER:
                    // Brother MFC-9140CDN series
                    break;
                case Models.KYOCERA:
                    // Kyocera ECOSYS M6030cdn
                    break;
                case Models.MINOLTA:
                    // minolta
                    break;
                case Models.DELL:
                    // Dell 2350dn Laser Printer
                    break;
                case Models.MINOLTAQMS:
                    // minolta-qms
                    break;
                case Models.KONICA:
                    result = DisplayModels.KONICAMINOLTA; // KONICA MINOLTA
                    break;
                case Models.OKIUK:
                    break;
                case Models.OKI:
                    // OKI COLOR 811
                    break;
                case Models.RICOH:
                    // RICOH LED IPSiO SP C830
                    break;
                case Models.SAMSUNG:
                    // SAMSUNG XPRESS ML-7621ND printer
                    break;
                case Models.FUJI_XEROX:
                    // Standard deviation captured using SNMP v1 is: Fuji Xerox (Note the space) and Apeos (no space)
                    // Ie Fuji Xerox (note the Apeos Port-I) Apeos 486-9677 Bev 87-21
                    break;
                case Models.FUJIXEROX:
                    break;
                case Models.XEROX:
                    // captured Xerox versalink C7020_DN
                    break;
                case Models.LEXMARK:
                    // Captuired using SNMP v1 and v2  LEXMARK MS711
                    break;
                case Models.FX:
                    // Fujixerox 401034- Apeos 2023-AP1 1.059.6.0.7 (S4A0S0-A3-3.6)
                    break;
                case Models.IBM:
                    break;
                case Models.HEWLETTPACKARD:
                    break;
                case Models.HP:
                    // HP Color LaserJet MFP M283fdw
                    break;
            }

            return result;
        }

        /// <summary>
        /// The maker is matched in lower case against the Models names; anything unlisted,
        /// including "KONICA MINOLTA" as returned by GetManufacturer, takes the hrDeviceDescr path
        /// in the default branch.
        /// </summary>
        public string GetModelName(string manufacturer)
        {
            if (string.IsNullOrEmpty(manufacturer))
            {
                return string.Empty;
            }

            string result = string.Empty;

            switch (manufacturer.ToLower())
            {
                case Models.MIVOLIX:
                    result = GetModelNameForMivolix();
                    break;
                case Models.CANON:
                    result = GetModelNameForCanon();
                    break;
                case Models.XEROX:
                case Models.FX:
                    // The code for getting the model names follows old V15 code.
                    result = GetModelNameForGenericPrinter1();
                    break;
                case Models.BROTHER:
                case Models.KYOCERA:
                case Models.MINOLTA:
                case Models.DELL:
                case Models.MINOLTAQMS:
                case Models.KONICA:
                case Models.OKIUK:
                case Models.OKI:
                    result = GetModelNameForGenericPrinter1();
                    break;
                case Models.SAMSUNG:
                case Models.HP:
                case Models.HEWLETTPACKARD:
                    result = GetModelNameForGenericPrinter2();
                    break;
                case Models.LEXMARK:
                    result = GetModelNameForLexmark2();
                    break;
                case Models.RICOH:
                    result = GetModelNameForRicoh();
                    break;
                case Models.FUJI_XEROX:
                case Models.FUJIXEROX:
                    result = GetModelNameForFujiXerox();
                    break;
                case Models.IBM:
                    result = GetModelNameForIBM();
                    break;
                default:
                    result = GetModelNameForGenericPrinter1();
                    break;
            }

            return result;
        }

        /// <summary>
        /// Walks ifPhysAddress with get-next until a 6-byte, non-zero address is found. It issues
        /// live SNMP requests and does not use the cached table. Returns empty when the walk ends
        /// or any call throws.
        /// </summary>
        public string GetMacAddress(SnmpClientVersion2 snmpClient)
        {
            Argument.CheckIfNull(snmpClient, "snmpClient");

            string strTemp = string.Empty;
            try
            {
                var fullOID = string.Empty;
                var tempid = string.Empty;
                do
                {
                    // fullOID is passed by ref and holds the position of the walk; an empty
                    // fullOID ends the loop, which stops it from repeating forever when the device
                    // has no more entries.
                    tempid = snmpClient.GetNextChildValue(OIDs.ifPhysAddress, ref fullOID, SnmpGetValueType.Hex);
                    if (string.IsNullOrEmpty(fullOID))
                    {
                        // Some times reply returns empty, so breaking.
                        break;
                    }

                    if (tempid.IsNotNullOrEmpty())
                    {
                        // Under 6 characters is cleared before conversion; the existing note says
                        // the conversion throws on such input.
                        if (tempid.IsNullOrEmpty() || tempid.Length < 6)
                        {
                            // As it throws exception if the value is less than 6 bytes.
                            tempid = string.Empty;
                        }

                        byte[] macAddress = new byte[0];
                        if (tempid.IsNotNullOrEmpty())
                        {
                            macAddress = HexEncoding.GetBytes(tempid);
                            // Only 6-byte (EUI-48) values are accepted, e.g. bytes 00 1B A9 12 34
                            // 56 become "00:1B:A9:12:34:56".
                            if (macAddress.Length == 6)
                            {
                                // agent stores in MAC address Type EUI-48, which are 6 byte long
                                // in case there is a 8 byte MAC address detected (=EUI-64), it is ignored
                                strTemp = ToHexString(macAddress);
                            }
                        }

                        // An all-zero address is treated as having no address, so the walk goes on
                        // to the next interface.
                        if (strTemp.Equals("00:00:00:00:00:00"))
                        {
                            // Now that conversion of the body is done, remve no value MAC address
                            strTemp = string.Empty;
                        }
                    }
                }
                while (string.IsNullOrEmpty(strTemp));
            }
            catch
            {
                strTemp = string.Empty;
            }

            return strTemp;
        }

        /// <summary>
        /// Takes the MDL or MODEL field from the netPeripheral device-ID string. Otherwise it uses
        /// hrDeviceDescr with a leading Mivolix word removed, and then cuts the result at the first
        /// ';'.
        /// </summary>
        private string GetModelNameForMivolix()
        {
            var result = string.Empty;
            string sysDescr = string.Empty;
            try
            {
                sysDescr = GetValue(OIDs.netPeripheral_1_1_7_0);
                if (!string.IsNullOrEmpty(sysDescr) && sysDescr.IndexOf("PRINTER") >= 0)
                {
                    // MIVOLIX printers return model value like this: MFG:MIVOLIX;CMD:ESCPL2,BDC,D4,D4PX,ESCPR7,END4,GENEP9K1,DSCDECODE,DSCENCODE;MDL:XP-970 Series;CLS:PRINTER;DES:MIVOLIX XP-970 Series;CID:Mivolix Permission Class 3 Driver;FID:EXIF,WFX01;RID:10;VER:4.08.00;
                    var split = sysDescr.ToString().Split(';');
                    if (split.Length > 0)
                    {
                        string mdl = string.Empty;
                        foreach (string s in split)
                        {
                            // StartsWith is exact, so a field with a leading space such as "
                            // MODEL:TASKalfa" is not matched.
                            if (s.StartsWith("MDL") || s.StartsWith("MODEL"))
                            {
                                // For "MDL:XP-970 Series" this gives "XP-970 Series".
                                mdl = s.Substring(s.IndexOf(":") + 1);
                                break;
                            }
                        }
                        result = mdl;
                    }
                    else
                    {
                        result = string.Empty;
                    }
                }
                else
                {
                    sysDescr = GetValue(OIDs.hrDeviceDescr_1);
                    result = TrimMIVOLIX(sysDescr);
                }

                // post processing.
                if (result.IsNotNullOrEmpty() && result.IndexOf(";") >= 0)
                {
                    var mdlelements = result.Split(';');
                    if (mdlelements.Length > 0)
                    {
                        result = mdlelements[0];
                    }
                }
            }
            catch
            {
                result = string.Empty;
            }

            return result;
        }

        /// <summary>
        /// Returns hrDeviceDescr up to the first ';', e.g. "X;Y" gives "X".
        /// </summary>
        private string GetModelNameForGenericPrinter1()
        {
            var result = string.Empty;
            try
            {
                result = GetValue(OIDs.hrDeviceDescr_1);
                if (string.IsNullOrEmpty(result))
                {
                    result = string.Empty;
                }
                else if (result.IndexOf(";") >= 0)
                {
                    var mdlelements = result.Split(';');
                    if (mdlelements.Length > 0)
                    {
                        result = mdlelements[0];
                    }
                }
            }
            catch
            {
                result = string.Empty;
            }
            return result;
        }

        /// <summary>
        /// Like the Mivolix parsing, but the fallback uses hrDeviceDescr without removing the maker
        /// word.
        /// </summary>
        private string GetModelNameForGenericPrinter2()
        {
            var result = string.Empty;
            string sysDescr = string.Empty;
            try
            {
                sysDescr = GetValue(OIDs.netPeripheral_1_1_7_0);
                if (!string.IsNullOrEmpty(sysDescr) && sysDescr.IndexOf("PRINTER") >= 0)
                {
                    // Some printers MIVOLIX/Samsung PrintXpert printers return manufacturer value like this: MFG:MIVOLIX;CMD:ESCPL2,BDC,D4,D4PX,ESCPR7,END4,GENEP9K1,DSCDECODE,DSCENCODE;MDL:XP-970 Series;CLS:PRINTER;DES:MIVOLIX XP-970 Series;CID:Mivolix Permission Class 3 Driver;FID:EXIF,WFX01;RID:10;VER:4.08.00;
                    // PRINTER PRD; MODEL:TASKalfa 306ci; FAX; FIN;
                    var split = sysDescr.ToString().Split(';');
                    if (split.Length > 0)
                    {
                        string mdl = string.Empty;
                        foreach (string s in split)
                        {
                            if (s.StartsWith("MDL") || s.StartsWith("MODEL"))
                            {
                                mdl = s.Substring(s.IndexOf(":") + 1);
                                break;
                            }
                        }
                        result = mdl;
                    }
                    else
                    {
                        result = string.Empty;
                    }
                }
                else
                {
                    result = GetValue(OIDs.hrDeviceDescr_1);
                    if (string.IsNullOrEmpty(result))
                    {
                        result = string.Empty;
                    }
                    else if (result.IndexOf(";") >= 0)
                    {
                        var mdlelements = result.Split(';');
                        if (mdlelements.Length > 0)
                        {
                            result = mdlelements[0];
                        }
                    }
                }

                // post-processing.
                if ((string.IsNullOrEmpty(result) && result.IndexOf(";") >= 0))
                {
                    var mdlelements = result.Split(';');
                    if (mdlelements.Length > 0)
                    {
                        result = mdlelements[0];
                    }
                }
            }
            catch
            {
                result = string.Empty;
            }
            return result;
        }

        /// <summary>
        /// Ricoh models are taken from sysName rather than from any description OID.
        /// </summary>
        private string GetModelNameForRicoh()
        {
            var result = string.Empty;
            try
            {
                result = GetValue(OIDs.sysName_0);
                if (string.IsNullOrEmpty(result))
                {
                    result = string.Empty;
                }
            }
            catch
            {
                result = string.Empty;
            }

            return result;
        }

        /// <summary>
        /// When hrDeviceDescr is only "printer", the whole sysDescr is the model. Otherwise the
        /// model is the longest prefix of hrDeviceDescr that sysDescr still contains, cut at ';'
        /// and trimmed.
        /// </summary>
        private string GetModelNameForFujiXerox()
        {
            var result = string.Empty;
            string deviceDescr = string.Empty;
            try
            {
                deviceDescr = GetValue(OIDs.hrDeviceDescr_1);
                if (deviceDescr.IsNotNullOrEmpty())
                {
                    string strSig = string.Empty;
                    // Fuji Xerox hrDeviceDescr might be FujiXerox or 'Fuji Xerox'. Get the model numbe by a diff method compared to other printers
                    string sysDescr = GetValue(OIDs.sysDescr_0);
                    if (deviceDescr.ToLowerInvariant() == "printer")
                    {
                        result = sysDescr;
                    }
                    else
                    {
                        // The full hrDeviceDescr is tried too, and one extra pass past its end
                        // always ends the match, so result is set even when every prefix matches.
                        for (int i = 0; i <= deviceDescr.Length + 1; i++) // First try and get the model without Fuji Xerox
                        {
                            string str = deviceDescr.Substring(0, Math.Min(i, deviceDescr.Length));
                            if (!string.IsNullOrEmpty(str)) // Stop getting back a blank line to compare
                            {
                                // Contains is case sensitive.
                                if (i <= deviceDescr.Length && sysDescr.Contains(str))
                                {
                                    strSig = str; // Carry forward the signature ie store output to re-search in next original string ie Apple version 2 4 5 
                                }
                                else // Done getting the printer model number.
                                {
                                    if (strSig.IndexOf(";") > 0) // ie strip out the IPSec if it exists.
                                    {
                                        result = strSig.Substring(0, strSig.IndexOf(";")).Trim();
                                        break;
                                    }
                                    else
                                    {
                                        result = strSig.Trim(); // Get the printer modle number
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
                result = string.Empty;
            }

            return result;
        }

        /// <summary>
        /// Uses the same longest-common-prefix rule as the Fuji Xerox path, minus the "printer"
        /// shortcut.
        /// </summary>
        private string GetModelNameForLexmark2()
        {
            var result = string.Empty;
            string deviceDescr = string.Empty;
            try
            {
                deviceDescr = GetValue(OIDs.hrDeviceDescr_1);
                if (deviceDescr.IsNotNullOrEmpty())
                {
                    // Turn into V15 as it worked fine.
                    string strSig = string.Empty;
                    string sysDescr = GetValue(OIDs.sysDescr_0); ;

                    for (int i = 0; i <= deviceDescr.Length + 1; i++)
                    {
                        string str = deviceDescr.Substring(0, Math.Min(i, deviceDescr.Length));
                        if (!string.IsNullOrEmpty(str)) // Stop getting back a blank line to compare
                        {
                            if (i <= deviceDescr.Length && sysDescr.Contains(str))
                            {
                                strSig = str; // Carry forward the signature ie store output to re-search in next original string ie Apple version 2 4 5 
                            }
                            else // Done getting the printer model number.
                            {
                                if (strSig.IndexOf(";") > 0) // ie strip out the IPSec if it exists.
                                {
                                    result = strSig.Substring(0, strSig.IndexOf(";")).Trim();
                                    break;
                                }
                                else
                                {
                                    result = strSig.Trim(); // Get the printer modle number
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
                result = string.Empty;
            }            

            return result;
        }

        private string GetModelNameForIBM()
        {
            return GetModelNameForLexmark2(); // Lexmark looks like these printer names to be spat out. IBM is assigned as a type but does it exist? Replicate Lexmark anyway as it stored IBMs old name
        }

        /// <summary>
        /// Keeps the words before the first word that contains '.'. E.g. "iR-ADV C5535 1.02 x"
        /// gives "iR-ADV C5535".
        /// </summary>
        private string GetModelNameForCanon()
        {
            // Return subset of string begore first period

            string str = GetModelNameForGenericPrinter1();
            if (string.IsNullOrEmpty(str))
            {
                return string.Empty;
            }

            string ret = string.Empty;
            string[] s = str.Split(' ');
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i].Contains("."))
                {
                    break;
                }
                ret += s[i] + " ";
            }

            return ret.Trim();
        }

        /// <summary>
        /// Exact match on the lower-cased name against the list, unlike the substring match used on
        /// ifDescr.
        /// </summary>
        private bool IsManufacturerKnown(string manufacturer)
        {
            if (string.IsNullOrEmpty(manufacturer))
            {
                return false;
            }

            bool ret = false;
            foreach (var s in m_PrinterManufacturersList)
            {
                if (manufacturer.ToLowerInvariant().Equals(s))
                {
                    ret = true;
                    break;
                }
            }
            return ret;
        }

        /// <summary>
        /// Drops the first word only when it contains "mivolix" in any case, e.g. "MIVOLIX
        /// SC-T5270" gives "SC-T5270". A string without a space is returned whole, even "Mivolix".
        /// </summary>
        private string TrimMIVOLIX(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                str = string.Empty;
            }
            else if (str.IndexOf(" ") >= 0)
            {
                var s = str.Split(' ');
                if (s[0].IndexOf("mivolix", StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    str = string.Join(" ", s, 1, s.Length - 1);
                }
                else
                {
                    str = string.Join(" ", s);
                }
            }
            return str;
        }

        private static String ToHexString(byte[] bytes)
        {
            // Three characters per byte minus the trailing separator: 6 bytes give 17 characters.
            // An empty array would give length -1 and throw.
            var chars = new char[bytes.Length * 3 - 1];
            for (var i = 0; i < bytes.Length; i++)
            {
                var b = bytes[i];
                chars[i * 3] = HexEncoding.HexDigits[b >> 4];
                chars[i * 3 + 1] = HexEncoding.HexDigits[b & 0xf];
                if (i * 3 + 2 < bytes.Length * 3 - 1)
                {
                    chars[i * 3 + 2] = ':';
                }
            }

            return new string(chars);
        }

        /// <summary>
        /// m_OidValueTable is null until CollectValues has run, so this throws if called before it.
        /// The public getters catch that and return empty.
        /// </summary>
        private string GetValue(string oid)
        {
            if (m_OidValueTable.ContainsKey(oid))
            {
                return m_OidValueTable[oid];
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Needs more than two words. Returns "one two" when both of the first two words are
        /// substrings of "fuji xerox", or the first word when it is fujixerox, xerox or fx;
        /// otherwise empty. For a ';' split, the fields are seldom substrings of "fuji xerox", so
        /// this mostly returns empty.
        /// </summary>
        private string GetManufacturerFujiXerox(string[] array)
        {
            // Take a Fuji Xerox/Xerox manufacturer and do a proper job at passing it on to the server as is.
            // Fuji Xerox printers return ' Fuji Xerox ' (Yes a Space in front of Fuji Xerox) as well as one that looks like Fuji Xerox 541 Port-I. Ie return rubbish (sometimes with a model cut off). 
            // And strip out the model number too (which it does).
            // Seems that 'Fuji Xerox 541 Port-I' and Apeos will return versions like Apeos 2018-TS1 1.010.6.0.9 (FC00-A3-1.14)

            var result = string.Empty;
            if (array == null)
            {
                return string.Empty;
            }

            array = array.SkipWhile(s => s.Length == 0).ToArray();

            if (array.Length <= 2)
            {
                return string.Empty;
            }

            var one = array[0];
            var two = array[1];
            // The check is substring-in-phrase; leading empty fields ("" from a leading space)
            // are skipped above.
            if ("fuji xerox".Contains(one.ToLowerInvariant()) && "fuji xerox".Contains(two.ToLowerInvariant()))
            {
                result = string.Format("{0} {1}", one, two);
            }
            else if ("fujixerox" == one.ToLowerInvariant())
            {
                result = one;
            }
            else if ("xerox" == one.ToLowerInvariant())
            {
                result = one;
            }
            else if ("fx" == one.ToLowerInvariant())
            {
                result = one;
            }

            return result;
        }
    }
}
