/*
 * Holds SNMP v1 and v3 settings as XML-serializable objects whose element names are fixed by
 * XmlElement attributes. Each settings object keeps the IDs of the devices that use it in a string
 * array. Every change copies that array into a temporary List, edits the list and assigns a new
 * array back. SNMPv3Settings holds an array of CommonSettingsGroup entries, each carrying user,
 * authentication, encryption and context values plus its own device-ID array. CommonSettingsGroup
 * derives from ViewModelBase so it can also serve as a bindable item.
 */
using System;
using System.Linq;

using System.Collections.Generic;

using System.Windows.Controls;
using System.Xml.Serialization;
using ElnoVan.Common;

namespace ElnoVan
{
    public class SNMPv1Settings
    {
        /// <summary>
        /// Defaults to SNMPv1 on (1) with an empty, non-null device-ID array, so the list-based
        /// methods below can copy it at once.
        /// </summary>
        public SNMPv1Settings()
        {
            UseSNMPv1 = 1;
            List<String> list = new List<String>();
            ArrayUsingDeviceId = list.ToArray();
        }

        [XmlElement("useSNMPv1")]
        public int UseSNMPv1 { get; set; }

        [XmlElement("arrayUsingDeviceId")]
        public String[] ArrayUsingDeviceId { get; set; }

        /// <summary>
        /// Adds the ID only if it is absent, so IDs stay unique. For example, ["a","b"] plus "b"
        /// stays ["a","b"], and ["a","b"] plus "c" becomes ["a","b","c"].
        /// </summary>
        public void AddUsingDeviceId(string deviceId)
        {
            List<String> list = new List<String>(ArrayUsingDeviceId);

            if (!list.Contains(deviceId))
                list.Add(deviceId);

            ArrayUsingDeviceId = list.ToArray();
        }

        /// <summary>
        /// Removes the first match only; an ID that is not present leaves the array unchanged in
        /// content.
        /// </summary>
        public void DeleteUsingDeviceId(string deviceId)
        {
            List<String> list = new List<String>(ArrayUsingDeviceId);
            list.Remove(deviceId);
            ArrayUsingDeviceId = list.ToArray();
        }

        /// <summary>
        /// Leaves an empty array rather than null, so later Add and Delete calls can still copy it.
        /// </summary>
        public void AllDeleteUsingDeviceId()
        {
            List<String> list = new List<String>(ArrayUsingDeviceId);
            list.Clear();
            ArrayUsingDeviceId = list.ToArray();
        }
    }

    public class SNMPv3Settings
    {
        public SNMPv3Settings()
        {
            // Defaults to SNMPv3 off (0) with no common setting groups.
            UseSNMPv3 = 0;
            List<CommonSettingsGroup> list = new List<CommonSettingsGroup>();
            SNMPv3CommonSettings = list.ToArray();
        }

        [XmlElement("useSNMPv3")]
        public int UseSNMPv3 { get; set; }

        [XmlElement("snmpv3CommonSettings")]
        public CommonSettingsGroup[] SNMPv3CommonSettings { get; set; }
    }

    public class CommonSettingsGroup : ViewModelBase
    {
        private String m_SNMPv3UserName;
        private int m_AuthAlgorithm;
        private String m_AuthPassword;
        private int m_EncAlgorithm;
        private string m_EncPassword;
        private string m_ContextName;
        private string m_Remark;
        private int m_SettingNo;
        private string[] m_ArrayUsingDeviceId;


        /// <summary>
        /// Stores every argument as given, including the device-ID array, which the methods below
        /// require to be non-null because the List constructor throws on null.
        /// </summary>
        public CommonSettingsGroup(String username, int authalgo, String authpass, int encalgo, string encpass, string context, string remark, int settingno, string[] arrayUsingDeviceId)
        {
            this.m_SNMPv3UserName = username;
            this.m_AuthAlgorithm = authalgo;
            this.m_AuthPassword = authpass;
            this.m_EncAlgorithm = encalgo;
            this.m_EncPassword = encpass;
            this.m_ContextName = context;
            this.m_Remark = remark;
            this.m_SettingNo = settingno;
            this.m_ArrayUsingDeviceId = arrayUsingDeviceId;
        }

        [XmlElement("snmpv3UserName")]
        public String SNMPv3UserName
        {
            get { return m_SNMPv3UserName; }
            set { m_SNMPv3UserName = value; }
        }

        [XmlElement("authAlgorithm")]
        public int AuthAlgorithm
        {
            get { return m_AuthAlgorithm; }
            set { m_AuthAlgorithm = value; }
        }

        [XmlElement("authPassword")]
        public String AuthPassword
        {
            get { return m_AuthPassword; }
            set { m_AuthPassword = value; }
        }

        [XmlElement("encAlgorithm")]
        public int EncAlgorithm
        {
            get { return m_EncAlgorithm; }
            set { m_EncAlgorithm = value; }
        }

        [XmlElement("encPassword")]
        public string EncPassword
        {
            get { return m_EncPassword; }
            set { m_EncPassword = value; }
        }

        [XmlElement("contextName")]
        public string ContextName
        {
            get { return m_ContextName; }
            set { m_ContextName = value; }
        }

        [XmlElement("remark")]
        public string Remark
        {
            get { return m_Remark; }
            set { m_Remark = value; }
        }

        [XmlElement("settingNo")]
        public int SettingNo
        {
            get { return m_SettingNo; }
            // SettingNo is the only property here that raises PropertyChanged, so bound views
            // refresh for it alone.
            set { m_SettingNo = value; RaisePropertyChanged("SettingNo"); }
        }

        [XmlElement("arrayUsingDeviceId")]
        public String[] ArrayUsingDeviceId
        {
            get { return m_ArrayUsingDeviceId; }
            set { m_ArrayUsingDeviceId = value; }
        }

        /// <summary>
        /// Same unique-add rule as in SNMPv1Settings, applied to this group's own device-ID array.
        /// </summary>
        public void AddUsingDeviceId(string deviceId)
        {
            List<String> list = new List<String>(ArrayUsingDeviceId);

            if (!list.Contains(deviceId))
                list.Add(deviceId);

            ArrayUsingDeviceId = list.ToArray();
        }

        public void DeleteUsingDeviceId(string deviceId)
        {
            List<String> list = new List<String>(ArrayUsingDeviceId);
            list.Remove(deviceId);
            ArrayUsingDeviceId = list.ToArray();
        }

        /// <summary>
        /// Replaces the array with an empty one, keeping this group usable by later Add and Delete
        /// calls.
        /// </summary>
        public void AllDeleteUsingDeviceId()
        {
            List<String> list = new List<String>(ArrayUsingDeviceId);
            list.Clear();
            ArrayUsingDeviceId = list.ToArray();
        }
    }
}
