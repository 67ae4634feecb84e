/*
 * Defines integer codes 0 to 6 for SNMPv3 authentication algorithms and a protected static table
 * that maps each code to its display name. All names except the literal "None" come from localized
 * resources.
 */
using System.Collections.Generic;

namespace ElnoVan.ViewModel
{
    /// <summary>
    /// SNMPv3 認証アルゴリズムの定義クラス
    /// </summary>
    public class AuthenticationAlgorithm
    {
        /// <summary>
        /// The codes run from 0 to 6 without gaps and are the keys of m_authDict, so a new code
        /// needs its own entry there to get a display name.
        /// </summary>
        public const int NONE = 0;
        public const int MD5 = 1;
        public const int SHA1 = 2;
        public const int SHA224 = 3;
        public const int SHA256 = 4;
        public const int SHA384 = 5;
        public const int SHA512 = 6;

        /// <summary>
        /// 認証アルゴリズムと表示名の対応
        /// </summary>
        protected static Dictionary<int, string> m_authDict = new Dictionary<int, string>()
        {
            { NONE, "None" },
            { MD5, Properties.Resources.SNMP_V3ALGORITHM_MD5 },
            { SHA1, Properties.Resources.SNMP_V3ALGORITHM_SHA1 },
            { SHA224, Properties.Resources.SNMP_V3ALGORITHM_SHA224 },
            { SHA256, Properties.Resources.SNMP_V3ALGORITHM_SHA256 },
            { SHA384, Properties.Resources.SNMP_V3ALGORITHM_SHA384 },
            { SHA512, Properties.Resources.SNMP_V3ALGORITHM_SHA512 },
        };
    }
}
