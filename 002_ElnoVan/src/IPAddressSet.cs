/*
 * Pairs two address strings with an int check flag, as one range or one address pair. Equality,
 * through ==, != and Equals, compares only the two address strings, so two sets with different
 * IsChecked values still count as equal. GetHashCode combines the same two strings, so equal sets
 * hash alike.
 */
using System;
using System.Xml.Serialization;

namespace ElnoVan
{
    public class IPAddressSet
    {
        #region Public Constructors
        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to create instances when reading.
        /// </summary>
        public IPAddressSet() { }
        /// <summary>
        /// When no flag is given, a new set starts checked (ON).
        /// </summary>
        public IPAddressSet(string ip1, string ip2, int isChecked = (int)ONOFF.ON)
        {
            m_IPAddress1 = ip1;
            m_IPAddress2 = ip2;
            m_isChecked = isChecked;
        }
        #endregion

        #region Public Properties
        [XmlElement("ipAddress1")]
        public string IPAddress1
        {
            get { return m_IPAddress1; }
            set { m_IPAddress1 = value; }
        }

        [XmlElement("ipAddress2")]
        public string IPAddress2
        {
            get { return m_IPAddress2; }
            set { m_IPAddress2 = value; }
        }

        [XmlElement("isChecked")]
        public int IsChecked
        {
            get { return m_isChecked; }
            set { m_isChecked = value; }
        }
        #endregion

        #region Public Functions
        public static bool operator ==(IPAddressSet addrSet1, IPAddressSet addrSet2)
        {
            // Casting to object compares references, so this check does not call this operator
            // again. It also makes null == null true.
            if ((object)addrSet1 == (object)addrSet2)
            {
                return true;
            }
            if ((object)addrSet1 == null || (object)addrSet2 == null)
            {
                return false;
            }
            // IsChecked is left out here, so ("a","b",ON) == ("a","b",OFF) is true.
            return (addrSet1.IPAddress1 == addrSet2.IPAddress1) && (addrSet1.IPAddress2 == addrSet2.IPAddress2);
        }

        public static bool operator !=(IPAddressSet addrSet1, IPAddressSet addrSet2)
        {
            return !(addrSet1 == addrSet2);
        }

        public override bool Equals(Object obj)
        {
            // Comparing runtime types means a subclass instance never equals a base IPAddressSet,
            // even with the same addresses.
            if (obj == null || this.GetType() != obj.GetType())
            {
                return false;
            }
            IPAddressSet addrSet = (IPAddressSet)obj;
            return (IPAddress1 == addrSet.IPAddress1) && (IPAddress2 == addrSet.IPAddress2);
        }

        public override int GetHashCode()
        {
            // XOR is symmetric, so ("a","b") and ("b","a") get the same hash, yet Equals still
            // tells them apart.
            return IPAddress1.GetHashCode() ^ IPAddress2.GetHashCode();
        }
        #endregion

        #region Private Members
        private string m_IPAddress1;
        private string m_IPAddress2;
        private int m_isChecked;
        #endregion
    }
}
