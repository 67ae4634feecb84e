/*
 * IP setting types for ENPC: Manual is 1, Auto is 2 by implicit increment, and Unknown is 4.
 */
namespace ElnoVan.Common {
        public enum IPSettingTypeForENPC
        {
            Manual = 1,
            Auto,
            Unknown = 4
        };
}
