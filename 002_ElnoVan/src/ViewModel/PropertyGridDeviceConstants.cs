/*
 * Holds only compile-time constants: integer information-type and property codes, and resource-key
 * strings under several class names. It also declares one attribute for properties. Being const,
 * each value is copied into the code that uses it, so a changed value reaches other assemblies
 * only when they are rebuilt.
 */
namespace ElnoVan.ViewModel
{
    // The PropertyGridDevice parts name their information-type numbers and resource keys in several
    // spellings. DeviceDataUtility reads the numbers: 0 inner control, 1 basic, 2 consumables, 3 page count.
    public static class InfoTypes
    {
        /// <summary>
        /// HardInfo and UserInfo share 1, so both select the basic information type.
        /// </summary>
        public const int HardInfo = 1;
        public const int UserInfo = 1;
        public const int SuppliesInfo = 2;
        public const int Count = 3;
        // Spelled InfoType.ColourInk / InfoType.Event in two parts; a class named InfoType would hide the attribute.
        public const int ColourInk = 2;
        public const int Event = 2;
    }

    /// <summary>
    /// Plain int constants rather than an enum, so the values pass and compare as int without a
    /// cast.
    /// </summary>
    public static class eInfoTypeEnum
    {
        public const int LIST = 0;
        public const int MIB = 1;
    }

    public static class e_GetInfo
    {
        /// <summary>
        /// Equals InfoTypes.Count, the page-count type.
        /// </summary>
        public const int ACQUIRE_PRTCNT_STATUS = 3;
    }

    public static class DeviceProperty
    {
        public const int LIFE_PARAMETER = 2;
        public const int STORAGE_SCAN_COUNT = 3;
    }

    /// <summary>
    /// Usable only on properties; with no constructor arguments or members, [DataInfo] just marks a
    /// property.
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.Property)]
    public class DataInfoAttribute : System.Attribute
    {
        public enum DataInfoType
        {
            /// <summary>
            /// The values are set explicitly and skip 1, so an int cast to this enum keeps its
            /// number.
            /// </summary>
            Extend = 0,
            MfpData = 2,
            JobData = 3,
        }
    }

    // Resource keys (the category and display names are resolved by key).
    public static class Constants
    {
        /// <summary>
        /// Each key's value is its own name, so looking up Constants.Index931 is the same as
        /// looking up the literal "Index931".
        /// </summary>
        public const string Index931 = "Index931";
        public const string Index932 = "Index932";
        public const string Index933 = "Index933";
        public const string Index934 = "Index934";
        public const string Index935 = "Index935";
        public const string Index936 = "Index936";
        public const string Index937 = "Index937";
        public const string Index938 = "Index938";
        public const string Index939 = "Index939";
        public const string Index945 = "Index945";
        public const string Index946 = "Index946";
        public const string Index947 = "Index947";
        public const string Index948 = "Index948";
        public const string Index949 = "Index949";
        public const string Index950 = "Index950";
        public const string Index951 = "Index951";
        public const string Index952 = "Index952";
        public const string Index953 = "Index953";
        public const string Index1882 = "Index1882";
        public const string Index1883 = "Index1883";
        public const string Index1884 = "Index1884";
        public const string Index1971 = "Index1971";
        public const string Index1972 = "Index1972";
        public const string Index1973 = "Index1973";
        public const string Index2030 = "Index2030";
        public const string Index2487 = "Index2487";
        public const string Index2607 = "Index2607";
    }

    public static class ResourceUtil
    {
        /// <summary>
        /// Index945, Index948 and Index951 also appear in Constants with the same strings, so
        /// either name finds the same resource.
        /// </summary>
        public const string INDEX_STRING_885 = "Index885";
        public const string INDEX_STRING_886 = "Index886";
        public const string INDEX_STRING_887 = "Index887";
        public const string INDEX_STRING_888 = "Index888";
        public const string INDEX_STRING_889 = "Index889";
        public const string INDEX_STRING_920 = "Index920";
        public const string INDEX_STRING_945 = "Index945";
        public const string INDEX_STRING_948 = "Index948";
        public const string INDEX_STRING_951 = "Index951";
        public const string INDEX_STRING_1166 = "Index1166";
        public const string INDEX_STRING_1167 = "Index1167";
        public const string INDEX_STRING_1168 = "Index1168";
        public const string INDEX_STRING_1169 = "Index1169";
        public const string INDEX_STRING_1170 = "Index1170";
        public const string INDEX_STRING_1174 = "Index1174";
        public const string INDEX_STRING_1176 = "Index1176";
        public const string INDEX_STRING_1223 = "Index1223";
        public const string INDEX_STRING_1224 = "Index1224";
        public const string INDEX_STRING_1225 = "Index1225";
        public const string INDEX_STRING_1256 = "Index1256";
        public const string INDEX_STRING_1257 = "Index1257";
        public const string INDEX_STRING_1258 = "Index1258";
        public const string INDEX_STRING_2512 = "Index2512";
    }
}
