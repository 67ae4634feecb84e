/*
 * Works out a network printer's vendor name, model name and hardware address from SNMP values.
 * CollectValues must run first: it has TplSnmpGetterModel read its fixed OID list through the
 * client and stores the results in a table that GetValue reads. Before that, each lookup throws,
 * and the surrounding try/catch blocks turn each failure into an empty value. GetManufacturer
 * tries several cached values in turn to produce a vendor string, and GetModelName lowercases such
 * a string to choose one of the model readers. GetMacAddress queries the client directly instead
 * of the table.
 */
using ElnoVan.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace ElnoVan.Model
{
    public class SnmpCommunicationModel
    {
        /* ------------------------------------
         * class Models
         * ------------------------------------*/
        internal class Models
        {
            /// <summary>
            /// Vendor strings in lower case. Every comparison against them lowercases the SNMP text
            /// first, so a new entry must also be lower case to ever match.
            /// </summary>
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
            /// <summary>
            /// Returned as is when the device ID string, system description and device description
            /// are all empty; that path skips the fallback scan and ConvertManufacturerString.
            /// </summary>
            public const string UNKNOWN = "unknown";
            public const string FUJI_XEROX = "fuji xerox";
            public const string FUJIXEROX = "fujixerox";
            public const string FX = "fx";
            public const string IBM = "ibm";
        }

        /* ------------------------------------
      * class DisplayModels
         * ------------------------------------*/
        internal class DisplayModels
        {
            /// <summary>
            /// Substituted by ConvertManufacturerString for one vendor value. Lowercased, it
            /// matches no case in GetModelName and falls to default, which calls the same reader as
            /// the vendor value it replaced.
            /// </summary>
            public const string KONICAMINOLTA = "KONICA MINOLTA";
        }

        /// <summary>
        /// OID-to-value table, replaced on each CollectValues call and null before the first one.
        /// GetManufacturer and every model reader read it through GetValue.
        /// </summary>
        private Dictionary<string, string> m_OidValueTable;

        private Type m_PrinterManufacturers = typeof(Manufacturers);
        /// <summary>
        /// Vendor names scanned in this order by IsManufacturerKnown and by the substring fallback
        /// in GetManufacturer. In the fallback the first entry contained in the text wins, so text
        /// containing a longer entry resolves to any earlier, shorter entry found inside it.
        /// </summary>
        List<String> m_PrinterManufacturersList = new List<String>() { 
            Models.BROTHER, 
            Models.CANON, 
            Models.DELL, 
            Models.MIVOLIX, 
            Models.HP, 
            Models.HEWLETTPACKARD, 
            Models.KYOCERA, 
            Models.LEXMARK, 
            Models.MINOLTA, 
            Models.MINOLTAQMS, 
            Models.KONICA, 
            Models.OKIUK, 
            Models.OKI, 
            Models.RICOH, 
            Models.SAMSUNG,
            Models.FUJI_XEROX,
            Models.FUJIXEROX,
            Models.XEROX,
            Models.FX
        };

        public SnmpCommunicationModel()
        { 
        }

        /// <summary>
        /// Blocks while TplSnmpGetterModel.Execute reads every OID in its list in parallel, then
        /// swaps in a new table built from those results. Calling it again refreshes all cached
        /// values at once.
        /// </summary>
        public void CollectValues(SnmpClientVersion2 snmpClient)
        { 
            TplSnmpGetterModel snmpGetterModel = new TplSnmpGetterModel(snmpClient);
            snmpGetterModel.Execute();
            m_OidValueTable = snmpGetterModel.OidValueDict;
        }                

        /// <summary>
        /// Tries the sources in a fixed order: first the semicolon-separated device ID string
        /// containing "PRINTER", then the first word of the system description, then the device
        /// description, which is only checked for "mivolix". Returns "unknown" only when the device
        /// description is empty too.
        /// </summary>
        public string GetManufacturer()
        {
            string manufacturer = string.Empty;
            string retVal = string.Empty;

            try
            {
                // Each source is read in its own try/catch, so a failing lookup counts as empty
                // and control moves on to the next source.
                manufacturer = this.GetValue("1.3.6.1.4.1.11.2.3.9.1.1.7.0");
            }
            catch
            {
                manufacturer = string.Empty;
            }

            // IndexOf(string) is case-sensitive here, so only upper-case PRINTER selects the
            // device ID path. Example: "MFG:Abc;MDL:X1;CLS:PRINTER" splits into three fields,
            // GetManufacturerFujiXerox finds no vendor in them, and the text after the first
            // field's ':' gives "Abc".
            if (!string.IsNullOrEmpty(manufacturer) && manufacturer.IndexOf("PRINTER") >= 0)
            {
                string[] strList = manufacturer.ToString().Split(new char[] { ';' });

                string tempRetVal = GetManufacturerFujiXerox(strList);

                if (string.IsNullOrEmpty(tempRetVal))
                {
                    if (strList.Length != 0)
                    {
                        // Without a ':' in the first field, IndexOf gives -1, so the whole field
                        // is kept.
                        retVal = strList[0].Substring(strList[0].IndexOf(":") + 1);
                    }
                }
                else
                {
                    retVal = tempRetVal;
                }
            }
            else
            {
                // The system description is read only when the device ID string is empty or lacks
                // PRINTER.
                try
                {
                    manufacturer = this.GetValue("1.3.6.1.2.1.1.1.0");
                }
                catch
                {
                    manufacturer = string.Empty;
                }

                if (!string.IsNullOrEmpty(manufacturer))
                {
                    // Splitting on single spaces keeps empty tokens. A description starting with a
                    // space therefore gives an empty first word, retVal stays empty and the
                    // fallback scan below decides.
                    string[] strList = manufacturer.ToString().Split(new char[] { ' ' });

                    string tempRetVal = GetManufacturerFujiXerox(strList);

                    if (string.IsNullOrEmpty(tempRetVal))
                    {
                        if (strList.Length != 0)
                        {
                            // First word only; for example, "Abc Laser 500" gives "Abc".
                            retVal = strList[0];
                        }
                    }
                    else
                    {
                        retVal = tempRetVal;
                    }
                }
                else
                {
                    try
                    {
                        // Reached only when the system description is empty as well.
                        manufacturer = this.GetValue("1.3.6.1.2.1.25.3.2.1.3.1");
                    }
                    catch
                    {
                        manufacturer = string.Empty;
                    }

                    if (!string.IsNullOrEmpty(manufacturer))
                    {
                        // Only this literal gives a name from the device description; any other
                        // text leaves retVal empty for the fallback scan below.
                        if (manufacturer.IndexOf("mivolix", System.StringComparison.OrdinalIgnoreCase) >= 0)
                        {
                            // The upper-case form still reaches its case in GetModelName, which
                            // lowercases its input.
                            retVal = Models.MIVOLIX.ToUpper();
                        }
                    }
                    else
                    {
                        retVal = Models.UNKNOWN;
                        return retVal;
                    }
                }
            }

            // Runs whenever the name so far is not exactly a list entry, ignoring case, and also
            // when it is empty. If the text read here contains no entry, retVal keeps the name
            // found above.
            if (!this.IsManufacturerKnown(retVal))
            {
                try
                {
                    manufacturer = this.GetValue("1.3.6.1.2.1.2.2.1.2.1");
                }
                catch
                {
                    manufacturer = string.Empty;
                }

                if (!string.IsNullOrEmpty(manufacturer))
                {
                    // This loop checks is the string from SNMP contains the name of a known printer manufacturer
                    // It is a way to make TPL more robust. Query has to be changed in case a new OID is found
                    foreach (var knownPrinterManufacturer in m_PrinterManufacturersList)
                    {
                        // A match replaces retVal with the lower-case entry itself rather than the
                        // device's spelling.
                        if (manufacturer.ToLowerInvariant().Contains(knownPrinterManufacturer))
                        {
                            retVal = knownPrinterManufacturer;
                            break;
                        }
                    }
                }
            }

            // Names taken from the device keep their original casing; ConvertManufacturerString
            // rewrites only one value.
            return ConvertManufacturerString(retVal);            
        }
        
        /// <summary>
        /// Turns one vendor value into the display constant and returns every other input
        /// unchanged, in its original casing; the cases after the first leave retVal as it was.
        /// Null or empty yields an empty string.
        /// </summary>
        private string ConvertManufacturerString(string manufacturer)
        { 
            if(string.IsNullOrEmpty(manufacturer))
                return string.Empty;

            string retVal = manufacturer;
            switch (manufacturer.ToLower())
            { 
                case Models.KONICA:
                    retVal = SnmpCommunicationModel.DisplayModels.KONICAMINOLTA;
                    break;

                case Models.SAMSUNG:
                case Models.MIVOLIX:
                case Models.CANON:
                case Models.BROTHER:
                case Models.RICOH:
                case Models.KYOCERA:
                case Models.LEXMARK:
                case Models.MINOLTA:
                case Models.MINOLTAQMS:
                case Models.OKI:
                case Models.OKIUK:
                case Models.DELL:
                case Models.IBM:
                case Models.HP:
                case Models.FX:
                case Models.FUJI_XEROX:
                case Models.FUJIXEROX:
                case Models.HEWLETTPACKARD:
                case Models.XEROX:
                    break;
            }

            return retVal;
        }

        /// <summary>
        /// Selects a model reader by the lowercased vendor string; any value without its own case,
        /// such as a name outside the vendor constants, uses the device-description reader in
        /// default. Each reader catches its own failures, so missing values give an empty string
        /// instead of an exception. Null or empty input returns an empty string without reading
        /// anything.
        /// </summary>
        public string GetModelName(string manufacturer)
        {
            if (string.IsNullOrEmpty(manufacturer))
                return string.Empty;

            string modelName = string.Empty;
            switch (manufacturer.ToLower())
            {
                case Models.MIVOLIX:
                    modelName = this.GetModelNameForMivolix();
                    break;

                case Models.CANON:
                    modelName = this.GetModelNameForCanon();
                    break;

                case Models.BROTHER:
                case Models.KYOCERA:
                case Models.MINOLTA:
                case Models.DELL:
                case Models.MINOLTAQMS:
                case Models.KONICA:
                case Models.OKIUK:
                case Models.OKI:
                    modelName = this.GetModelNameForGenericPrinter1();
                    break;
                case Models.SAMSUNG:
                case Models.HP:
                case Models.HEWLETTPACKARD:
                    modelName = this.GetModelNameForGenericPrinter2();
                    break;

                case Models.LEXMARK:
                    modelName = this.GetModelNameForLexmark2();
                    break;

                case Models.RICOH:
                    modelName = this.GetModelNameForRicoh();
                    break;
                case Models.FUJI_XEROX:
                case Models.FUJIXEROX:
                    modelName = this.GetModelNameForFujiXerox();
                    break;
                case Models.XEROX:
                case Models.FX:
                    modelName = this.GetModelNameForGenericPrinter1();
                    break;
                case Models.IBM:
                    modelName = this.GetModelNameForIBM();
                    break;
                default:
                    modelName = this.GetModelNameForGenericPrinter1();
                    break;
            }

            return modelName;
        }

        /// <summary>
        /// Walks the children under the given OID prefix through the client, not the cached table,
        /// so it does not need CollectValues first. It stops at the first value that decodes to
        /// exactly six bytes that are not all zero, or when the client leaves the instance ID
        /// empty; any exception gives an empty string.
        /// </summary>
        public string GetMacAddress(SnmpClientVersion2 snmpClient)
        {
            Argument.CheckIfNull(snmpClient, "snmpClient");
            string retVal = string.Empty;
            try
            {
                // instanceId starts empty and is passed by ref on every call; its value after the
                // call decides whether the walk ends.
                string instanceId = string.Empty;
                string mibName = string.Empty;

                do
                {
                    // The value is requested as a hex string so that HexEncoding.GetBytes can
                    // decode it below.
                    mibName = snmpClient.GetNextChildValue("1.3.6.1.2.1.2.2.1.6.", ref instanceId, SnmpGetValueType.HexString);

                    // Exit loop, because instanceId got null
                    if (string.IsNullOrEmpty(instanceId))
                    {
                        // retVal is still empty here, so an empty instance ID ends the walk with
                        // an empty result.
                        break;
                    }                    
                    
                    if (Argument.IsNotNullOrEmpty(mibName))
                    {
                        // Values shorter than six hex characters are dropped before decoding.
                        if (Argument.IsNullOrEmpty(mibName) || mibName.Length < 6)
                        {
                            mibName = string.Empty;
                        }

                        byte[] bytes = new byte[0];
                        if (Argument.IsNotNullOrEmpty(mibName))
                        {
                            // Convert the string into a byte array
                            bytes = HexEncoding.GetBytes(mibName);

                            // Only a six-byte result is formatted; for example, bytes 00 11 22 33
                            // 44 55 give "00:11:22:33:44:55". Any other length leaves retVal
                            // empty, and the loop asks for the next child.
                            if (bytes.Length == 6)
                                retVal = ToHexString(bytes);
                        }

                        // An all-zero address is discarded so the loop keeps looking at later
                        // children.
                        if (retVal.Equals("00:00:00:00:00:00"))
                        {
                            retVal = string.Empty;
                        }
                    }                    
                }while (string.IsNullOrEmpty(retVal));
            }
            catch
            {                
                retVal = string.Empty;
            }

            return retVal;
        }

        /// <summary>
        /// Takes the model from the MDL or MODEL field of the device ID string. Without one, it
        /// uses the device description with its leading "mivolix" word removed, then cuts the
        /// result at the first ';'.
        /// </summary>
        private string GetModelNameForMivolix()
        {
            string retVal = string.Empty;
            string modelName = string.Empty;
            try
            {
                modelName = this.GetValue("1.3.6.1.4.1.11.2.3.9.1.1.7.0");
                if (!string.IsNullOrEmpty(modelName) && modelName.IndexOf("PRINTER") >= 0)
                {
                    string[] strList = modelName.ToString().Split(new char[] { ';' });

                    if (strList.Length != 0)
                    {
                        string tempStr = string.Empty;
                        foreach (string str in strList)
                        {
                            // StartsWith is case-sensitive, and the first field starting with MDL
                            // or MODEL wins; for example, "MFG:Abc;MDL:X1 Pro;CLS:PRINTER" gives
                            // "X1 Pro". With no such field the result stays empty and the device
                            // description is not tried.
                            if (str.StartsWith("MDL") || str.StartsWith("MODEL"))
                            {
                                tempStr = str.Substring(str.IndexOf(":") + 1);
                                break;
                            }
                        }

                        retVal = tempStr;
                    }
                    else
                    {
                        retVal = string.Empty;
                    }

                }
                else
                {
                    modelName = this.GetValue("1.3.6.1.2.1.25.3.2.1.3.1");
                    retVal = TrimMIVOLIX(modelName);
                }

                if (!string.IsNullOrEmpty(retVal) && retVal.IndexOf(";") >= 0)
                {
                    // Split using ';'
                    string[] strList = retVal.Split(new char[] { ';' });
                    if (strList.Length != 0)
                    {
                        retVal = strList[0];
                    }
                }

            }
            catch
            {
                retVal = string.Empty;
            }

            return retVal;
        }

        /// <summary>
        /// Prefers the cached value of 1.3.6.1.2.1.1.5.0. Only when that is empty does it use the
        /// MDL or MODEL field of the device ID string, or the device description when that string
        /// lacks PRINTER; the chosen text is then cut at its first ';'.
        /// </summary>
        private string GetModelNameForRicohAndFujiXerox()
        {
            string retVal = string.Empty;
            string tempStr = string.Empty;
            string manufacturerString;

            try
            {
                manufacturerString = this.GetValue("1.3.6.1.2.1.1.5.0");
                if (!string.IsNullOrEmpty(manufacturerString))
                {
                    retVal = manufacturerString;
                }

                if (string.IsNullOrEmpty(retVal))
                {
                    manufacturerString = this.GetValue("1.3.6.1.4.1.11.2.3.9.1.1.7.0");
                    // A device ID string with PRINTER but no MDL or MODEL field yields an empty
                    // name, and the device description is not consulted.
                    if (!string.IsNullOrEmpty(manufacturerString) && manufacturerString.IndexOf("PRINTER") >= 0)
                    {
                        string[] strList = manufacturerString.ToString().Split(new char[] { ';' });

                        if (strList.Length != 0)
                        {
                            foreach (string str in strList)
                            {
                                if (str.StartsWith("MDL") || str.StartsWith("MODEL"))
                                {
                                    tempStr = str.Substring(str.IndexOf(":") + 1);
                                    break;
                                }
                            }

                            retVal = tempStr;
                        }
                        else
                        {
                            retVal = string.Empty;
                        }

                    }
                    else
                    {
                        manufacturerString = this.GetValue("1.3.6.1.2.1.25.3.2.1.3.1");
                        retVal = manufacturerString;
                    }
                }

                if (!string.IsNullOrEmpty(retVal) && retVal.IndexOf(";") >= 0)
                {
                    // Split using ';'
                    string[] strList = retVal.Split(new char[] { ';' });
                    if (strList.Length != 0)
                    {
                        retVal = strList[0];
                    }
                }

            }
            catch
            {
                retVal = string.Empty;
            }

            return retVal;
        }

        /// <summary>
        /// Follows the same steps as the previous reader without its first lookup: the MDL or MODEL
        /// field of the device ID string, else the whole device description, cut at the first ';'.
        /// </summary>
        private string GetModelNameForGeneralPrinter()
        {
            string retVal = string.Empty;
            string tempStr = string.Empty;
            string manufacturerString;
            try
            {
                manufacturerString = this.GetValue("1.3.6.1.4.1.11.2.3.9.1.1.7.0");
                if (!string.IsNullOrEmpty(manufacturerString) && manufacturerString.IndexOf("PRINTER") >= 0)
                {
                    string[] strList = manufacturerString.ToString().Split(new char[] { ';' });

                    if (strList.Length != 0)
                    {
                        foreach (string str in strList)
                        {
                            if (str.StartsWith("MDL") || str.StartsWith("MODEL"))
                            {
                                tempStr = str.Substring(str.IndexOf(":") + 1);
                                break;
                            }
                        }

                        retVal = tempStr;
                    }
                    else
                    {
                        retVal = string.Empty;
                    }

                }
                else
                {
                    manufacturerString = this.GetValue("1.3.6.1.2.1.25.3.2.1.3.1");
                    retVal = manufacturerString;
                }

                if (!string.IsNullOrEmpty(retVal) && retVal.IndexOf(";") >= 0)
                {
                    // Split using ';'
                    string[] strList = retVal.Split(new char[] { ';' });
                    if (strList.Length != 0)
                    {
                        retVal = strList[0];
                    }
                }

            }
            catch
            {
                retVal = string.Empty;
            }

            return retVal;
        }

        /// <summary>
        /// Reads the device description and keeps the text before its first ';'; for example, "X1
        /// Pro;v2" gives "X1 Pro". The default case of GetModelName and GetModelNameForCanon both
        /// start from this result.
        /// </summary>
        private string GetModelNameForGenericPrinter1()
        {
            string retVal = string.Empty;

            try
            {
                retVal = this.GetValue("1.3.6.1.2.1.25.3.2.1.3.1");
                // A missing entry or a stored null comes back as an empty string.
                if (string.IsNullOrEmpty(retVal))
                {
                    retVal = string.Empty;
                }
                else
                {
                    if (retVal.IndexOf(";") >= 0)
                    {
                        // Split using ';'
                        string[] strList = retVal.Split(new char[] { ';' });
                        if (strList.Length != 0)
                        {
                            retVal = strList[0];
                        }
                    }
                }

            }
            catch
            {
                retVal = string.Empty;
            }

            return retVal;
        }

        /// <summary>
        /// Prefers the MDL or MODEL field of the device ID string when that string contains
        /// PRINTER, otherwise the device description cut at its first ';'. A field taken from the
        /// device ID string needs no cut, since splitting on ';' already removed every ';'.
        /// </summary>
        private string GetModelNameForGenericPrinter2()
        {
            string retVal = string.Empty;
            string tempStr = string.Empty;
            string manufacturerString;
            try
            {
                manufacturerString = this.GetValue("1.3.6.1.4.1.11.2.3.9.1.1.7.0");
                if (!string.IsNullOrEmpty(manufacturerString) && manufacturerString.IndexOf("PRINTER") >= 0)
                {
                    string[] strList = manufacturerString.ToString().Split(new char[] { ';' });

                    if (strList.Length != 0)
                    {
                        string tempModelName = string.Empty;
                        foreach (string str in strList)
                        {
                            if (str.StartsWith("MDL") || str.StartsWith("MODEL"))
                            {
                                tempModelName = str.Substring(str.IndexOf(":") + 1);
                                break;
                            }
                        }

                        retVal = tempModelName;
                    }
                    else
                    {
                        retVal = string.Empty;
                    }
                }
                else
                {
                    retVal = this.GetValue("1.3.6.1.2.1.25.3.2.1.3.1");
                    if (string.IsNullOrEmpty(retVal))
                    {
                        retVal = string.Empty;
                    }
                    else
                    {
                        if (retVal.IndexOf(";") >= 0)
                        {
                            // Split using ';'
                            string[] strList = retVal.Split(new char[] { ';' });
                            if (strList.Length != 0)
                            {
                                retVal = strList[0];
                            }
                        }
                    }
                }


                if (string.IsNullOrEmpty(retVal) && retVal.IndexOf(";") >= 0)
                {
                    // Split using ';'
                    string[] strList = retVal.Split(new char[] { ';' });
                    if (strList.Length != 0)
                    {
                        retVal = strList[0];
                    }
                }

            }
            catch
            {
                retVal = string.Empty;
            }

            return retVal;
        }

        /// <summary>
        /// Returns the cached value for its own OID unchanged, or an empty string when the value is
        /// missing or null; no ';' cut is applied.
        /// </summary>
        private string GetModelNameForLexmark()
        {
            string retVal = string.Empty;

            try
            {
                retVal = this.GetValue("1.3.6.1.4.1.641.2.1.2.1.2.1");
                if (string.IsNullOrEmpty(retVal))
                {
                    retVal = string.Empty;
                }
            }
            catch
            {
                retVal = string.Empty;
            }

            return retVal;
        }

        /// <summary>
        /// Returns the cached value of 1.3.6.1.2.1.1.5.0 unchanged, or an empty string when it is
        /// missing or null, with no ';' cut.
        /// </summary>
        private string GetModelNameForRicoh()
        {
            string retVal = string.Empty;

            try
            {
                retVal = this.GetValue("1.3.6.1.2.1.1.5.0");
                if (string.IsNullOrEmpty(retVal))
                {
                    retVal = string.Empty;
                }
            }
            catch
            {
                retVal = string.Empty;
            }

            return retVal;
        }

        /// <summary>
        /// Finds the longest leading part of the device description that also appears in the system
        /// description. Example: device description "Abc 500;F" against system description "Co Abc
        /// 500 v1" grows the prefix until "Abc 500;" is not found, giving "Abc 500". A device
        /// description equal to "printer" in any case returns the system description whole, and an
        /// empty one returns empty.
        /// </summary>
        private string GetModelNameForFujiXerox()
        {
            string retVal = string.Empty;
            string modelName = string.Empty;
            string systemDescr = string.Empty;
            try
            {
                modelName = this.GetValue("1.3.6.1.2.1.25.3.2.1.3.1");
                if (!string.IsNullOrEmpty(modelName))
                {
                    string tempStr = string.Empty;

                    systemDescr = this.GetValue("1.3.6.1.2.1.1.1.0");

                    if (modelName.ToLowerInvariant() == "printer")
                    {
                        retVal = systemDescr;
                    }
                    else
                    {
                        // The whole device description is tried too, and one extra pass past its
                        // end always ends the match, so the result is set even when every part is
                        // found in the system description.
                        for (int i = 0; i <= modelName.Length + 1; i++)
                        {
                            // Math.Min keeps Substring in range on the extra passes; i = 0 gives
                            // an empty part, which is skipped.
                            string modelNamePart = modelName.Substring(0, Math.Min(i, modelName.Length));
                            if (!string.IsNullOrEmpty(modelNamePart))
                            {
                                // Contains is ordinal and case-sensitive. If not even the first
                                // character is in the system description, tempStr is still empty
                                // and so is the result.
                                if (i <= modelName.Length && systemDescr.Contains(modelNamePart))
                                {
                                    tempStr = modelNamePart;
                                }
                                else
                                {
                                    // A ';' after the first character cuts the match there, so a
                                    // fully found "A1;B" gives "A1"; a ';' at index 0 is kept.
                                    if (tempStr.IndexOf(";") > 0)
                                    {
                                        retVal = tempStr.Substring(0, tempStr.IndexOf(";")).Trim();
                                    }
                                    else
                                    {
                                        retVal = tempStr.Trim();
                                    }
                                    break;
                                }
                            }
                        }

                    }

                }
            }
            catch
            {
                retVal = string.Empty;
            }

            return retVal;
        }

        /// <summary>
        /// Uses the same longest-prefix match as GetModelNameForFujiXerox, but without the
        /// "printer" case. Example: device description "X1 Pro" against "Co X1 v2" matches up to
        /// "X1 " and trims it to "X1".
        /// </summary>
        private string GetModelNameForLexmark2()
        {
            string retVal = string.Empty;
            string modelName = string.Empty;
            string systemDescr = string.Empty;
            try
            {
                modelName = this.GetValue("1.3.6.1.2.1.25.3.2.1.3.1");
                if (!string.IsNullOrEmpty(modelName))
                {
                    string tempStr = string.Empty;

                    systemDescr = this.GetValue("1.3.6.1.2.1.1.1.0");
                    for (int i = 0; i <= modelName.Length + 1; i++)
                    {
                        string modelNamePart = modelName.Substring(0, Math.Min(i, modelName.Length));
                        if (!string.IsNullOrEmpty(modelNamePart))
                        {
                            // As in the previous reader, a first character missing from the system
                            // description leaves tempStr empty, so the result is empty.
                            if (i <= modelName.Length && systemDescr.Contains(modelNamePart))
                            {
                                tempStr = modelNamePart;
                            }
                            else
                            {
                                if (tempStr.IndexOf(";") > 0)
                                {
                                    retVal = tempStr.Substring(0, tempStr.IndexOf(";")).Trim();
                                }
                                else
                                {
                                    retVal = tempStr.Trim();
                                }
                                break;
                            }
                        }
                    }

                }
            }
            catch
            {
                retVal = string.Empty;
            }

            return retVal;
        }

        /// <summary>
        /// Shares the longest-prefix match of GetModelNameForLexmark2.
        /// </summary>
        private string GetModelNameForIBM()
        {
            return GetModelNameForLexmark2();
        }

        /// <summary>
        /// Keeps the words of the device-description model that come before the first word
        /// containing '.'; for example, "Abc 500 v1.2 PCL" gives "Abc 500". If the first word
        /// already has a '.', the result is empty.
        /// </summary>
        private string GetModelNameForCanon()
        {
            string retVal = GetModelNameForGenericPrinter1();

            if (string.IsNullOrEmpty(retVal))
            {
                return string.Empty;
            }

            string modelName = string.Empty;
            // Splitting on single spaces keeps empty words from doubled spaces; they are rebuilt
            // as extra spaces, and only the outer ones are trimmed.
            String[] splits = retVal.Split(' ');
            for (int i = 0; i < splits.Length; i++)
            {
                if (splits[i].Contains("."))
                    break;

                modelName = modelName + splits[i] + " ";
            }

            return modelName.Trim();
        }           

        
        /// <summary>
        /// Exact match after lowercasing the input; because every entry is lower case, this ignores
        /// case. Extra words around an entry do not count. Null or empty returns false, which in
        /// GetManufacturer sends control to the substring scan.
        /// </summary>
        private bool IsManufacturerKnown(string manufacturer)
        {
            if (string.IsNullOrEmpty(manufacturer))
            {
                return false;
            }

            bool retVal = false;
            foreach (var knownPrinterManufacturer in m_PrinterManufacturersList)
            {
                if (manufacturer.ToLowerInvariant().Equals(knownPrinterManufacturer))
                {
                    retVal = true;
                    break;
                }
            }

            return retVal;
        }

        /// <summary>
        /// Drops the first space-separated word when it contains "mivolix" in any case. For example
        /// "Mivolix X100 Series" gives "X100 Series". Text with no space is returned unchanged.
        /// </summary>
        private string TrimMIVOLIX(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                // Null becomes an empty string.
                str = string.Empty;
            }
            else if (str.IndexOf(" ") >= 0)
            {
                // Split using ' '
                string[] strList = str.Split(new char[] { ' ' });
                if (strList[0].IndexOf("mivolix", System.StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    // Only the first token is dropped, so a doubled space after it leaves a
                    // leading space in the result.
                    str = string.Join(" ", strList, 1, strList.Length - 1);
                }
                else
                {
                    // Splitting and rejoining on one space returns the text unchanged, doubled
                    // spaces included.
                    str = string.Join(" ", strList);
                }
            }

            return str;
        }

        /// <summary>
        /// Writes two digits per byte from HexEncoding.HexDigits, high nibble first, with ':'
        /// between bytes. Six bytes need 6*3-1 = 17 characters; for byte 0x1A, num &gt;&gt; 4 is 1
        /// and num &amp; 15 is 10. At least one byte is required, since an empty array would make
        /// the length negative.
        /// </summary>
        private static string ToHexString(byte[] bytes)
        {
            char[] chars = new char[bytes.Length * 3 - 1];

            for (int index = 0; index < bytes.Length; ++index)
            {
                int num = (int)bytes[index];
                chars[index * 3] = HexEncoding.HexDigits[num >> 4];
                chars[index * 3 + 1] = HexEncoding.HexDigits[num & 15];
                // For the last byte, index*3+2 equals the buffer length (5*3+2 = 17 for six
                // bytes), so no trailing ':' is written.
                if (index * 3 + 2 < bytes.Length * 3 - 1)
                    chars[index * 3 + 2] = ':';
            }
            return new string(chars);
        }

        /// <summary>
        /// Looks up a value cached by CollectValues; an OID outside the fetched set gives an empty
        /// string. Before the first CollectValues the table is null, so this throws, and callers'
        /// try/catch blocks turn that into an empty value.
        /// </summary>
        private string GetValue(string oid)
        {
            if (m_OidValueTable.ContainsKey(oid))
            {
                return m_OidValueTable[oid];
            }

            return string.Empty;
        }

        /// <summary>
        /// Returns a vendor name only when the tokens start with one, and an empty string
        /// otherwise, which sends callers to their own first-token rule. The result keeps the
        /// device's casing.
        /// </summary>
        private string GetManufacturerFujiXerox(string[] array)
        {
            string retVal = string.Empty;

            if (array == null)
            {
                return string.Empty;
            }

            // Leading empty tokens (from a leading space, as Fuji Xerox devices send) are skipped.
            array = array.SkipWhile(s => s.Length == 0).ToArray();

            // At least three tokens must remain after the leading empty ones are dropped, so a
            // one- or two-word description never matches here.
            if(array.Length <= 2)
            {
                return string.Empty;
            }

            string first = array[0];
            string second = array[1];

            // The constant is tested for containing each lowercased token, not the reverse, so two
            // tokens that are its two words come back joined by one space. The other checks need
            // the first token to equal a one-word constant exactly.
            if (Models.FUJI_XEROX.Contains(first.ToLowerInvariant()) && Models.FUJI_XEROX.Contains(second.ToLowerInvariant()))
            {
                retVal = $"{first} {second}";
            }
            else if (Models.FUJIXEROX == first.ToLowerInvariant())
            {
                retVal = first;
            }
            else if (Models.XEROX == first.ToLowerInvariant())
            {
                retVal = first;
            }
            else if (Models.FX == first.ToLowerInvariant())
            {
                retVal = first;
            }

            return retVal;
        }

        private enum Manufacturers
        {
            brother = 0,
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
    }
}
