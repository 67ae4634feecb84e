/*
 * Turns setting-template XML and device-list or apply-log XML into display and log data.
 * ConfigAnalyzeTemplate walks the top-level Item elements of a template and fills a
 * ConfigTemplateData: it masks password-like values, turns bit fields and enumeration codes into
 * resource strings, and records warnings and the preset kind. ValidateTemplateData decodes a
 * template according to its format through EDAComClient and checks the namespace of its root
 * element. CreateApplyDeviceXml writes the ApplyDevices layout that ConfigAnalyzeDeviceLog reads
 * back. MakeIdHashTable numbers the submitted template items, and ConfigAnalyzeLogDetail uses that
 * table to place per-item apply results.
 */
using ElnoVan.Common;
using ElnoVan.Data;
using ElnoVan.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;

namespace ElnoVan.ViewModel
{
    /// <summary>
    /// 設定テンプレートXMLデータ分析クラス
    /// </summary>
    public class ConfigDataAnalyzer
    {
        /// <summary>
        /// ValidateTemplateData accepts a template only when the xmlns attribute of its root
        /// element starts with this prefix, so any namespace that extends it is also accepted.
        /// </summary>
        public const string XML_NAME_SPACE_TEMPLATE = @"http://www.mivolix.com/MivolixDeviceAdmin/Template/";
        public const string XML_CONFIG_ROOT_NAME = "SettingTemplate";

        #region XML_ID

        /// <summary>
        /// The item with this ID is not shown as a row. Its value is parsed into ctData.LastUpdate,
        /// and parsing then moves on to the next item.
        /// </summary>
        private const String XML_LASTMODIFY_OWN_ID = "ATI00040000";   // 最終更新時刻 部品ID
        /// <summary>
        /// Together with the manual value below, this raises a warning only when the IP setting
        /// method equals XML_IPADDRESS_SET_MANUAL_VALUE. The string equals
        /// XML_TCPIPBASIC_IPADDRESS, so the warning path comes from that case in
        /// GetTemplateSettingTreeItem.
        /// </summary>
        private const String XML_IPADDRESS_SET_METHOD_ID = "BIP01010000"; // IPアドレス設定方法
        private const String XML_IPADDRESS_SET_MANUAL_VALUE = "5"; //IPアドレス 手動設定
        private const string XML_ERS_AGENT_ID = "JES01010000"; 
        private const string XML_ERS_AGENT_ENABLE_VALUE = "1";
        private const string XML_AUTO_FW_UPDATE_ID = "FDS10010000";
        private const string XML_AUTO_FW_UPDATE_ENABLE_VALUE = "1";
        private const string XML_AUTO_SCAN_TO_CLOUD_ID = "CCS06990000";
        private const string XML_AUTO_SCAN_TO_CLOUD_ENABLE_VALUE = "1";
        private const string XML_AUTO_FAX_TO_CLOUD_ID = "EFS09990000";
        private const string XML_AUTO_FAX_TO_CLOUD_ENABLE_VALUE = "1";
        private const string XML_LICENSE_AUTH_GROUPPRINT_ID = "GAS15010000";
        private const string XML_LICENSE_AUTH_REDERASER_ID = "GAS15020000";
        private const string XML_LICENSE_AUTH_OCR_ID = "GAS15030000";
        private const string XML_LICENSE_AUTH_IPFAX_ID = "GAS15040000";
        /// <summary>
        /// Its value is a decimal bit field decoded by convertTimerValueToDayWeek.
        /// </summary>
        private const string XML_TIMER_DAY_OF_THE_WEEK_ID = "FDS05120000"; // タイマー設定の曜日
        /// <summary>
        /// Both this ID and the next are decoded by convertTimerValueToDayWeekStartFromSun, which
        /// uses a day list rotated by one position.
        /// </summary>
        private const string XML_ERS_SEND_DAY_OF_THE_WEEK_ID = "JES01050000"; // ERS 送信スケジュール設定の曜日
        private const string XML_AFW_SEND_DAY_OF_THE_WEEK_ID = "FDS10020000"; // 自動FW更新の情報取得タイミングの曜日
        /// <summary>
        /// The display value of this item is replaced by Resources.GENERAL_DISABLE when the enable
        /// item below was read earlier in document order with a value other than "1".
        /// </summary>
        private const string XML_LABEL_FONTSUBST_LIST_ID = "DLR05000000";
        private const string XML_LABEL_FONTSUBST_ENABLE_ID = "DLR05100000";
        private const string XML_LABEL_FONTSUBST_ENABLE_VALUE = "1";
		/// <summary>
		/// For this ID and the next, the display text depends only on whether the value is empty
		/// and the item has child nodes. The raw value is never shown.
		/// </summary>
		private const string XML_OP_AUTHSYSTEM_ICON_PS_ID = "HOP02210000";  //印刷可能条件（プリンタアイコン）
        private const string XML_OP_AUTHSYSTEM_ICON_SS_ID = "HOP02310000";  //印刷可能条件（スキャナアイコン）

		//Id for Comman device names
        private const string XML_MANAGEMENT_CMNDEVICENAME = "BNW01010000";
		private const string XML_TCPIPBASIC_IPADDRESS = "BIP01010000";
		private const string XML_DNS_HOST = "BIP03040000";
		private const string XML_BONJOUR_NAME = "BIP06020000";
		private const string XML_BONJOUR_SERVICENAME = "BIP06030000";
		private const string XML_UPNP_DEVICENAME = "BIP07020000";
		private const string XML_WSD_DEVICENAME = "BIP11020000";
		private const string XML_MSNET_HOST = "BMN01020000";


        /// <summary>
        /// Both LDAP function-control IDs hold a bit field decoded by
        /// convertValueToLDAPFuncCtrlFlag.
        /// </summary>
        private const string XML_ADMIN_AFS_AS_LDAPFUNCCTRLFLAG = "GLA02070000"; // 利用可能機能

        private const string XML_ADMIN_LA_LDAPFUNCCTRLFLAG = "HLA01070000"; // 利用可能機能

        /// <summary>
        /// Value "1" is shown as sleep mode. Any other value is shown as a timer after integer
        /// division by 10.
        /// </summary>
        private const string XML_PRINT_LABEL_BASIC_PLATENFANSAVESETTING = "DLS01280000";

        public const string USB_MAC_PREFIX = "USB_MAC_";
        public const string USB_SN_PREFIX = "USB_SN_";

