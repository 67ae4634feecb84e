/*
 * Collects devices to be applied to a unit. Each AddDevice overload wraps its arguments in a
 * nested ApplyDevice record and appends it to one list. ApplyDeviceList exposes that list and can
 * replace it wholesale. Records stay in insertion order, with no check for duplicate MAC addresses
 * or null values.
 */
using System.Collections.Generic;
namespace ElnoVan.Data
{
    public class ApplyDeviceData
    {
        public ApplyUnit UnitApplyGroup { get; set; }
        /// <summary>
        /// Always returns true, so the bool carries no failure signal. belongG is stored as the
        /// record's Groups.
        /// </summary>
        public bool AddDevice(string grp,string model,string mac,string belongG)
        {
            
            m_applyDevices.Add(new ApplyDevice(grp, model, mac,belongG));
            return true;
        }
        /// <summary>
        /// connect ends up in the record's AddedInfo property.
        /// </summary>
        public bool AddDevice(string grp, string model, string mac, string belongG,int connect)
        {
            m_applyDevices.Add(new ApplyDevice(grp, model, mac, belongG,connect));
            
            return true;
        }
        public bool AddDevice(string grp, string model, string mac, string belongG, int connect,string serial)
        {
            m_applyDevices.Add(new ApplyDevice(grp, model, mac, belongG, connect,serial));

            return true;
        }
        List<ApplyDevice> m_applyDevices = new List<ApplyDevice>();

        /// <summary>
        /// The setter swaps the whole list, so callers still holding the previous list do not see
        /// later AddDevice calls.
        /// </summary>
        public List<ApplyDevice> ApplyDeviceList
        {
            get { return m_applyDevices; }
            set { m_applyDevices = value; }
        }

        public class ApplyDevice
        {
            public string ApplyGroup { get; set; }
            public string MACAddres { get; set; }

            public string Groups { get; set; }

            public string Model { get; set; }

            public int AddedInfo { get; set; }

            public string Serial { get; set; }

            /// <summary>
            /// Leaves Model and Serial null and AddedInfo at 0. No AddDevice overload calls this
            /// constructor.
            /// </summary>
            public ApplyDevice(string grp,string mac,string groups)
            {
                ApplyGroup = grp;
                MACAddres = mac;
                Groups = groups;
            }
            public ApplyDevice(string grp, string model, string mac, string groups)
            {
                ApplyGroup = grp;
                Model = model;
                MACAddres = mac;
                Groups = groups;
            }
            public ApplyDevice(string grp, string model, string mac, string groups,int connect)
            {
                ApplyGroup = grp;
                Model = model;
                MACAddres = mac;
                Groups = groups;
                AddedInfo = connect;
            }
            /// <summary>
            /// The only constructor that sets Serial; the others leave it null.
            /// </summary>
            public ApplyDevice(string grp, string model, string mac, string groups, int connect,string serial)
            {
                ApplyGroup = grp;
                Model = model;
                MACAddres = mac;
                Serial = serial;
                Groups = groups;
                AddedInfo = connect;
            }

    }
    }


}
