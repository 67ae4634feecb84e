/*
 * Wraps SNMP version 1 Get, GetNext and Set requests to one device endpoint and turns the returned
 * variables into strings. Reads go through GetV1Result or GetNext, which build an OID-only
 * variable list and send it over one lazily created socket. Every read is decoded from the first
 * variable only, as plain text, hex or localized text. For localized text, the device's character
 * set is looked up once per instance through two further Gets. Set builds a typed variable and
 * sends it with the set community, without using the shared socket, and Cleanup disposes that
 * socket.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace ElnoVan.Common
{
    /// <summary>
    /// Snmpクラス
    /// </summary>
    public class SnmpClient : DisposableObject
    {
        /// <summary>
        /// Timeout passed to Messenger.Get and Messenger.GetNext for every read; the Set calls use
        /// SETTIMEOUT instead.
        /// </summary>
        private const int GETTIMEOUT = 3000;
        private const int SETTIMEOUT = 2000;

        /// <summary>
        /// Fixed at construction; every Get, GetNext and Set is sent to this endpoint, and the
        /// lazily created socket is also built from it.
        /// </summary>
        private readonly IPEndPoint m_Endpoint;
        private const int SNMPPORT = 161;

        /// <summary>
        /// Only the parameterless constructor keeps this loopback default; the string constructor
        /// overwrites it with the parsed host part.
        /// </summary>
        private readonly string m_IPAddress = "127.0.0.1";

        /// <summary>
        /// Both community names start as "public"; each request builds a new OctetString from the
        /// current field, so a subclass change through the protected setters applies from the next
        /// request on.
        /// </summary>
        private string m_Community = "public";
        private string m_SetCommunity = "public";
        private const String prtGeneralCurrentLocalization = "1.3.6.1.2.1.43.5.1.1.2.1";
        /// <summary>
        /// Ends with a dot because GetCharacterCodeID appends the localization index read from
        /// another OID to form the full OID.
        /// </summary>
        private const String prtLocalizationCharacterSet = "1.3.6.1.2.1.43.7.1.1.4.1.";
        private const String prtConsoleLocalization = "1.3.6.1.2.1.43.5.1.1.10.1";
        /// <summary>
        /// Encoding names cached after the first localized read; while null or empty, values are
        /// decoded with the data's own ToString instead.
        /// </summary>
        private string m_PrtLocalizedCharacterCodeName = null;
        private string m_PrtConsoleLocalizedCharacterCodeName = null;

        /// <summary>
        /// Created on first use by the Socket property and reused by every Get and GetNext until
        /// Cleanup disposes it.
        /// </summary>
        private Socket socket;
        /// <summary>
        /// Set to true after the first lookup attempt, whether or not a name was found, so a failed
        /// lookup is not retried.
        /// </summary>
        private bool m_IsGetLocalizedCharacterCodeName = false;
        private bool m_IsGetConsoleLocalizedCharacterCodeName = false;



        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SnmpClient()
        {
            m_Endpoint = new IPEndPoint(System.Net.IPAddress.Parse(m_IPAddress), SNMPPORT);
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="ipAddress">デバイスIPアドレス</param>
        public SnmpClient(string ipAddress)
        {
            Argument.CheckIfNullOrEmpty(ipAddress, "ipAddress");
            // A "host:port" string is split on the colon. Split always returns at least one
            // element, so address[0] is always assigned below.
            string[] address = ipAddress.Split(new char[] { ':' });
            string tmpIpAddress = null;
            int tmpPort = SNMPPORT;

            if (address.Length >= 1) { tmpIpAddress = address[0]; }
            if ((address.Length == 2) && NumberHelper.IsInteger(address[1]))
            {
                tmpPort = int.Parse(address[1]);
            }

            // IPAddress keeps only the host part, without the port.
            m_IPAddress = tmpIpAddress;
            m_Endpoint = new IPEndPoint(System.Net.IPAddress.Parse(tmpIpAddress), tmpPort);
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="ipAddress">デバイスIPアドレス</param>
        /// <param name="community">Get(Set)コミュニティ名</param>
        public SnmpClient(string ipAddress, string community)
            : this(ipAddress)
        {
            // The same community is then used for Get, and the Set community stays at its default
            // unless the three-argument constructor is used.
            m_Community = community;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="ipAddress">デバイスIPアドレス</param>
        /// <param name="community">Getコミュニティ名</param>
        /// <param name="setCommunity">Setコミュニティ名</param>
        public SnmpClient(string ipAddress, string community, string setCommunity)
            : this(ipAddress, community)
        {
            // Lets a device use a different community for writes than for reads.
            m_SetCommunity = setCommunity;
        }

        /// <summary>
        /// デバイスIPアドレス
        /// </summary>
        public string IPAddress
        {
            get { return m_IPAddress; }
        }

        /// <summary>
        /// Getコミュニティ名
        /// </summary>
        public string Community
        {
            get { return m_Community; }
            // Subclasses can change the community after construction; the endpoint cannot be
            // changed.
            protected set { m_Community = value; }
        }

        /// <summary>
        /// Setコミュニティ名
        /// </summary>
        public string SetCommunity
        {
            get { return m_SetCommunity; }
            protected set { m_SetCommunity = value; }
        }

        /// <summary>
        /// Snmpのアドレス
        /// </summary>
        protected IPEndPoint EndPoint
        {
            // Exposed to subclasses so overrides of the virtual Get or Set methods can address the
            // same device.
            get { return m_Endpoint; }
        }

        /// <summary>
        /// OID配列を取得
        /// </summary>
        /// <param name="parentOidStr">親OID文字列</param>
        /// <param name="childOidStr">子OID文字列</param>
        /// <returns>子OIDのインデックス文字列配列</returns>
        public static string[] GetChildOidIndexArray(string parentOidStr, string childOidStr)
        {
            // Returns null when either OID is empty, or when the child is not longer than the
            // parent.
            if (Argument.IsNullOrEmpty(parentOidStr) || (Argument.IsNullOrEmpty(childOidStr)) || (parentOidStr.Length >= childOidStr.Length))
            {
                return null;
            }

            List<String> childOidIndexList = new List<String>();

            // Only the parent's length is used, and the child is not compared with it. The
            // position skips the parent plus its separating dot, whether or not the parent already
            // ends with one.
            int pos = parentOidStr[parentOidStr.Length - 1] == '.' ? parentOidStr.Length : (parentOidStr.Length + 1);
            int index = 0;

            // Example: parent "1.3.6" and child "1.3.6.4.7" start at position 6. The dot at 7
            // yields "4" and moves the position to 8, then no further dot ends the loop.
            while (pos < childOidStr.Length && index > -1)
            {
                index = childOidStr.IndexOf('.', pos);
                if (index == -1) { break; }

                childOidIndexList.Add(childOidStr.Substring(pos, (index - pos)));
                pos = index + 1;
            }

            // The last component has no trailing dot, so it is added here; in the example this
            // adds "7", giving ["4","7"].
            if (pos < childOidStr.Length)
            {
                childOidIndexList.Add(childOidStr.Substring(pos));
            }

            // A child that is only the parent plus a dot, such as "1.3." for parent "1.3", yields
            // no parts and returns null.
            return childOidIndexList.Count == 0 ? null : childOidIndexList.ToArray();
        }

        /// <summary>
        /// Snmp Get
        /// </summary>
        /// <param name="oidStr">OID</param>
        /// <returns>データ</returns>
        public virtual string Get(string oidStr)
        {
            Argument.CheckIfNullOrEmpty(oidStr, "oidStr");

            // A null list means the request failed or threw, because GetV1Result swallows every
            // exception.
            IList<ElnoVan.Common.Snmp.Variable> variables = GetV1Result(oidStr);

            // On failure this overload returns an empty string, while the typed overload and
            // GetHexString return null.
            return Argument.IsNotNull(variables) ? GetValue(variables) : string.Empty;
        }

        /// <summary>
        /// Snmp Get
        /// </summary>
        /// <param name="oidStr">OID</param>
        /// <param name="type">データ型</param>
        /// <returns>データ</returns>
        public virtual string Get(string oidStr, SnmpGetValueType type)
        {
            Argument.CheckIfNullOrEmpty(oidStr, "oidStr");

            IList<ElnoVan.Common.Snmp.Variable> variables = GetV1Result(oidStr);

            // The type chooses the decoding in GetValue(variables, type); an unrecognised type
            // also gives null.
            return Argument.IsNotNull(variables) ? GetValue(variables, type) : null;
        }

        /// <summary>
        /// int,stringを返す 「-1」を求める可能性があったため
        /// </summary>
        /// <param name="oidStr"></param>
        /// <param name="retry"></param>
        /// <returns></returns>
        public virtual string GetIntString(string oidStr, int retry)
        {
            Argument.CheckIfNullOrEmpty(oidStr, "oidStr");

            IList<ElnoVan.Common.Snmp.Variable> variables = null;
            // The loop makes retry + 1 attempts; a negative retry makes none and returns "-".
            for (int i = 0; i <= retry; i++)
            {

                variables = GetV1Result(oidStr);

                if (Argument.IsNotNull(variables))
                {
                    // Only a non-null value that does not parse as an int causes a retry. A null
                    // variable or null data falls through to GetValue, which returns null.
                    if (Argument.IsNotNull(variables[0]) && Argument.IsNotNull(variables[0].Data))
                    {
                        int tmp = 0;
                        // A value such as "-1" parses and is returned at once. A string value such
                        // as "busy" is requested again.
                        if (!int.TryParse(variables[0].Data.ToString(), out tmp))
                        {
                            continue;
                        }
                    }

                    // GetValue still maps "-2" to an empty string.
                    return GetValue(variables);
                }
                else
                {
                    // A failed request ends the loop at once without retrying.
                    return string.Empty;
                }
            }

            // Reached only when every attempt returned a value that is not an int.
            return "-";
        }


        /// <summary>
        /// Snmp HexString取得
        /// </summary>
        /// <param name="oidStr">OID</param>
        /// <returns>HexString</returns>
        public virtual string GetHexString(string oidStr)
        {
            Argument.CheckIfNullOrEmpty(oidStr, "oidStr");

            IList<ElnoVan.Common.Snmp.Variable> variables = GetV1Result(oidStr);

            // Null is returned both on a failed request and when the value is not an OctetString.
            return Argument.IsNotNull(variables) ? GetValueAsHexString(variables) : null;
        }

        /// <summary>
        /// Snmp GetNext
        /// </summary>
        /// <param name="parentOidStr">親OID</param>
        /// <param name="nextChildOidStr">次子OID</param>
        /// <param name="type">型</param>
        /// <returns>データ</returns>
        public virtual string GetNextChildValue(string parentOidStr, ref string nextChildOidStr, SnmpGetValueType type)
        {
            Argument.CheckIfNullOrEmpty(parentOidStr, "parentOidStr");

            // GetNextChild returns null at the end of the parent subtree as well as on failure, so
            // the caller sees both as the end of the walk.
            IList<ElnoVan.Common.Snmp.Variable> variables = GetNextChild(parentOidStr, nextChildOidStr);
            if (Argument.IsNull(variables))
            {
                nextChildOidStr = null;
                return null;
            }

            // Writing the returned OID back lets a caller loop: start with null, pass the same
            // variable each time, and stop when it comes back null.
            nextChildOidStr = GetOid(variables);
            return GetValue(variables, type);
        }

        /// <summary>
        /// Snmp GetNext
        /// </summary>
        /// <param name="oidStr">次OID文字列</param>
        /// <param name="nextOidStr">次OID</param>
        /// <param name="type">データ型</param>
        /// <returns>型に基づいたデータ</returns>
        public virtual string GetNextValue(string oidStr, ref string nextOidStr, SnmpGetValueType type)
        {
            Argument.CheckIfNullOrEmpty(oidStr, "oidStr");

            // Unlike GetNextChildValue, this has no subtree bound and can return the OID after the
            // end of a table.
            IList<ElnoVan.Common.Snmp.Variable> variables = GetNext(oidStr);
            if (Argument.IsNull(variables))
            {
                nextOidStr = null;
                return null;
            }
            // nextOidStr is the OID to pass into the next call, with any leading dot removed.
            nextOidStr = GetOid(variables);
            return GetValue(variables, type);
        }

        /// <summary>
        ///  Snmp GetNextのみのOID取得
        /// </summary>
        /// <param name="oidStr"></param>
        /// <returns></returns>
        public virtual string GetNextOID(string oidStr)
        {
            Argument.CheckIfNullOrEmpty(oidStr, "oidStr");

            IList<ElnoVan.Common.Snmp.Variable> variables = GetNext(oidStr);
            // A failed request gives an empty string, but a response whose variable has no data
            // gives null through GetOid.
            return variables != null ? GetOid(variables) : string.Empty;
        }


        /// <summary>
        /// Snmp Set
        /// </summary>
        /// <param name="oidStr">OID文字列</param>
        /// <param name="value">値</param>
        /// <returns>Set結果</returns>
        public virtual bool Set(string oidStr, int value)
        {
            IList<ElnoVan.Common.Snmp.Variable> variables = GetVariables(oidStr, value);
            // Exceptions from Messenger.Set are not caught here and reach the caller. The shared
            // read socket is not used for writes.
            ElnoVan.Common.Snmp.Messenger.Set(ElnoVan.Common.Snmp.VersionCode.V1, m_Endpoint, new ElnoVan.Common.Snmp.OctetString(m_SetCommunity), variables, SETTIMEOUT);

            // The result is true whenever Messenger.Set returns, whatever the device answered.
            return true;
        }

        /// <summary>
        /// Setを実行
        /// </summary>
        /// <param name="oidStr">OID</param>
        /// <param name="value">値</param>
        /// <returns>設定結果</returns>
        public virtual bool Set(string oidStr, string value)
        {
            IList<ElnoVan.Common.Snmp.Variable> variables = GetVariables(oidStr, value);
            ElnoVan.Common.Snmp.Messenger.Set(ElnoVan.Common.Snmp.VersionCode.V1, m_Endpoint, new ElnoVan.Common.Snmp.OctetString(m_SetCommunity), variables, SETTIMEOUT);

            return true;
        }

        /// <summary>
        /// Snmp Set
        /// </summary>
        /// <param name="oidStr">OID文字列</param>
        /// <param name="value">値</param>
        /// <returns>Set結果</returns>
        public virtual bool Set(string oidStr, IPAddress value)
        {
            IList<ElnoVan.Common.Snmp.Variable> variables = GetVariables(oidStr, value);
            ElnoVan.Common.Snmp.Messenger.Set(ElnoVan.Common.Snmp.VersionCode.V1, m_Endpoint, new ElnoVan.Common.Snmp.OctetString(m_SetCommunity), variables, SETTIMEOUT);

            return true;
        }

        /// <summary>
        /// Snmp Set
        /// </summary>
        /// <param name="oidStr">OID文字列</param>
        /// <param name="value">値</param>
        /// <returns>Set結果</returns>
        public virtual bool Set(string oidStr, byte[] value)
        {
            IList<ElnoVan.Common.Snmp.Variable> variables = GetVariables(oidStr, value);
            ElnoVan.Common.Snmp.Messenger.Set(ElnoVan.Common.Snmp.VersionCode.V1, m_Endpoint, new ElnoVan.Common.Snmp.OctetString(m_SetCommunity), variables, SETTIMEOUT);

            return true;
        }
        /// <summary>
        /// Snmp GetLocalizedString
        /// </summary>
        /// <param name="oidStr">OID文字列</param>
        /// <returns>値</returns>
        public virtual string GetLocalizedString(string oidStr)
        {
            Argument.CheckIfNullOrEmpty(oidStr, "oidStr");

            IList<ElnoVan.Common.Snmp.Variable> variables = GetV1Result(oidStr);

            return Argument.IsNotNull(variables) ? GetValueAsLocalizedString(variables) : string.Empty;
        }

        /// <summary>
        /// Snmp GetConsoleLocalizedString
        /// </summary>
        /// <param name="oidStr">OID文字列</param>
        /// <returns>値</returns>
        public virtual string GetConsoleLocalizedString(string oidStr)
        {
            Argument.CheckIfNullOrEmpty(oidStr, "oidStr");

            IList<ElnoVan.Common.Snmp.Variable> variables = GetV1Result(oidStr);

            return Argument.IsNotNull(variables) ? GetValueAsConsoleLocalizedString(variables) : string.Empty;
        }

        /// <summary>
        /// snmp GET/SET用コミュニティ名取得
        /// </summary>
        /// <param name="identifier">コード</param>
        /// <param name="communityBase">基本コミュニティ</param>
        /// <returns>コミュニティ名</returns>
        public static string GetSnmpCommunity(SnmpCommunityIdentifier identifier, string communityBase)
        {
            // A null or empty base gives null for every identifier.
            if (Argument.IsNullOrEmpty(communityBase))
            {
                return null;
            }

            string result = null;

            // Only the Serial identifier produces a name; every other identifier returns null.
            if (identifier == SnmpCommunityIdentifier.Serial)
            {
                // The identifier's numeric value becomes at least two uppercase hex digits put in
                // front of the base. A value of 10 with base "abc" would give "0Aabc".
                result = string.Format("{0}{1}", ((int)identifier).ToString("X2"), communityBase);//Setコミュニティ名を作成
            }

            return result;
        }

        /// <summary>
        /// destination取得
        /// </summary>
        /// <param name="ipAddress">IPアドレス</param>
        /// <param name="transmittingPort">送信ポート番号</param>
        /// <returns>destination</returns>
        public static string GetSnmpDestination(string ipAddress, string transmittingPort)
        {
            if (Argument.IsNotNullOrEmpty(ipAddress) && Argument.IsNotNullOrEmpty(transmittingPort))
            {
                // The output matches what the string constructor parses. Port "161" gives the bare
                // address, and port "1161" gives "address:1161". A non-numeric port makes
                // int.Parse throw.
                var result = SNMPPORT == int.Parse(transmittingPort) ? ipAddress : string.Format("{0}:{1}", ipAddress, transmittingPort);

                return result;
            }

            return null;
        }

        #region private/protectedメソッド

        /// <summary>
        /// OID単体のVariablesを返す
        /// </summary>
        /// <param name="oidStr">OID文字列</param>
        /// <returns>Variablesを返す</returns>
        protected static IList<ElnoVan.Common.Snmp.Variable> GetVariables(string oidStr)
        {
            // A null value always yields an OID-only variable, which is the form read requests
            // send.
            return GetVariables(oidStr, null);
        }

        /// <summary>
        /// OIDと値のVariablesを返す
        /// </summary>
        /// <param name="oidStr">OID文字列</param>
        /// <param name="value">値</param>
        /// <returns>Variablesを返す</returns>
        protected static IList<ElnoVan.Common.Snmp.Variable> GetVariables(string oidStr, object value)
        {
            IList<ElnoVan.Common.Snmp.Variable> variables = new List<ElnoVan.Common.Snmp.Variable>();

            // A value of a type GetSnmpData does not map also ends as an OID-only variable, so the
            // Set is sent without a value.
            ElnoVan.Common.Snmp.ISnmpData data = Argument.IsNotNull(value) ? GetSnmpData(value) : null;

            if (Argument.IsNotNull(data))
            {
                variables.Add(new ElnoVan.Common.Snmp.Variable(new ElnoVan.Common.Snmp.ObjectIdentifier(oidStr), data));
            }
            else
            {
                variables.Add(new ElnoVan.Common.Snmp.Variable(new ElnoVan.Common.Snmp.ObjectIdentifier(oidStr)));
            }

            return variables;
        }

        private static ElnoVan.Common.Snmp.ISnmpData GetSnmpData(object value)
        {
            ElnoVan.Common.Snmp.ISnmpData data = null;
            // The checks are independent, and a value matching none of the four types returns
            // null.
            if (Argument.Inherits(value, typeof(int)))
            {
                data = new ElnoVan.Common.Snmp.Integer32((int)value);
            }
            if (Argument.Inherits(value, typeof(string)))
            {
                data = new ElnoVan.Common.Snmp.OctetString((string)value);
            }
            if (Argument.Inherits(value, typeof(IPAddress)))
            {
                // An IP address is sent as its dotted text in an OctetString, not as the SNMP
                // IpAddress type.
                data = new ElnoVan.Common.Snmp.OctetString((value as IPAddress).ToString());
            }
            if (Argument.Inherits(value, typeof(byte[])))
            {
                data = new ElnoVan.Common.Snmp.OctetString((byte[])value);
            }

            return data;
        }

        /// <summary>
        /// variables内のOID文字列を取得
        /// </summary>
        /// <param name="variables">SNMP Variablesを返す</param>
        /// <returns>variables内のOID文字列</returns>
        protected static string GetOid(IList<ElnoVan.Common.Snmp.Variable> variables)
        {

            if (Argument.IsNotNull(variables))
            {
                ElnoVan.Common.Snmp.Variable v = variables[0];
                // A variable with an ID but no data gives null, so a GetNext walk ends at such a
                // row.
                if (Argument.IsNull(v) || Argument.IsNull(v.Data))
                {
                    return null;
                }

                string oidStr = v.Id.ToString();

                if (Argument.IsNullOrEmpty(oidStr))
                {
                    return null;
                }

                return (oidStr[0] == '.') ? oidStr.Substring(1) : oidStr;
            }

            return null;
        }

        /// <summary>
        /// variables内の値を取得
        /// </summary>
        /// <param name="variables">SNMP Variablesを返す</param>
        /// <returns>variables内の値</returns>
        protected static string GetValue(IList<ElnoVan.Common.Snmp.Variable> variables)
        {
            if (Argument.IsNotNull(variables))
            {
                ElnoVan.Common.Snmp.Variable variable = variables[0];

                if (Argument.IsNull(variable) || Argument.IsNull(variable.Data))
                {
                    return null;
                }

                string value = variable.Data.ToString();
                // A value of exactly "-2" is returned as an empty string. Any other value,
                // including "-1", is returned unchanged.
                return (string.Equals(value, "-2")) ? string.Empty : value;
            }

            return null;
        }

        /// <summary>
        /// variables内の値を16進数 Stringで取得
        /// </summary>
        /// <param name="variables">SNMP Variablesを返す</param>
        /// <returns>variables内の値</returns>
        protected static string GetValueAsHexString(IList<ElnoVan.Common.Snmp.Variable> variables)
        {

            if (Argument.IsNotNull(variables))
            {
                ElnoVan.Common.Snmp.Variable variable = variables[0];

                if (Argument.IsNull(variable) || Argument.IsNull(variable.Data))
                {
                    return null;
                }

                // Only OctetString data is rendered as hex, and other SNMP types give null.
                if (variable.Data.TypeCode.Equals(ElnoVan.Common.Snmp.SnmpType.OctetString))
                {
                    return ((variable.Data as ElnoVan.Common.Snmp.OctetString)).ToHexString();
                }
            }

            return null;
        }

        private void InitializeLocalizedString()
        {
            // An id of 0 means the lookup failed, and the cached name then stays null.
            int id = GetCharacterCodeID(prtGeneralCurrentLocalization);

            if (id != 0)
            {
                string name = ElnoVan.Common.Snmp.CharacterCode.GetCharacterCodeName(id);

                if (Argument.IsNotNull(name))
                {
                    m_PrtLocalizedCharacterCodeName = name;
                }
            }
        }

        private void InitializeConsoleLocalizedString()
        {
            int id = GetCharacterCodeID(prtConsoleLocalization);

            if (id != 0)
            {
                string name = ElnoVan.Common.Snmp.CharacterCode.GetCharacterCodeName(id);

                if (Argument.IsNotNull(name))
                {
                    m_PrtConsoleLocalizedCharacterCodeName = name;
                }
            }
        }

        /// <summary>
        /// Two reads: the value at oid is an index, and that index is appended to
        /// prtLocalizationCharacterSet to read the character-set number. This calls the virtual
        /// Get, so an override changes this lookup too.
        /// </summary>
        private int GetCharacterCodeID(string oid)
        {
            try
            {
                // Get returns an empty string on failure, so an unreachable device stops here with
                // 0.
                string index = Get(oid);
                if (Argument.IsNotNullOrEmpty(index))
                {
                    string id = Get(prtLocalizationCharacterSet + index);
                    if (Argument.IsNotNullOrEmpty(id))
                    {
                        return int.Parse(id);
                    }
                }

                return 0;
            }
            catch
            {
                // A non-numeric id, which makes int.Parse throw, also ends here as 0.
                return 0;
            }
        }

        /// <summary>
        /// variables内の値を localizedString で取得
        /// </summary>
        /// <param name="variables">variables</param>
        /// <returns>variables内の値</returns>
        protected string GetValueAsLocalizedString(IList<ElnoVan.Common.Snmp.Variable> variables)
        {
            if (Argument.IsNotNull(variables))
            {
                string value = null;
                ElnoVan.Common.Snmp.Variable variable = variables[0];

                try
                {
                    if (Argument.IsNull(variable) || Argument.IsNull(variable.Data))
                    {
                        return null;
                    }

                    // The lookup runs on the first localized read. If it throws, the flag stays
                    // false and the lookup is tried again on the next call.
                    if (m_IsGetLocalizedCharacterCodeName == false)
                    {
                        InitializeLocalizedString();
                        m_IsGetLocalizedCharacterCodeName = true;
                    }

                    if (Argument.IsNotNullOrEmpty(m_PrtLocalizedCharacterCodeName))
                    {
                        // Exception fallbacks make undecodable bytes throw, which sends the value
                        // to the UTF-8 retry below. An unknown encoding name or non-OctetString
                        // data also ends there.
                        value = (variable.Data as ElnoVan.Common.Snmp.OctetString).ToString(System.Text.Encoding.GetEncoding(m_PrtLocalizedCharacterCodeName, new EncoderExceptionFallback(), new DecoderExceptionFallback()));
                    }
                    else
                    {
                        value = variable.Data.ToString();
                    }


                    return (string.Equals(value, "-2")) ? string.Empty : value;
                }
                catch
                {
                    // On this path the "-2" check is skipped, and the UTF-8 text is returned as
                    // decoded.
                    try
                    {
                        value = (variable.Data as ElnoVan.Common.Snmp.OctetString).ToString(System.Text.Encoding.GetEncoding("UTF-8", new EncoderExceptionFallback(), new DecoderExceptionFallback()));
                    }
                    catch
                    {
                        // If even strict UTF-8 fails, or the data is not an OctetString, the
                        // result is an empty string.
                        return string.Empty;
                    }
                    return value;
                }
            }

            return null;
        }
        /// <summary>
        /// variables内の値を localizedString で取得
        /// </summary>
        /// <param name="variables">variables</param>
        /// <returns>variables内の値</returns>
        protected string GetValueAsConsoleLocalizedString(IList<ElnoVan.Common.Snmp.Variable> variables)
        {
            if (Argument.IsNotNull(variables))
            {
                string value = null;
                ElnoVan.Common.Snmp.Variable variable = variables[0];

                try
                {
                    if (Argument.IsNull(variable) || Argument.IsNull(variable.Data))
                    {
                        return null;
                    }

                    if (m_IsGetConsoleLocalizedCharacterCodeName == false)
                    {
                        InitializeConsoleLocalizedString();
                        m_IsGetConsoleLocalizedCharacterCodeName = true;
                    }

                    // Same steps as GetValueAsLocalizedString, but it uses the console
                    // localization OID and its own cache and flag, so the two encodings can
                    // differ.
                    if (Argument.IsNotNullOrEmpty(m_PrtConsoleLocalizedCharacterCodeName))
                    {
                        value = (variable.Data as ElnoVan.Common.Snmp.OctetString).ToString(System.Text.Encoding.GetEncoding(m_PrtConsoleLocalizedCharacterCodeName, new EncoderExceptionFallback(), new DecoderExceptionFallback()));
                    }
                    else
                    {
                        value = variable.Data.ToString();
                    }

                    return (string.Equals(value, "-2")) ? string.Empty : value;
                }
                catch
                {
                    try
                    {
                        value = (variable.Data as ElnoVan.Common.Snmp.OctetString).ToString(System.Text.Encoding.GetEncoding("UTF-8", new EncoderExceptionFallback(), new DecoderExceptionFallback()));
                    }
                    catch
                    {
                        return string.Empty;
                    }
                    return value;
                }
            }

            return null;
        }

        /// <summary>
        /// variables内の値を指定タイプ型で取得
        /// </summary>
        ///<param name="variables">variables</param>
        /// <param name="type">型</param>
        /// <returns>型に基づいた文字列</returns>
        protected string GetValue(IList<ElnoVan.Common.Snmp.Variable> variables, SnmpGetValueType type)
        {

            if (Argument.IsNull(variables))
            {
                return null;
            }

            // String maps "-2" to empty, HexString needs OctetString data, and the two localized
            // types decode with the device's character set. Any other type gives null.
            return
                (type == SnmpGetValueType.String) ? GetValue(variables) :
                (type == SnmpGetValueType.HexString) ? GetValueAsHexString(variables) :
                (type == SnmpGetValueType.LocalizedString) ? GetValueAsLocalizedString(variables) :
                (type == SnmpGetValueType.ConsoleLocalizedString) ? GetValueAsConsoleLocalizedString(variables) :
                        null;
        }

        private IList<ElnoVan.Common.Snmp.Variable> GetNextChild(string parentOidStr, string nextChildOidStr)
        {
            Argument.CheckIfNullOrEmpty(parentOidStr, "parentOidStr");

            string currentChildOid = nextChildOidStr;
            // A null or empty cursor starts the walk at the parent, so the first GetNext returns
            // the parent's first child.
            if (Argument.IsNullOrEmpty(currentChildOid))
            {
                currentChildOid = parentOidStr;
            }

            // Each call sends one GetNext from the current cursor. The cursor is the OID the
            // caller got from the previous step.
            IList<ElnoVan.Common.Snmp.Variable> variables = GetNext(currentChildOid);
            if (Argument.IsNull(variables))
            {
                return variables;
            }

            string tempOid = GetOid(variables);
            // A row with no data or no OID ends the walk, just as a failed request does.
            if (Argument.IsNullOrEmpty(tempOid))
            {
                return null;
            }

            // This keeps a table walk inside the parent subtree. Once GetNext returns an OID that
            // does not begin with the parent string, null is returned, and GetNextChildValue turns
            // that into the end of the walk.
            string parentPrefix = parentOidStr.EndsWith(".") ? parentOidStr : parentOidStr + ".";
            return tempOid.StartsWith(parentPrefix, StringComparison.Ordinal) ? variables : null;
        }

        private IList<ElnoVan.Common.Snmp.Variable> GetNext(string oidStr)
        {
            Argument.CheckIfNullOrEmpty(oidStr, "oidStr");


            try
            {
                IList<ElnoVan.Common.Snmp.Variable> variables = GetVariables(oidStr);

                // Discards any datagrams already queued on the shared socket, such as a reply that
                // arrived after an earlier request timed out, so the reply read next belongs to
                // this request.
                while (Socket.Poll(0, SelectMode.SelectRead))
                {
                    int size = Socket.ReceiveBufferSize;
                    byte[] buffer = new byte[size];
                    int n = Socket.Receive(buffer, 0, size, SocketFlags.None);
                    // A zero-length read ends the drain loop, so it cannot spin when Poll keeps
                    // reporting the socket readable.
                    if (n == 0) { break; }
                }

                // Any exception here, whether from creating the socket, draining it or the request
                // itself, is caught and becomes null.
                return ElnoVan.Common.Snmp.Messenger.GetNext(ElnoVan.Common.Snmp.VersionCode.V1, m_Endpoint, new ElnoVan.Common.Snmp.OctetString(m_Community), variables, GETTIMEOUT, Socket);
            }
            catch
            {
                return null;
            }

        }

        private IList<ElnoVan.Common.Snmp.Variable> GetV1Result(string oidStr)
        {
            IList<ElnoVan.Common.Snmp.Variable> variables = null;
            try
            {
                IList<ElnoVan.Common.Snmp.Variable> getVariables = GetVariables(oidStr);

                // Uses the same stale-reply drain as GetNext before the request is sent. This
                // method does not check oidStr itself; its public callers do.
                while (Socket.Poll(0, SelectMode.SelectRead))
                {
                    int size = Socket.ReceiveBufferSize;
                    byte[] buffer = new byte[size];
                    int n = Socket.Receive(buffer, 0, size, SocketFlags.None);
                    if (n == 0) { break; }
                }

                // Get uses the read community and the shared socket, and a failure of any kind
                // leaves the result null.
                variables = ElnoVan.Common.Snmp.Messenger.Get(ElnoVan.Common.Snmp.VersionCode.V1, m_Endpoint, new ElnoVan.Common.Snmp.OctetString(m_Community), getVariables, GETTIMEOUT, Socket);
            }
            catch
            {
                variables = null;
            }

            return variables;
        }

        Socket Socket
        {
            get
            {
                // The socket is created on first access and rebuilt after Cleanup has nulled it,
                // so a read after Cleanup opens a new one.
                if (Argument.IsNull(socket))
                {
                    socket = ElnoVan.Common.Snmp.StreamHelper.GetSocket(m_Endpoint);
                }
                return socket;
            }
        }
        /// <summary>
        /// 解放
        /// </summary>
        protected override void Cleanup()
        {
            // Nulling the field after Dispose lets the Socket property create a fresh socket if
            // the client is used again.
            if (Argument.IsNotNull(socket))
            {
                socket.Dispose();
                socket = null;
            }
        }
        #endregion
    }
}
