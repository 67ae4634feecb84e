/*
 * Defines integer codes 0 to 2 for SNMPv3 encryption algorithms and a protected static table that
 * maps each code to a display name. All names except the literal "None" come from resources.
 */
using System.Collections.Generic;

namespace ElnoVan.ViewModel
{
    /// <summary>
    /// SNMPv3 暗号化アルゴリズムの定義クラス
    /// </summary>
    public class EncryptionAlgorithm
    {
        /// <summary>
        /// The codes run from 0 to 2 without gaps and are the keys of m_encDict.
        /// </summary>
        public const int NONE = 0;
        public const int DES = 1;
        public const int AES128 = 2;

        /// <summary>
        /// 暗号化アルゴリズムと表示名の対応
        /// </summary>
        protected static Dictionary<int, string> m_encDict = new Dictionary<int, string>()
        {
            { NONE, "None" },
            { DES, Properties.Resources.SNMP_V3ALGORITHM_DES },
            { AES128, Properties.Resources.SNMP_V3ALGORITHM_AES128 },
        };
    }
}
