/*
 * Reads a fixed list of OIDs through one SNMP client in parallel and exposes the results keyed by
 * OID. Execute must run before OidValueDict is read, because until then every value is null. Each
 * parallel task writes only its own slot of the value array, while a shared lock makes the client
 * calls one at a time.
 */
namespace Mivolix.DeviceAdmin.Agent.Discovery
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using Mivolix.Core;

    public class TplSnmpGetterModel
    {
        private const string DEFAULTCOMMUNITY = "public";
        private const int SNMPGET_MAXRETRY = 1;
        private string m_IPAddress;
        private string m_Community;
        private string[] m_OidList;
        private string[] m_OidValueList;
        private SnmpClientVersion2 m_SnmpClient;
        private object m_MessageLock = new object();

        public TplSnmpGetterModel(SnmpClientVersion2 snmpClient, string[] oidList)
        {
            m_SnmpClient = snmpClient;
            m_OidList = oidList;
            m_OidValueList = new string[m_OidList.Length];
        }

        /// <summary>
        /// Builds a new dictionary on every read. A repeated OID in the list would make
        /// ToDictionary throw.
        /// </summary>
        public Dictionary<string, string> OidValueDict => new Dictionary<string, string>(Enumerable.Range(0, m_OidList.Length).ToDictionary(i => m_OidList[i], i => m_OidValueList[i]));

        public void Execute()
        {
            Parallel.For(0, m_OidList.Length, index =>
            {
                GetValue(index);
            });
        }

        internal void GetValue(int index)
        {
            Argument.CheckIfNull(m_SnmpClient, "m_SnmpClient");
            var oid = m_OidList[index];
            string ret = string.Empty;
            int count = 0;
            // SNMPGET_MAXRETRY is 1, so after an empty reply count becomes 1 and 1 < 1 is false.
            // Each OID is therefore requested only once.
            do
            {
                // The lock keeps parallel tasks from calling Get on the shared client at the same
                // time.
                lock (m_MessageLock)
                {
                    ret = m_SnmpClient.Get(oid);
                }

                if (!string.IsNullOrEmpty(ret))
                {
                    break;
                }

                ++count;
            }
            while (count < SNMPGET_MAXRETRY);
            m_OidValueList[index] = ret;
        }
    }
}
