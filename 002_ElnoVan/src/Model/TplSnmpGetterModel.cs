using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ElnoVan.Common;
using System.Linq;

namespace ElnoVan.Model
{
    /// <summary>
    /// Fetches a fixed set of identity OIDs in parallel and keeps each result at the index of its
    /// OID.
    /// </summary>
    public class TplSnmpGetterModel
    {
        #region "Constants"

        /// <summary>
        /// the DEFAULTCOMMUNITY
        /// </summary>
        private const String DEFAULTCOMMUNITY = "public";

        #endregion

        #region "Variables"
        /// <summary>
        /// the m_oidlist
        /// </summary>
        private static String[] m_OidList = new String[] {
                                                                                  "1.3.6.1.2.1.25.3.2.1.3.1",
                                                                                  "1.3.6.1.4.1.11.2.3.9.1.1.7.0",
                                                                                  "1.3.6.1.2.1.1.1.0",
                                                                                  "1.3.6.1.2.1.2.2.1.2.1",
                                                                                  "1.3.6.1.2.1.1.5.0",
                                                                               };

        /// <summary>
        /// Ip Address of the printer
        /// </summary>
        private String m_IPAddress;

        /// <summary>
        /// Snmp community of the printer
        /// </summary>
        private String m_Community;

        /// <summary>
        /// the m_snmpclient
        /// </summary>
        private SnmpClientVersion2 m_SnmpClient;

        /// <summary>
        /// the m_oidvalue
        /// </summary>
        private String[] m_OidValueList = new String[m_OidList.Length];

        /// <summary>
        /// Gets the oid value dict.
        /// </summary>
        /// <value>The oid value dict.</value>
        public Dictionary<String, String> OidValueDict
        {
            // Builds a new dictionary on each read, so later changes made by callers do not reach
            // this object.
            get
            {
                return new Dictionary<String, String>(Enumerable.Range(0, m_OidList.Length).ToDictionary(i => m_OidList[i], i => m_OidValueList[i]));
            }
        }

        /// <summary>
        /// the m_messagelock
        /// </summary>
        private Object m_MessageLock = new Object();
        #endregion

        #region "Constructors"

        /// <summary>
        /// Initializes a new instance of the <see cref="TplSnmpGetterModel"/> class.
        /// </summary>
        /// <param name="snmpClient">The snmp client.</param>
        public TplSnmpGetterModel(SnmpClientVersion2 snmpClient)
        {
            m_SnmpClient = snmpClient;
        }
        #endregion

        #region "UI Method"

        /// <summary>
        /// Executes this instance.
        /// </summary>
        public void Execute()
        {                        
             // Returns only after every index has been processed. An exception from any index is
             // rethrown as an AggregateException.
             Parallel.For(0, m_OidList.Length, (index) =>
            {
                GetValue(index);                
            });            
        }

        /// <summary>
        /// Gets the value.
        /// </summary>
        /// <param name="index">The index.</param>
        internal void GetValue(Int32 index)
        {
            Argument.CheckIfNull(m_SnmpClient, "m_SnmpClient");

            String mibName = m_OidList[index];


            String mibValue;
            // The SNMP client is shared across the parallel loop, so calls are made one at a time;
            // this limits how much the loop can overlap the requests.
            lock (m_MessageLock)
            {
                mibValue = m_SnmpClient.Get(mibName);
            }
            
            // Each index writes only its own slot, so the array needs no lock.
            m_OidValueList[index] = mibValue;           

        }
        #endregion
    }
}