        /// <summary>
        /// Items count as template settings only when they are direct children of an element with
        /// this name. Nested Item elements inside tables are skipped by the top-level loops.
        /// </summary>
        private const string TagNameTemplateRoot = "SettingTemplate";
        private const string TagNameItems = "Item";
        private const string TagNameTable = "Table";
        private const string TagNameDataType = "DataType";
        private const string TagNameProperties = "Properties";
        private const string TagNameProperty = "Property";
        private const string AttrNameId = "ID";
        private const string AttrNameStringId = "stringID";
        private const string AttrNameProperty = "property";
        private const string AttrNameType = "type";
        private const string AttrNameValue = "value";
        private const string AttrNameSubmit = "submit";
        private const string AttrNamEencrypt = "encrypt";
        private const string TypeNameTable = "Table";
        private const string AttrNameName = "name";
        private const string TagNameTablerow = "TableRow";
        private const string TagNameEnumerationList = "EnumerationList";
        private const string TagNameEnumeration = "Enumeration";
        private const string RootApplyDevice = "ApplyDevices";
        private const string TagApplyUnit = "ApplyUnit";
        private const string TagGroupName = "GroupName";
        private const string TagDevice = "Device";
        private const string AttrGroupUnit = "group";
        private const string AttrModel = "model";
        private const string AttrName = "name";
        private const string AttrMac = "mac";
        private const string AttrGroups = "groups";
        private const string AttrAddedInfo = "addedInfo";
        private const string AttrSerial = "serial";
        private const string ValueTrue = "true";
        private const string ValueFalse = "false";
        private const string TagNameDevice = "Device";
        private const string AttrNameResult = "result";
        private const string AttrNameMessage = "message";

        /// <summary>
        /// Builds the bracketed settings-tree path shown in warnings, for example
        /// "[network]-[info]-[name]" from three resource strings. Any ID without a case returns an
        /// empty string, and callers check for that before adding a message.
        /// </summary>
        private string GetTemplateSettingTreeItem(string id)
        {
            string retStr = string.Empty;
            switch (id)
            {
                // Common device names
                case XML_MANAGEMENT_CMNDEVICENAME:
                    retStr = String.Format("[{0}]-[{1}]-[{2}]",Resources.PANE_NETWORKIF,Resources.PANE_INFO,Resources.MANAGEMENT_CMNDEVICENAME);
                    break;

                case XML_TCPIPBASIC_IPADDRESS:
                    retStr = String.Format("[{0}]-[{1}]-[{2}]-[{3}]",Resources.PANE_NETWORKIF,Resources.PANE_TCPIP,Resources.PANE_BASIC,Resources.TCPIPBASIC_IPADDRESS);
                    break;

                case XML_DNS_HOST:
                    retStr = String.Format("[{0}]-[{1}]-[{2}]-[{3}]",Resources.PANE_NETWORKIF,Resources.PANE_TCPIP,Resources.PANE_DNS,Resources.DNS_HOST);
                    break;

                case XML_BONJOUR_NAME:
                    retStr = String.Format("[{0}]-[{1}]-[{2}]-[{3}]", Resources.PANE_NETWORKIF, Resources.PANE_TCPIP, Resources.PANE_BONJOUR, Resources.BONJOUR_NAME);
                    break;

                case XML_BONJOUR_SERVICENAME:
                    retStr = String.Format("[{0}]-[{1}]-[{2}]-[{3}]", Resources.PANE_NETWORKIF, Resources.PANE_TCPIP, Resources.PANE_BONJOUR, Resources.BONJOUR_SERVICENAME);
                    break;

                case XML_UPNP_DEVICENAME:
                    retStr = String.Format("[{0}]-[{1}]-[{2}]-[{3}]", Resources.PANE_NETWORKIF, Resources.PANE_TCPIP, Resources.PANE_UPNP, Resources.UPNP_DEVICENAME);
                    break;

                case XML_WSD_DEVICENAME:
                    retStr = String.Format("[{0}]-[{1}]-[{2}]-[{3}]", Resources.PANE_NETWORKIF, Resources.PANE_TCPIP, Resources.PANE_WSD, Resources.WSD_DEVICENAME);
                    break;

                case XML_MSNET_HOST:
                    retStr = String.Format("[{0}]-[{1}]-[{2}]-[{3}]", Resources.PANE_NETWORKIF, Resources.PANE_TCPIP, Resources.PANE_MSNETWORK, Resources.MSNET_HOST);
                    break;

                case XML_LICENSE_AUTH_GROUPPRINT_ID:
                    retStr = String.Format("[{0}]-[{1}]", Resources.PANE_LICENSE_AUTH, Resources.ADMIN_LICENSE_PRINTSETS);
                    break;
                case XML_LICENSE_AUTH_REDERASER_ID:
                    retStr = String.Format("[{0}]-[{1}]", Resources.PANE_LICENSE_AUTH, Resources.ADMIN_LICENSE_RED_ERASER);
                    break;
                case XML_LICENSE_AUTH_OCR_ID:
                    retStr = String.Format("[{0}]-[{1}]", Resources.PANE_LICENSE_AUTH, Resources.ADMIN_LICENSE_OCR);
                    break;
                case XML_LICENSE_AUTH_IPFAX_ID:
                    retStr = String.Format("[{0}]-[{1}]", Resources.PANE_LICENSE_AUTH, Resources.ADMIN_LICENSE_IPFAX);
                    break;
                default:
                    retStr = String.Empty;
                    break;
            }
            return retStr;
        }

        #endregion

        #region 設定テンプレート（値とメッセージ）解析

