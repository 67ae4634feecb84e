/*
 * Keeps a per-device password list keyed by MAC address string and mirrors every change to the
 * EDAComClient instance. Lookup, update and delete each work on the first entry whose MacAddress
 * matches exactly. Update and delete copy the array into a List, change it, write it back to
 * ArrayPasswordSet and then forward the same change to the client, when GetInstance returns one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using ElnoVan.Common;

namespace ElnoVan
{
    public class PasswordManagerSetting
    {
        #region Public Constructors
        public PasswordManagerSetting()
        {
            List<PasswordSet> list = new List<PasswordSet>();
            ArrayPasswordSet = list.ToArray();
            ExportFilePath = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            ImportFilePath = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
        }
        #endregion

        #region Public Properties
        public PasswordSet[] ArrayPasswordSet { get; set; }

        public string ExportFilePath { get; set; }

        public string ImportFilePath { get; set; }
        #endregion

        #region Public Functions
        /// <summary>
        /// Uses string ==, an ordinal match, so "AA:BB" and "aa:bb" are different devices. Returns
        /// null when no entry matches.
        /// </summary>
        public PasswordSet GetDevicePasswordInfo(string macAddr)
        {
            foreach (PasswordSet passSet in ArrayPasswordSet)
            {
                if (passSet.MacAddress == macAddr)
                {
                    return passSet;
                }
            }

            return null;
        }

        public void UpdateDevicePasswordInfo(string macAddr, string password)
        {
            // The List holds the same PasswordSet objects as the array, so changing list[i] also
            // changes the entry in the old array.
            List<PasswordSet> list = new List<PasswordSet>(ArrayPasswordSet);
            int i;
            // Used only for a new entry. An existing entry's own UseAutoAuthentication replaces it
            // in the loop.
            int isAutoAuth = (int)ONOFF.ON;
            for (i = 0; i < list.Count; i++)
            {
                if (list[i].MacAddress == macAddr)
                {
                    list[i].Password = password;
                    isAutoAuth = list[i].UseAutoAuthentication;
                    break;
                }
            }
            // i reaches list.Count only when the loop finished without a match, so the new entry
            // is appended at the end.
            if (i >= list.Count)
            {
                list.Add(new PasswordSet(macAddr, password, isAutoAuth));
            }

            // The array is replaced even when only a password changed, so references to the old
            // array still hold the same objects.
            ArrayPasswordSet = list.ToArray();

            // EDACom-dllに渡す
            EDAComClient client = EDAComClient.GetInstance();
            if (client != null)
            {
                int result;
                // The client gets the same MAC, password and auto-auth flag as the local entry.
                // The result code it returns is not checked.
                client.SetDevicePasswordByMacAddress(macAddr, password, isAutoAuth, out result);
            }
        }

        public void DeleteDevicePasswordInfo(string macAddr)
        {
            List<PasswordSet> list = new List<PasswordSet>(ArrayPasswordSet);
            foreach (PasswordSet passSet in list)
            {
                if (passSet.MacAddress == macAddr)
                {
                    list.Remove(passSet);
                    // Stopping right after Remove is required, because changing the list during
                    // foreach would throw on the next step.
                    break;
                }
            }

            // When no entry matched, the array is rebuilt with the same contents, and the client
            // is still asked to remove the MAC.
            ArrayPasswordSet = list.ToArray();

            EDAComClient client = EDAComClient.GetInstance();
            if (client != null)
            {
                int result;
                client.RemoveDevicePassword(macAddr, out result);
            }
        }
        #endregion

        #region Private Members
        #endregion
    }

    /// <summary>
    /// One stored credential: a MAC address, its password and an auto-authentication flag.
    /// </summary>
    public class PasswordSet
    {
        #region Public Constructors
        public PasswordSet()
        { }

        /// <summary>
        /// The auto-authentication flag defaults to ON when none is given, which is the case for
        /// every entry added by UpdateDevicePasswordInfo for a new MAC.
        /// </summary>
        public PasswordSet(string mac, string pass, int isAutoAuth = (int)ONOFF.ON)
        {
            m_MacAddress = mac;
            m_Password = pass;
            m_IsAutoAuth = isAutoAuth;
        }
        #endregion

        #region Public Properties
        public string MacAddress
        {
            set { m_MacAddress = value; }
            get { return m_MacAddress; }
        }
        public string Password
        {
            set { m_Password = value; }
            get { return m_Password; }
        }
        public int UseAutoAuthentication
        {
            get { return m_IsAutoAuth; }
            set { m_IsAutoAuth = value; }
        }
        #endregion

        #region Public Functions
        #endregion

        #region Private Members
        private int m_IsAutoAuth;
        private string m_MacAddress;
        private string m_Password;
        #endregion
    }
}