        /// <summary>
        /// テンプレート解析
        /// </summary>
        /// <param name="xmlTemplate">テンプレート</param>
        /// <param name="ctData">テンプレートデータクラス（結果が設定されて返る）</param>
        public bool ConfigAnalyzeTemplate(String xmlTemplate, ConfigTemplateData ctData)
        {
            // Holds the resolved display name of the ATI00030000 item, so that after the loop its
            // value can be replaced by a preset label.
            string tbMessage = string.Empty;
            try
            {
                //XMLデータを解析する。
                XmlDocument xDoc = new XmlDocument();
                // Malformed XML throws here and makes the method return false. The same happens
                // for any later exception, and ctData then keeps whatever was already added to it.
                xDoc.LoadXml(xmlTemplate);
                // GetElementsByTagName searches the whole document, so nested Items appear in this
                // list too. The parent check below filters them out.
                XmlNodeList nodesItems = xDoc.GetElementsByTagName(TagNameItems);
                XmlNodeList nodesTables = xDoc.GetElementsByTagName(TagNameTable);
                XmlNodeList nodesTypes = xDoc.GetElementsByTagName(TagNameDataType);
                XmlNodeList nodesProps = xDoc.GetElementsByTagName(TagNameProperty);
                
                // Records the font-substitution enable state: -1 means not seen yet, 0 means seen
                // and disabled, 1 means seen and enabled. It is set after an item is processed, so
                // only later items see it.
                int labelFontSubstIndex = -1;
                ctData.Preset = ElnoVan.Data.ConfigTemplateData.PresetType.nonPreset;
                foreach (XmlNode node in nodesItems)
                {
                    if ((node.ParentNode == null) || (node.ParentNode.Name != TagNameTemplateRoot))
                    {
                        continue;
                    }
                    string val = null;
                    string name = null;
                    string minimum = null;
                    string maximum = null;

                    // Items without a submit attribute are skipped entirely. The enable check at
                    // the end of this block still runs for items whose submit value is not "true".
                    if (node.Attributes.GetNamedItem(AttrNameSubmit) != null)
                    {
                        if (node.Attributes[AttrNameSubmit].Value == ValueTrue)
                        {
                            // An item must have ID, stringID, type and value attributes. Otherwise
                            // it is dropped silently and no row is added.
                            if (node.Attributes.GetNamedItem(AttrNameId) == null) { continue; }
                            if (node.Attributes.GetNamedItem(AttrNameStringId) == null) { continue; }
                            if (node.Attributes.GetNamedItem(AttrNameType) == null) { continue; }
                            if (node.Attributes.GetNamedItem(AttrNameValue) == null) { continue; }

                            var ownId = node.Attributes[AttrNameId].Value;
                            // The stringID attribute is a resource key. ResourceManager.GetString
                            // returns null when no resource has that name, and the null then
                            // becomes the row's display name.
                            var stringId = Resources.ResourceManager.GetString((string)node.Attributes[AttrNameStringId].Value);

                            var value = node.Attributes[AttrNameValue].Value;
                            if (ownId == XML_LASTMODIFY_OWN_ID)
                            {
                                var datetime = DateTime.MinValue;
                                try
                                {
                                    // The value is expected as year/month/day hour:minute:second.
                                    // Splitting on '/', ' ' and ':' gives six numeric fields, and
                                    // any extra fields are ignored.
                                    var splitLastUpdate = value.Split('/', ' ', ':');
                                    var timeValues = new int[6];
                                    if (splitLastUpdate.Count() >= 6)
                                    {
                                        for (int i = 0; i < 6; i++)
                                        {
                                            timeValues[i] = int.Parse(splitLastUpdate[i]);
                                        }
                                        // The ISO string carries no offset, so Convert.ToDateTime
                                        // yields an unspecified kind. ToLocalTime treats that as
                                        // UTC, so the stored time is read as UTC and shifted to
                                        // local time.
                                        var tmpDate = Convert.ToDateTime(string.Format("{0:d4}-{1:d2}-{2:d2}T{3:d2}:{4:d2}:{5:d2}", timeValues[0], timeValues[1], timeValues[2], timeValues[3], timeValues[4], timeValues[5]));
                                        datetime = tmpDate.ToLocalTime();
                                        val = datetime.ToString();
                                    }
                                } 
                                catch
                                {
                                }
                                finally
                                {
                                    ctData.LastUpdate = datetime;
                                }
                                continue;
                            }

                            // Password IDs are matched by prefix against PasswordId, so one entry
                            // masks every item whose ID starts with it.
                            if (xmlItemPassword(ownId))
                            {
                                val = "●●●●●●●●●●";
                            }
                            else if (!String.IsNullOrEmpty(Communities.FirstOrDefault(x => ownId.StartsWith(x))))
                            {
                                if ((node.Attributes.GetNamedItem(AttrNamEencrypt) != null) && (node.Attributes[AttrNamEencrypt].Value == ValueTrue))
                                {
                                    val = "●●●●●●●●●●";
                                }
                                else
                                {
                                    val = node.Attributes[AttrNameValue].Value;
                                }
                            }
                            else if (ownId == XML_TIMER_DAY_OF_THE_WEEK_ID)
                            {
                                val = convertTimerValueToDayWeek(value);
                            }
                            else if(ownId == XML_ERS_SEND_DAY_OF_THE_WEEK_ID || ownId == XML_AFW_SEND_DAY_OF_THE_WEEK_ID)
                            {
                                val = convertTimerValueToDayWeekStartFromSun(value);
                            }
                            else if(ownId == XML_OP_AUTHSYSTEM_ICON_PS_ID || ownId == XML_OP_AUTHSYSTEM_ICON_SS_ID)
                            {
                                // An empty value still counts as shown when the item has child
                                // nodes. Only an empty value with no children maps to the
                                // not-shown text.
                                if(value==null || value.Length == 0)
                                {
                                    if (node.ChildNodes.Count == 0)
                                    {
                                        val = Resources.Index2692; //表示しない
                                    }
                                    else
                                    {
                                        val = Resources.Index2691; //表示する
                                    }
                                }
                                else
                                {
                                    val = Resources.Index2691; //表示する
                                }

                            }
                            else if (ownId == XML_ADMIN_AFS_AS_LDAPFUNCCTRLFLAG || ownId == XML_ADMIN_LA_LDAPFUNCCTRLFLAG)
                            {
                                val = convertValueToLDAPFuncCtrlFlag(value);
                            }
                            else if (ownId == XML_PRINT_LABEL_BASIC_PLATENFANSAVESETTING)
                            {
                                // Example: "1" gives the sleep-mode text, and "305" gives 305 / 10
                                // = 30, formatted as "timer (30 s)". A value that is not a number
                                // is inserted as it is.
                                if (value == "1")
                                {
                                    val = Resources.LABEL_FANSAVESETTING_SLEEPMODE;
                                }
                                else
                                {
                                    int intValue = 0;
                                    if (int.TryParse(value, out intValue))
                                    {
                                        intValue = intValue / 10;
                                        val = this.getModeAndValueString(Resources.LABEL_FANSAVESETTING_TIMER, intValue.ToString(), Resources.GENERAL_SECONDS_SHORT);
                                    }
                                    else
                                    {
                                        val = this.getModeAndValueString(Resources.LABEL_FANSAVESETTING_TIMER, value, Resources.GENERAL_SECONDS_SHORT);
                                    }
                                }
                            }
                            else
                            {
                                // Scalar types show their raw value. A Table shows a row count,
                                // and any other type name is looked up as an enumeration DataType.
                                switch (node.Attributes[AttrNameType].Value)
                                {
                                    case "Boolean":
                                    case "SInt8":
                                    case "UInt8":
                                    case "SInt16":
                                    case "UInt16":
                                    case "SInt32":
                                    case "UInt32":
                                    case "Binary":
                                    case "Double":
                                    case "String":
                                    case "Byte":
                                    case "MACAddress":
                                    case "IPv4Address":
                                        val = node.Attributes[AttrNameValue].Value;
                                        break;
                                    case "Table":
                                        // For a Table item, the value attribute names the Table
                                        // element to count.
                                        var refPropNm = node.Attributes[AttrNameValue].Value;
                                        foreach (XmlNode n in nodesTables)
                                        {
                                            // Any Table element without a name attribute throws
                                            // here, and the whole analysis then returns false.
                                            // When no table matches, val stays null.
                                            if (n.Attributes[@"name"].Value == refPropNm)
                                            {
                                                var rows = n.ChildNodes;
                                                int submitCnt = 0;
                                                foreach (XmlNode childRow in rows)
                                                {
                                                    if (childRow.Name == TagNameTablerow)
                                                    {
                                                        foreach (XmlNode child in childRow.ChildNodes)
                                                        {
                                                            if (child.Name == TagNameItems)
                                                            {
                                                                if ((child.Attributes.GetNamedItem(AttrNameSubmit) != null) &&
                                                                    (child.Attributes[AttrNameSubmit].Value == ValueTrue))
                                                                {
                                                                    submitCnt++;
                                                                    break;
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                                val = submitCnt.ToString();
                                                break;
                                            }
                                        }
                                        break;
                                    default:
                                        val = null;
                                        // Looks up the DataType whose name equals the item type,
                                        // then finds the Enumeration whose value equals the item
                                        // value and takes its stringID as a resource key.
                                        foreach (XmlNode n in nodesTypes)
                                        {
                                            if (n.Attributes[@"name"].Value == node.Attributes[AttrNameType].Value)
                                            {
                                                foreach (XmlNode child in n.ChildNodes)
                                                {
                                                    if (child.Name == TagNameEnumerationList)
                                                    {
                                                        foreach (XmlNode gchild in child.ChildNodes)
                                                        {
                                                            // Every child of an EnumerationList must have a
                                                            // value attribute. A child without one throws and
                                                            // makes the analysis fail.
                                                            if (gchild.Attributes[AttrNameValue].Value == value)
                                                            {
                                                                val = gchild.Attributes[AttrNameStringId].Value;
                                                                break;
                                                            }
                                                        }
                                                    }
                                                    if (val != null)
                                                    {
                                                        break;
                                                    }
                                                }
                                                // When the first DataType with a matching name has
                                                // no matching enumeration, the search stops there
                                                // rather than trying later DataTypes of the same
                                                // name.
                                                if (val == null)
                                                {
                                                    break;
                                                }

                                                // When no resource exists for the enumeration
                                                // stringID, GetString returns null, and the check
                                                // below falls back to the raw value.
                                                val = Resources.ResourceManager.GetString((string)val);
                                                
                                                break;
                                            }
                                        }
                                        if (val == null)
                                        {
                                            val = node.Attributes[AttrNameValue].Value;
                                        }
                                        break;
                                }
                            }

                            //警告項目
                            if ((ownId == XML_IPADDRESS_SET_METHOD_ID && value == XML_IPADDRESS_SET_MANUAL_VALUE) || ownId == XML_MANAGEMENT_CMNDEVICENAME || ownId == XML_DNS_HOST || ownId == XML_BONJOUR_NAME || ownId == XML_BONJOUR_SERVICENAME || ownId == XML_UPNP_DEVICENAME || ownId == XML_WSD_DEVICENAME || ownId == XML_MSNET_HOST)
                            {
                                if (!String.IsNullOrEmpty(GetTemplateSettingTreeItem(ownId)))
                                {
                                    ctData.SetWaningMessage(GetTemplateSettingTreeItem(ownId));
                                }
                            }
                            else if (ownId == XML_ERS_AGENT_ID && value == XML_ERS_AGENT_ENABLE_VALUE)
                            {
                                // The arguments 2u and 4u are passed to SetWarningInfo for the
                                // enabled ERS agent and the enabled automatic firmware update.
                                ctData.SetWarningInfo(2u);
                            }
                            else if (ownId == XML_AUTO_FW_UPDATE_ID && value == XML_AUTO_FW_UPDATE_ENABLE_VALUE)
                            {
                                ctData.SetWarningInfo(4u);
                            }
                            else if (ownId == XML_LICENSE_AUTH_GROUPPRINT_ID || ownId == XML_LICENSE_AUTH_REDERASER_ID || ownId == XML_LICENSE_AUTH_OCR_ID || ownId == XML_LICENSE_AUTH_IPFAX_ID)
                            {
                                if (!String.IsNullOrEmpty(GetTemplateSettingTreeItem(ownId)))
                                {
                                    ctData.SetWarningResetMessage(GetTemplateSettingTreeItem(ownId));
                                }
                            }
                            else if (ownId == XML_LABEL_FONTSUBST_LIST_ID)
                            {
                                // Only a disabled state (0) replaces the list value. When the
                                // enable item comes after the list item in the document, the state
                                // is still -1 here and the list keeps its own value.
                                if (labelFontSubstIndex == 0)
                                {
                                    val = Resources.GENERAL_DISABLE;
                                }
                            }
                            
                            //プリセット項目
                            if (ownId == "ZSP00020000")
                            {
                                ctData.Preset = ElnoVan.Data.ConfigTemplateData.PresetType.PresetAll;
                            }
                            else if (ownId == "ZSP00010000")
                            {
                                ctData.Preset = ElnoVan.Data.ConfigTemplateData.PresetType.PresetNetwork;
                            }
                            else if (ctData.Preset != ElnoVan.Data.ConfigTemplateData.PresetType.PresetAll && ctData.Preset != ElnoVan.Data.ConfigTemplateData.PresetType.PresetNetwork)
                            { 
                                ctData.Preset = ElnoVan.Data.ConfigTemplateData.PresetType.nonPreset;
                            }
                            if (ownId == "ATI00030000") // 設定モデル
                            {
                                tbMessage = stringId;
                            }

                            

                            // Every item that reaches this point adds exactly one row in document
                            // order. val may be null, for example for a Table item that has no
                            // matching Table element.
                            ctData.AddItem(name, minimum, maximum, stringId, val);
                        }

                        // The font-substitution enable flag is read here for items whose submit
                        // attribute exists, whether or not they are submitted.
                        if (node.Attributes.GetNamedItem(AttrNameId) != null)
                        {
                            var ownId = node.Attributes[AttrNameId].Value;
                            if (ownId == XML_LABEL_FONTSUBST_ENABLE_ID)
                            {
                                if (node.Attributes.GetNamedItem(AttrNameValue) != null)
                                {
                                    if (node.Attributes[AttrNameValue].Value == XML_LABEL_FONTSUBST_ENABLE_VALUE)
                                    {
                                        labelFontSubstIndex = 1;
                                    }
                                    else
                                    {
                                        labelFontSubstIndex = 0;
                                    }
                                }
                            }                            
                        }
                        

                    }
                }
            }
            catch
            {
                return false;
            }

            // After all items are read, a preset template replaces the display value of the model
            // row, found by its resolved name, with one of two preset labels.
            if (ctData.Preset != ElnoVan.Data.ConfigTemplateData.PresetType.nonPreset)
            {
                if (tbMessage != string.Empty)
                {
                    if (ctData.Preset == ElnoVan.Data.ConfigTemplateData.PresetType.PresetAll)
                    {
                        ctData.ReplaceItemValue(tbMessage, Resources.Index482);
                    }
                    else
                    {
                        ctData.ReplaceItemValue(tbMessage, Resources.Index481);
                    }
                }
            }

            return true;
        }
        
        /// <summary>
        /// Returns true when the ID starts with any PasswordId prefix. For example, "BNW03120100"
        /// matches "BNW0312".
        /// </summary>
        private bool xmlItemPassword(string itemname)
        {
            for (int i = 0; i < PasswordId.Count(); i++)
            {
                if (itemname.StartsWith(PasswordId[i]))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Indexed by bit position, starting at 0x80: bit 0x80 maps to index 0, bit 0x40 to index
        /// 1, and so on down to bit 0x02 at index 6.
        /// </summary>
        private List<string> m_stringDayOfTheWeek = new List<string>
            {
                Resources.Index392,     // 日曜日
                Resources.Index393,     // 月曜日
                Resources.Index394,     // 火曜日
                Resources.Index395,     // 水曜日
                Resources.Index396,     // 木曜日
                Resources.Index397,     // 金曜日
                Resources.Index391,     // 土曜日
            };
            
        /// <summary>
        /// This list is the same as the one above rotated by one position, so bit 0x80 maps to the
        /// Index391 entry and the rest shift one bit lower.
        /// </summary>
        private List<string> m_stringDayOfTheWeekStartFromSun = new List<string>
            {
                Resources.Index391,     // 土曜日
                Resources.Index392,     // 日曜日
                Resources.Index393,     // 月曜日
                Resources.Index394,     // 火曜日
                Resources.Index395,     // 水曜日
                Resources.Index396,     // 木曜日
                Resources.Index397,     // 金曜日
            };

        /// <summary>
        /// Indexed from bit 0x8000 downward: bit 0x8000 maps to index 0, down to bit 0x0800 at
        /// index 4.
        /// </summary>
        private List<string> m_stringLDAPFuncCtrlFlag = new List<string>
            {
                Resources.AFS_SCAN_TO_MEMORY,   // メモリーストレージに保存
                Resources.AFS_SCAN_TO_MAIL,    // メール
                Resources.AFS_SCAN_TO_FOLDER,  // フォルダー
                Resources.AFS_SCAN_TO_CLOUD,   // クラウド
                Resources.AFS_SCAN_TO_DCP,     // スキャナー本体で読み込む
            };


        /// <summary>
        /// Prefixes of item IDs whose values are always shown masked in the template view.
        /// </summary>
        private string[] PasswordId = new string[] 
                        {
                            //Network
                            "BNW0312",  //PASSWORD
                            "BIP1005",  //AccessPassword
                            "BMN0106",  //Password
                            "BSP0109",  // SNMPv1/v2c every Password
                            "BSP0111",  //SNMPv3 every Author Password
                            "BLP0107",  //LDAPServer every PASSWORD
                            "BLP0129",  // Kerberos realm password
                            "BSE0306",  // SERVICEPASSWORD
                            "BSE0317",  // TLSPSK
                            "BSE0331",  //SharedKey2
                            "BSE0347",  // TCPServer Password
							"BSE0404",  // SSLServer Password
                            "EFS0212",  //FAX_PASSWORD
                            "EFS0213",  //FAX_POP3PASS
                            "EFS0222",  //FAX_LOGIN_PASS
                            "EFS0224",  //FAX_SMTPPASS
                            "EFS0348",  //FAX_PASSWORD
                            "EFS0382",  //FAX_PASSWORD
                            "EFS0603",  //Printpassword (Auth)
                            "EFS1003",  //FAX_PASSWORD
                            "EFS1005",  //FAX_PASSWORD
                            "EFS1610",  //FAX_PASSWORD_1~10
                            "EFS1614",  //FAX_PASSWORD_11~20
                            "EFS1618",  //FAX_PASSWORD21~30
                            "EFS1622",  //FAX_PASSWORD31~40
                            "EFS1714",  //FAX_PASSWORD1-5
                            "FDS0603",  //SNMPv3 previous Auther Password
                            "FAD0109",  //PASSWORD(SMTP over Auth
                            "FAD0117",  //PASSWORD(POP over Auth)
                            "GAS0505",  //PASSWORD (Panel)
                            "GAS0601",  //PRIVACY
                            "HLA0405",  //PASSWORD
                            "HLA0505",  //PRIVACY
                            "DPS0207",  // property persist password
                            "BNW0313",  //ADHOC_PASSWORD(※日本のデフォルト設定)
                            //EFI設定
                            "CCS0735",  //WSD PASSWORD
                            "CCS0737",  //UPNP PASSWORD
                            "CCS0837",  //password
                            "CCS0839",  //password
                            "CCS0935",  //password
                            "CCS0937",  //password
                            "GLA0324",  //password
                            "GLA0417",  //Username forLDAP server
                            "GLA0404",  //Password for LDAP server
                            "HOP0254", //PrintAvailabilityCondition password
                            
                        };
        /// <summary>
        /// Prefixes of item IDs that are masked only when the item is marked encrypted.
        /// </summary>
        private string[] Communities = new string[]
                        {
                            "BSP0101", 
                            "BSP0102",
                            "BSP0203",
                            "BSP0207",
                            "BSP0211",
                            "BSP0215",
                            "BSP0303",
                            "BSP0307",
                            "BSP0311",
                            "BSP0315",
                        };


        /// <summary>
        /// Parses a decimal bit field and joins the names of the set bits with ", ". Example: "160"
        /// is 0xA0, so bits 0x80 and 0x20 give entries 0 and 2. Bit 0x01 is never read, and text
        /// that is not a number gives an empty string.
        /// </summary>
        private string convertTimerValueToDayWeek(string value)
        {
            string retStr = "";

            int bitField = 0;
            try
            {
                bitField = int.Parse(value);
            }
            catch
            {
                return retStr;
            }

            int mask = 0x80;
            bool first = true;
            for (int i = 0 ; i < 7; i++)
            {
                if ((bitField & mask) != 0)
                {
                    if (first)
                    {
                        retStr += m_stringDayOfTheWeek[i];
                        first = false;
                    }
                    else
                    {
                        retStr = retStr + @", " + m_stringDayOfTheWeek[i];
                    }
                }
                mask = mask >> 1;
            }

            return retStr;
        }

        /// <summary>
        /// Works the same way as convertTimerValueToDayWeek but reads the rotated list. For
        /// example, "128" (0x80) gives only its first entry.
        /// </summary>
        private string convertTimerValueToDayWeekStartFromSun(string value)
        {
            string retStr = "";

            int bitField = 0;
            try
            {
                bitField = int.Parse(value);
            }
            catch
            {
                return retStr;
            }

            int mask = 0x80;
            bool first = true;
            for (int i = 0; i < 7; i++)
            {
                if ((bitField & mask) != 0)
                {
                    if (first)
                    {
                        retStr += m_stringDayOfTheWeekStartFromSun[i];
                        first = false;
                    }
                    else
                    {
                        retStr = retStr + @", " + m_stringDayOfTheWeekStartFromSun[i];
                    }
                }
                mask = mask >> 1;
            }

            return retStr;
        }

        /// <summary>
        /// An empty result, whether from no set bits among the five read or from unparsable input,
        /// is shown as the not-available text.
        /// </summary>
        private string convertValueToLDAPFuncCtrlFlag(string value)
        {
            string retStr = this.convertValueToStringList(value, 0x8000, this.m_stringLDAPFuncCtrlFlag);
            if (!String.IsNullOrEmpty(retStr))
            {
                return retStr;
            }
            return Resources.SCANTO_NOT_AVAILABLE;
        }

        /// <summary>
        /// Walks the bits from maskValue downward, one list entry per bit, and stops once the list
        /// is used up. Example: value "40960" (0xA000) with mask 0x8000 and five entries sets bits
        /// 0x8000 and 0x2000, giving "entry0, entry2".
        /// </summary>
        private string convertValueToStringList(string value, int maskValue, List<string> stringList)
        {
            string retStr = "";
            // An empty value, a zero mask or an empty list returns an empty string without
            // parsing.
            if (Argument.IsNullOrEmpty(value) || (maskValue == 0) || (stringList.Count == 0))
            {
                return retStr;
            }

            int bitField = 0;
            try
            {
                bitField = int.Parse(value);
            }
            catch
            {
                return retStr;
            }

            bool first = true;
            int stringIndex = 0;
            for (int i = maskValue; i > 0; i = i >> 1)
            {
                if ((bitField & i) != 0)
                {
                    if (first)
                    {
                        retStr += stringList[stringIndex];
                        first = false;
                    }
                    else
                    {
                        retStr = retStr + @", " + stringList[stringIndex];
                    }
                }

                stringIndex++;
                // The loop ends at whichever comes first: the end of the list or the mask shifting
                // down to zero. For example, a mask of 0x04 reads at most three entries.
                if (stringIndex > (stringList.Count - 1))
                {
                    break;
                }
            }

            return retStr;
        }
        /// <summary>
        /// Formats a label like "Timer (30 s)" from a mode, a value and a unit.
        /// </summary>
        private string getModeAndValueString(string mode, string value, string unit)
        {
            return string.Format(@"{0} ({1} {2})", mode, value, unit);
        }


        #endregion

        #region 設定テンプレートファイル解析

        /// <summary>
        /// 設定テンプレートファイルが正しいか判定する
        /// </summary>
        /// <param name="templateXml">設定テンプレートデータ</param>
        /// <param name="templateFormat">設定テンプレート形式</param>
        /// <returns>true:テンプレートファイル正常 false:テンプレートファイル異常</returns>
        public bool ValidateTemplateData(String templateXml, int templateFormat)
        {
            // Format 1 is used as it is, format 2 is decrypted and format 3 is decompressed by the
            // client before parsing. Format 0 and any unknown format are rejected.
            String xmlText;

            // クライアントクラスインスタンスを取得する
            EDAComClient client = EDAComClient.GetInstance();
            // The client is needed even for format 1, so without an instance every template is
            // reported invalid.
            if(client == null)
            {
                return false;
            }

            switch(templateFormat)
            {
                // クリアテンプレート
                case 1:
                    xmlText = templateXml;
                    break;
                // 暗号化テンプレート
                case 2:
                    xmlText = client.DecryptTemplate(templateXml);
                    break;
                // 圧縮テンプレート
                case 3:
                    xmlText = client.DecompressTemplate(templateXml);
                    break;
                // 不明なテンプレート
                case 0:
                default:
                    return false;
            }

            XmlDocument xDoc = new XmlDocument();
            try
            {
                xDoc.LoadXml(xmlText);
                // Only the first SettingTemplate element found in document order is checked.
                XmlNodeList nodesTemplateRootList = xDoc.GetElementsByTagName(TagNameTemplateRoot);
                if (nodesTemplateRootList.Count ==  0)
                {
                    return false;
                }

                XmlNode nodeTemplateRoot = nodesTemplateRootList[0];
                // XmlDocument exposes namespace declarations as attributes, so a root without a
                // default xmlns declaration fails this check and the method returns false.
                if (nodeTemplateRoot.Attributes.GetNamedItem(@"xmlns") != null && 
                    nodeTemplateRoot.Attributes[@"xmlns"].Value.StartsWith(ConfigDataAnalyzer.XML_NAME_SPACE_TEMPLATE))
                {
                    return true;
                }
            }
            catch
            {
                // Decoding output that is not XML lands here and counts as invalid.
                return false;
            }

            return false;
        }
        #endregion

        #region デバイス一覧解析

        /// <summary>
        /// デバイス一覧XML出力
        /// </summary>
        /// <param name="xmlApplyFile">デバイス一覧XMLデータ（戻り値）</param>
        /// <param name="ConfigApplyDeviceList">設定適用するデバイス一覧</param>
        public void CreateApplyDeviceXml(ref String xmlApplyFile, ApplyDeviceData ConfigApplyDeviceList)
        {
            // Writes ApplyDevices containing one ApplyUnit element with the group attribute, then
            // GroupName elements at the same level, each holding its Device elements.
            // ConfigAnalyzeDeviceLog reads this layout back.
            string tmpStr;
            XmlDocument xDoc = new XmlDocument();

            xDoc.CreateXmlDeclaration(@"1.0", @"UTF-8", null);

            XmlElement root = xDoc.CreateElement(RootApplyDevice);
            xDoc.AppendChild(root);
            XmlElement param = xDoc.CreateElement(TagApplyUnit);
            tmpStr = ConfigApplyDeviceList.UnitApplyGroup.ToString();
            param.SetAttribute(AttrGroupUnit, tmpStr);
            root.AppendChild(param);
            string beforeGroup = "";
            // The flag forces a GroupName for the first device even when its group equals the
            // initial empty beforeGroup.
            bool first = false;
            XmlElement elm;
            for (int listIndex = 0; listIndex < ConfigApplyDeviceList.ApplyDeviceList.Count; listIndex++)
            {
                tmpStr = ConfigApplyDeviceList.ApplyDeviceList.ElementAt(listIndex).ApplyGroup;
                // A new GroupName is opened whenever the group changes from the previous device.
                // Devices must be ordered by group to get one element per group: groups A, B, A
                // produce three GroupName elements.
                if (first == false || beforeGroup != tmpStr)
                {
                    param = xDoc.CreateElement(TagGroupName);
                    param.SetAttribute("name", tmpStr);
                    root.AppendChild(param);
                    beforeGroup = tmpStr;
                    first = true;
                }
                elm = xDoc.CreateElement(TagDevice);
                elm.SetAttribute(AttrMac, ConfigApplyDeviceList.ApplyDeviceList.ElementAt(listIndex).MACAddres);
                elm.SetAttribute(AttrModel, ConfigApplyDeviceList.ApplyDeviceList.ElementAt(listIndex).Model);
                elm.SetAttribute(AttrGroups, ConfigApplyDeviceList.ApplyDeviceList.ElementAt(listIndex).Groups);
                // AddedInfo is written through ToString and read back with int.TryParse, so it
                // must stay an integer for the round trip to work.
                elm.SetAttribute(AttrAddedInfo, ConfigApplyDeviceList.ApplyDeviceList.ElementAt(listIndex).AddedInfo.ToString());
                elm.SetAttribute(AttrSerial, ConfigApplyDeviceList.ApplyDeviceList.ElementAt(listIndex).Serial);
                param.AppendChild(elm);
            }
            // The result is returned only through the ref parameter. It replaces whatever the
            // caller passed in.
            xmlApplyFile = xDoc.OuterXml;
        }
        #endregion

        #region デバイスログ解析

        /// <summary>
        /// Reads an ApplyDevices document and adds each device found to devList, along with the
        /// apply-unit mode. It returns false on malformed XML, and devList keeps any devices added
        /// before the failure.
        /// </summary>
        public bool ConfigAnalyzeDeviceLog(String applyInput, ApplyDeviceData devList)
        {
            try
            {
                //XMLデータを解析する。
                XmlDocument xDoc = new XmlDocument();
                xDoc.LoadXml(applyInput);
                XmlNodeList nodesMain = xDoc.GetElementsByTagName(TagApplyUnit);
                XmlNodeList nodesChild = xDoc.GetElementsByTagName(TagGroupName);

                // 印刷系設定テンプレートの設定の一括適用可否判定
                devList.UnitApplyGroup = ApplyUnit.ApplyDevice;
                if(nodesMain.Count > 0)
                {
                    string applyUnitText = ApplyUnit.ApplyDevice.ToString();
                    try
                    {
                        XmlNode unitNode = nodesMain.Item(0).Attributes.GetNamedItem(AttrGroupUnit);
                        if(unitNode != null)
                        {
                            applyUnitText = unitNode.Value;
                        }
                    } 
                    catch (Exception)
                    {
                    }

                    if (applyUnitText == ApplyUnit.ApplyGroup.ToString())
                    {
                        devList.UnitApplyGroup = ApplyUnit.ApplyGroup;
                    }
                }

                // Devices are read only as direct Device children of GroupName elements. A
                // GroupName without a name attribute assigns its devices to the empty group.
                foreach (XmlNode node in nodesChild)
                {
                    //グループX.Deviceタグリスト
                    XmlNodeList nodes = node.ChildNodes;

                    //グループ名
                    string group = "";
                    if (node.Attributes.GetNamedItem(AttrName) != null)
                    {
                        group = node.Attributes[AttrName].Value;
                    }
                    //各デバイス
                    foreach (XmlNode n in nodes)
                    {
                        if (n.Name == TagNameDevice)
                        {
                            string model = "";
                            string mac = "";
                            string groups = "";
                            int addinfo = 0;
                            string serial = "";
                            //値取得
                            if (n.Attributes.GetNamedItem(AttrModel) != null)
                            {
                                model = n.Attributes[AttrModel].Value;
                            }
                            if (n.Attributes.GetNamedItem(AttrMac) != null)
                            {
                                mac = n.Attributes[AttrMac].Value;
                            }
                            if (n.Attributes.GetNamedItem(AttrGroups) != null)
                            {
                                groups = n.Attributes[AttrGroups].Value;
                            }
                            // A missing or non-numeric addedInfo gives 0, because TryParse sets
                            // its output to zero when it fails.
                            if (n.Attributes.GetNamedItem(AttrAddedInfo) != null)
                            {
                                int.TryParse(n.Attributes[AttrAddedInfo].Value, out addinfo);
                            }
                            if (n.Attributes.GetNamedItem(AttrSerial) != null)
                            {
                                serial = n.Attributes[AttrSerial].Value;
                            }

                            //リストを作る
                            devList.AddDevice(group, model, mac, groups, addinfo, serial);
                        }
                    }
                }
            }
            catch
            {
                return false;
            }

            return true;
        }
        #endregion

        #region 設定適用ログ解析

        /// <summary>
        /// Numbers the submitted top-level items that have both stringID and ID, skipping IDs that
        /// start with "ATI", in document order from 0. Each entry maps ID to index and the raw
        /// stringID key, and the method returns how many were added.
        /// </summary>
        public int MakeIdHashTable(String templateXml, ConfigLogData logData)
        {
            int index = 0;
            var dic = logData.itemNameTable;
            try
            {
                XmlDocument xDoc = new XmlDocument();
                xDoc.LoadXml(templateXml);
                foreach (XmlNode node in xDoc.GetElementsByTagName(TagNameItems))
                {
                    if ((node.ParentNode == null) || (node.ParentNode.Name != TagNameTemplateRoot))
                    {
                        continue;
                    }
                    if ((node.Attributes.GetNamedItem(AttrNameSubmit) != null)
                        && (node.Attributes[AttrNameSubmit].Value == ValueTrue)
                        && (node.Attributes.GetNamedItem(AttrNameStringId) != null)
                        && (node.Attributes.GetNamedItem(AttrNameId) != null)
                        && !(node.Attributes[AttrNameId].Value.StartsWith(@"ATI")))
                    {
                        ConfigLogData.LogDetailIndexAndName detailIndex = new ConfigLogData.LogDetailIndexAndName();
                        detailIndex.TableIndex = index;
                        detailIndex.ItemName = node.Attributes[AttrNameStringId].Value;
                        // Dictionary.Add throws on a duplicate ID. The empty catch below then ends
                        // the scan, so only the items before the duplicate are numbered and the
                        // count so far is returned.
                        dic.Add(node.Attributes[AttrNameId].Value, detailIndex);
                        logData.AddDescription(detailIndex);
                        index++;
                    }
                }
            }
            catch
            {
            }
            // Malformed XML also returns the count reached so far, which is 0 when loading fails,
            // instead of signalling an error.
            return index;
        }

        /// <summary>
        /// 適用結果ログ（詳細）解析
        /// </summary>
        /// <param name="result"></param>
        /// <param name="detail"></param>
        /// <param name="itemIdTable"></param>
        /// <returns></returns>
        public bool ConfigAnalyzeLogDetail(String result, ConfigLogDeviceDetail detail, System.Collections.Generic.Dictionary<string, ConfigLogData.LogDetailIndexAndName> itemIdTable)
        {
            // Reads a device result document. The first Device gives the summary result, and every
            // Item with an ID and a known index gets a per-item result in detail.
            try
            {
                XmlDocument xDoc = new XmlDocument();
                xDoc.LoadXml(result);
                XmlNodeList nodesDevice = xDoc.GetElementsByTagName(TagNameDevice);
                XmlNodeList nodesItem = xDoc.GetElementsByTagName(TagNameItems);

                // 結果項目を取得
                XmlNode deviceNode = nodesDevice.Item(0);
                // -2 is used as the fallback both when the result attribute is missing or
                // unparsable and when it falls outside the allowed range.
                int resultVal = -2;
                if (deviceNode.Attributes.GetNamedItem(AttrNameResult) != null)
                {
                    try
                    {
                        resultVal = Int32.Parse(deviceNode.Attributes[AttrNameResult].Value);
                    }
                    catch
                    {
                    }
                }
                // 結果が範囲外の場合は「通信エラー」
                if (resultVal < -5 || 1 < resultVal)
                {
                    resultVal = -2;
                }
                // 結果項目設定
                detail.ResultSummary = resultVal;
                
                // 各項目ごと
                foreach (XmlNode node in nodesItem)
                {
                    resultVal = -2;                     // 取得エラー

                    // 結果項目の探す
                    if (node.Attributes.GetNamedItem(AttrNameId) != null)
                    {
                        var itemId = node.Attributes[AttrNameId].Value;

                        if (node.Attributes.GetNamedItem(AttrNameResult) != null)
                        {
                            try
                            {
                                resultVal = Int32.Parse(node.Attributes[AttrNameResult].Value);
                            }
                            catch
                            {
                            }
                        }
                        // 結果が範囲外の場合は「取得エラー」
                        if (resultVal < -6 || 1 < resultVal)
                        {
                            resultVal = -2;
                        }

                        // エラーコード相当文字列の切り出し
                        var codeMessage = "";
                        if (node.Attributes.GetNamedItem(AttrNameMessage) != null)
                        {
                            try
                            {
                                codeMessage = node.Attributes[AttrNameMessage].Value;
                            }
                            catch
                            {
                            }
                        }

                        // 項目ID一覧から、インデックスを取得する。
                        int tableIndex;
                        string itemName = null;
                        try
                        {
                            // A missing key throws KeyNotFoundException, so control moves to the
                            // catch block, which tries the mapped replacement ID from
                            // getTableIndexByOldID.
                            tableIndex = itemIdTable[itemId].TableIndex;
                            itemName = itemIdTable[itemId].ItemName;
                        }
                        catch
                        {
                            tableIndex = getTableIndexByOldID(itemIdTable, itemId);
                            // The item name is recovered by scanning for the entry with the same
                            // index. With index -1 no entry matches, because indices start at 0.
                            foreach (var entry in itemIdTable.Values)
                            {
                                if (entry.TableIndex == tableIndex)
                                {
                                    itemName = entry.ItemName;
                                    break;
                                }
                            }
                        }

                        // Items whose ID cannot be resolved to an index are skipped without adding
                        // any result.
                        if (tableIndex >= 0)
                        {
                            // 各項目ごとの結果設定
                            detail.SetResultToField(tableIndex, resultVal);
                            detail.AddItemResult(tableIndex, itemId, itemName, resultVal, codeMessage);
                        }
                    }
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Maps a few item IDs to another ID and returns that ID's table index. For example,
        /// "CCS02020000" is looked up as "BAP02010000". Unlisted IDs, or mapped IDs absent from the
        /// table, return -1.
        /// </summary>
        private int getTableIndexByOldID(System.Collections.Generic.Dictionary<string, ConfigLogData.LogDetailIndexAndName> itemIdTable, string newID)
        {
            int tableIndex = -1;
            string newIDStr = null;
            switch(newID)
            {
                case "BNW05010000":
                    newIDStr = "BNW04110000";
                    break;
                case "BNW05020000":
                    newIDStr = "BNW04110000";
                    break;
                case "CCS02020000":
                    newIDStr = "BAP02010000";
                    break;
                case "FDS01200000":
                    newIDStr = "GAS03010000";
                    break;
            }
            if(!String.IsNullOrEmpty(newIDStr))
            {
                try
                {
                    tableIndex = itemIdTable[newIDStr].TableIndex;
                }
                catch
                {
                    tableIndex = -1;
                }
            }
            return tableIndex;
        }
        #endregion
    }
}
